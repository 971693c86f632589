/*
 * Exposes Inspector fields for one monitor entity and its speaker: the target id, setting and info
 * structs, play, one-shot and stop flags, and four mode flags whose Chinese headers read as
 * sounding with cargo, without cargo, above a flow and below a flow. The class has no methods.
 */
using UnityEngine;
using static DeepProfiler;

public class DebugMonitor : MonoBehaviour
{
	public int targetMonitorEntityId;

	public DebugMonitorSetting debugMonitorSetting;

	public MonitorInfos monitorInfos;

	public DebugSpeakerSetting debugSpeakerSetting;

	public SpeakerInfos speakerInfos;

	public bool bPlayOneShot;

	public bool bPlay;

	public bool bStop;

	[Header("Monitor 有货物响")]
	public bool bSwitchMonitorMode10;

	[Header("Monitor 没货物响")]
	public bool bSwitchMonitorMode11;

	[Header("Monitor 大于流量响")]
	public bool bSwitchMonitorMode23;

	[Header("Monitor 小于流量响")]
	public bool bSwitchMonitorMode25;
}

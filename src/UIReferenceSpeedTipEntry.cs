/*
 * Holds one row of the reference-speed tip: its data record, a link back to the owning tip, and a
 * button. It also has a production icon, total count and speed texts, and three groups (normal,
 * useInc, outNetwork) each with count and speed texts. Integer layout fields and exitTime are
 * plain public state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIReferenceSpeedTipEntry : MonoBehaviour
{
	public RefSpeedTipEntryData entryData;
	[SerializeField]
	public UIReferenceSpeedTip tip;
	[SerializeField]
	public RectTransform rectTrans;
	[SerializeField]
	public RectTransform normalGroupRt;
	[SerializeField]
	public RectTransform useIncGroupRt;
	[SerializeField]
	public RectTransform outNetworkGroupRt;
	[SerializeField]
	public UIButton uiBtn;
	[SerializeField]
	public Image procutionIcon;
	[SerializeField]
	public Text totalCountText;
	[SerializeField]
	public Text totalSpeedText;
	[SerializeField]
	public Text normalCountText;
	[SerializeField]
	public Text normalSpeedText;
	[SerializeField]
	public Text useIncCountText;
	[SerializeField]
	public Text useIncSpeedText;
	[SerializeField]
	public Text useIncLabel;
	[SerializeField]
	public Text outNetworkCountText;
	[SerializeField]
	public Text outNetworkSpeedText;
	/// <summary>
	/// NonSerialized keeps Unity from saving or copying this public field, so it is null after load
	/// or Instantiate.
	/// </summary>
	[NonSerialized]
	public GameObject currentSubTip;
	public int group_start_pos_y;
	public int group_start_height;
	public int entry_start_height;
	public int entry_min_width;
	public int entryHeight;
	public int entryWidth;
	public float exitTime;
}

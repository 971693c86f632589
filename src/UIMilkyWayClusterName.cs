/*
 * Holds one cluster's name label. UIMilkyWay.SetMilkyWayData fills its view, data, index and
 * player and sets its text, while the colour, show mode and offset ratio are not set there.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMilkyWayClusterName : ManualBehaviour
{
	[SerializeField]
	public Text nameText;

	[SerializeField]
	public UIMilkyWay uiMilkyWay;

	[SerializeField]
	public MilkyWayData milkyWayData;

	[SerializeField]
	public RectTransform selfTrans;

	[SerializeField]
	public RectTransform textGroupTrans;

	public Color nameColor;

	public ClusterPlayerData clusterPlayer;

	public int clusterIndex;

	public int showMode;

	public float rectXOffsetRat;
}

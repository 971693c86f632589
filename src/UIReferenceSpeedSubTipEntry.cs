/*
 * Holds one row of the reference-speed sub-tip for a production proto id. It shows a planet name,
 * an icon, a speed proportion and total count and speed texts. It also has three group rows
 * (normal, useInc, outNetwork), each with a count and a speed text. The integer fields and
 * planetNameTextWidthLimit carry layout values, and the class declares no methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIReferenceSpeedSubTipEntry : MonoBehaviour
{
	public int productionProtoId;
	public RefSpeedSubTipEntryData entryData;
	public float entryTotalSpeed;
	[SerializeField]
	public RectTransform rectTrans;
	[SerializeField]
	public RectTransform normalGroupRt;
	[SerializeField]
	public RectTransform useIncGroupRt;
	[SerializeField]
	public RectTransform outNetworkGroupRt;
	[SerializeField]
	public Image productionIcon;
	[SerializeField]
	public Text planetNameText;
	[SerializeField]
	public Text speedPropText;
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
	public int group_start_pos_y;
	public int group_start_height;
	public int entry_start_height;
	public int entryHeight;
	public float planetNameTextWidthLimit;
}

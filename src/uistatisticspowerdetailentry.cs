/*
 * One row of a power statistics list for a single item, marked by EPowerType as generation or
 * consumption. It holds the item id, its power and the totals alongside it, plus the icon and
 * texts that display them.
 */
#pragma warning disable CS0612, CS0618, CS0649, IDE1006, SwitchStatementMissingSomeEnumCasesNoDefault, InconsistentSwitchFallthrough

using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIStatisticsPowerDetailEntry : MonoBehaviour
{
	/// <summary>
	/// None is the first member, value 0, so a new entry's powerType starts as None.
	/// </summary>
	public enum EPowerType
	{
		None,
		Generation,
		Consumption
	}

	public UIStatisticsPowerDetailEntry.EPowerType powerType;

	public int index;

	[HideInInspector]
	public int itemId;

	[HideInInspector]
	public long power;

	[HideInInspector]
	public long totalPower;

	[HideInInspector]
	public int totalCount;

	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public Image itemIcon;

	[SerializeField]
	public Text countText;

	[SerializeField]
	public Text itemNameText;

	[SerializeField]
	public Text powerText;

	[SerializeField]
	public Text proportionText;

	public StringBuilder sb1;
}

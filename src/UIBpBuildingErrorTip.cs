/*
 * Holds a blueprint-paste error tip's layout, its entry prefab, a link to its parent controller,
 * the created entries and counts of messages and buildings.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIBpBuildingErrorTip : ManualBehaviour
{
	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public UIBpBuildingErrorMessageEntry errorPrefab;

	[SerializeField]
	public UIBpPasteTipController parent;

	public List<UIBpBuildingErrorMessageEntry> errorList;

	/// <summary>
	/// A HashSet keeps each EBuildCondition at most once, however often it is added.
	/// </summary>
	public HashSet<EBuildCondition> conditionList;

	public int messageCnt;

	public int buildingCnt;
}

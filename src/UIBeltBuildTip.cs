/*
 * Carries the state of the conveyor filter tip: serialized layout objects, colours and prototype
 * icon and number elements, plus runtime fields for the camera, history, a world position, the
 * output entity and slot, the selected index and the filter item list.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIBeltBuildTip : ManualBehaviour
{
	[SerializeField]
	public GameObject topGroup;

	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public GameObject filterGroup;

	[SerializeField]
	public RectTransform filterTrans;

	[SerializeField]
	public RectTransform selectTrans;

	[SerializeField]
	public Image selectImage;

	[SerializeField]
	public Text noneText;

	/// <summary>
	/// iconImages and iconNumbers are separate lists; nothing shown keeps their lengths in step
	/// with each other or with filterItems.
	/// </summary>
	[SerializeField]
	public Image iconImageProto;

	[SerializeField]
	public Text iconNumberProto;

	[SerializeField]
	public Color noneFilterColor;

	[SerializeField]
	public Color selectedFilterColor;

	public Camera cam;

	public GameHistoryData history;

	public int selectedIndex;

	public Vector3 position;

	public int outputEntityId;

	public int outputSlotId;

	public PrefabDesc desc;

	public List<int> filterItems;

	public List<Image> iconImages;

	public List<Text> iconNumbers;
}

/*
 * Container for popup cards: one prefab per card type, the list of live cards, scroll area and
 * parent transforms, plus position vectors.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIVariousPopupGroup : ManualBehaviour
{
	public UIVariousPopupCard achievementCardPrefab;

	public UIVariousPopupCard milestoneCardPrefab;

	public RectTransform rectTrans;

	public RectTransform mainTrans;

	public RectTransform contentTrans;

	public ScrollRect scrollBox;

	public RectTransform lowParent;

	public List<UIVariousPopupCard> cards;

	public Vector2 minPos;

	public Vector2 maxPos;

	public Vector2 specialPos0;

	public Vector2 targetPos;

	public Vector2 position;
}

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIRealtimeTip : MonoBehaviour
{
	[SerializeField]
	public RectTransform rectTrans;
	[SerializeField]
	public Text textComp;
	[SerializeField]
	public Shadow shadow;
	[SerializeField]
	public Outline outline;
	public float upSpeed;
	public float delayTime;
	public float lifeTime;
	public Vector2 posWanted;
}

/*
 * Shows one achievement popup. SetAchievement fills the title from the achievement table and
 * starts the popup hidden and shrunken, and SetPosition stacks it by index. Update waits out the
 * delay, then fades and grows the popup in over half a second, and destroys the object when its
 * show time ends.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIAchievementPopup : MonoBehaviour
{
	public RectTransform selfRect;

	public Image icon;

	public Text title;

	public float lifeTime;

	public float delay;

	private float showDuration = 5f;

	public int bottomPadding = 100;

	public int spacingX = 30;

	public int spacingY = 10;

	public void SetAchievement(int achId, float showTime = 5f, float _delay = 0f)
	{
		AchievementProto proto = LDB.achievements.Select(achId);
		title.text = (proto != null) ? proto.name : achId.ToString();
		title.color = new Color(0.5f, 0.5f, 0.5f, 0);
		icon.color = new Color(1f, 1f, 1f, 0);
		title.rectTransform.anchoredPosition = new Vector2(25f, 0f);
		icon.rectTransform.anchoredPosition = new Vector2(2.25f, 0f);
		selfRect.localScale = new Vector3(0.1f, 0.1f);
		delay = _delay;
		lifeTime = showTime;
		showDuration = showTime;
	}

	public void SetPosition(int index, bool centered)
	{
		// Non-centred popups shift left by half their index, with the ceiling taken. Each index
		// raises the popup spacingY above bottomPadding, so index 3 gives CeilToInt(-1.5) = -1,
		// which is x = -30 and y = 130.
		int num2 = centered ? 0 : Mathf.CeilToInt(-(float)index / 2.0f);
		selfRect.anchoredPosition = new Vector3(num2 * spacingX, index * spacingY + bottomPadding);
	}

	public void Update()
	{
		if(delay > 0.0f)
        {
			delay -= Time.deltaTime;
			return;
        }
		
		if(lifeTime > 0.0f)
        {
			if(lifeTime > showDuration - 0.5f)
            {
				// Phase climbs from 0 to 1 over the first 0.5 s of life; with showTime 5 and
				// lifeTime 4.75, phase is 0.5.
				var phase = (showDuration - lifeTime) * 2.0f;
                if (phase > 1.0f)
					phase = 1.0f;

				title.color = new Color(1.0f, 1.0f, 1.0f, phase);
				icon.color = new Color(1.0f, 1.0f, 1.0f, phase);
                title.rectTransform.anchoredPosition =  new Vector2(25f*phase, 0f);
                icon.rectTransform.anchoredPosition = new Vector2(2.25f*phase, 0f);
				selfRect.localScale = Vector3.Lerp(new Vector3(0.1f,0.1f,0.1f), new Vector3(1,1,1),phase);
            }
			lifeTime -= Time.deltaTime;
		}
		else {
			Destroy(gameObject);
        }
    }

	public void OnDestroy()
	{

	}
}

/*
 * Deactivates its object once lifetime seconds of unscaled time have passed since each enable.
 */
using UnityEngine;

public class UIAutoDisable : MonoBehaviour
{

	public float lifetime = 3;

	public float time;
	
	public void OnEnable()
	{
		time = lifetime;
	}
	
	public void Update()
	{
		time -= Time.unscaledDeltaTime;
		if(time<0)
		{
			gameObject.SetActive(false);
		}
	}
	
}

/*
 * Holds the views for one recipe row: icon images with count texts, an arrow, timeText and
 * asmText.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRecipeEntry : MonoBehaviour
{
	public RectTransform rectTrans;
	public Image[] icons;
	public Text[] countTexts;
	public RectTransform arrow;
	public Text timeText;
	public Text asmText;
}

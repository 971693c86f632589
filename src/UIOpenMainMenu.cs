using UnityEngine;
using UnityEngine.UI;

// The button that brings the main menu back.
public class UIOpenMainMenu : MonoBehaviour
{
	public Button openMainMenuButton;
}

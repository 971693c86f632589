/*
 * Holds one UI Text reference, named output.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameSaveSampleLogic : MonoBehaviour
{
	public Text output;
}

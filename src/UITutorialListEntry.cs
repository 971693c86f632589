/*
 * Holds the Text in which a tutorial list entry shows its name.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITutorialListEntry : MonoBehaviour
{
    [SerializeField] public Text nameText;
}

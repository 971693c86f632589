using UnityEngine;
using UnityEngine.UI;

public class UIKeyEntry : MonoBehaviour
{
    [SerializeField]
    public Text functionText;

    [SerializeField]
    public Text keyText;

    [SerializeField]
    public InputField setTheKeyInput;

    [SerializeField]
    public Toggle setTheKeyToggle;

    [SerializeField]
    public RectTransform rectTrans;

    [SerializeField]
    public UIButton inputUIButton;

    [SerializeField]
    public Text conflictText;

    [SerializeField]
    public Text waitingText;

    [SerializeField]
    public UIButton setDefaultUIButton;

    [SerializeField]
    public UIButton setNoneKeyUIButton;

    [SerializeField]
    public Color builtinColor;

    [SerializeField]
    public Color overrideColor;

    public BuiltinKey builtinKey;

    public UIOptionWindow optionWin;

    public bool nextNotOn;

    public bool startText;

    public float textTime;
}

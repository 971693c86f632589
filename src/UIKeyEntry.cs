/*
 * Shows one key binding in the options window and lets the player rebind it. SetEntry reads the
 * binding from the window's temporary option by the builtin key's id, and colours the key text by
 * whether it is overridden. A click turns the toggle on; while it is on, Update polls the keys,
 * and the first one pressed replaces the binding, marks it changed and turns the toggle off. The
 * default button writes the builtin key back and clears the changed flag. Start and OnDestroy add
 * and remove the same two click handlers.
 */
using System;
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

    public void Start()
    {
        inputUIButton.onClick += OnInputButtonClick;
        setDefaultUIButton.onClick += OnSetDefaultButtonClick;
    }

    public void OnDestroy()
    {
        inputUIButton.onClick -= OnInputButtonClick;
        setDefaultUIButton.onClick -= OnSetDefaultButtonClick;
    }

    // The binding takes its default key again.
    public void OnSetDefaultButtonClick(int data)
    {
        // Both arrays are indexed by builtinKey.id, and a false flag makes SetEntry use
        // builtinColor.
        optionWin.tempOption.overrideKeys[builtinKey.id] = builtinKey.key;
        optionWin.tempOption.overrideKeysChanged[builtinKey.id] = false;
        SetEntry();
    }

    // The entry shows its binding and the key the window's option gives it.
    public void SetEntry()
    {
        CombineKey key = optionWin.tempOption.overrideKeys[builtinKey.id];
        functionText.text = builtinKey.name.Translate();
        keyText.text = CombineKeyTable.GetModifierKeyName(key.modifier, key.noneKey) + CombineKeyTable.GetCurrKeyName(key.keyCode);
        keyText.color = optionWin.tempOption.overrideKeysChanged[builtinKey.id] ? overrideColor : builtinColor;
    }

    // A click on the entry waits for the key to bind.
    public void OnInputButtonClick(int data)
    {
        setTheKeyToggle.isOn = true;
        waitingText.text = "等待输入".Translate();
    }

    // The key pressed while waiting is bound, with the binding's action.
    public void Update()
    {
        if (!setTheKeyToggle.isOn)
        {
            return;
        }
        // The test below keeps only key codes under KeyCode.Mouse0, so mouse and joystick buttons
        // can't be bound and only keyboard keys count.
        foreach (KeyCode keyCode in Enum.GetValues(typeof(KeyCode)))
        {
            if (keyCode != KeyCode.None && keyCode < KeyCode.Mouse0 && Input.GetKeyDown(keyCode))
            {
                optionWin.tempOption.overrideKeys[builtinKey.id] = new CombineKey((int)keyCode, 0, builtinKey.key.action, false);
                optionWin.tempOption.overrideKeysChanged[builtinKey.id] = true;
                setTheKeyToggle.isOn = false;
                waitingText.text = "";
                SetEntry();
                // Returning at the first match means that when several keys go down in one frame,
                // the one with the lowest enum value wins, since Enum.GetValues lists them in
                // value order.
                return;
            }
        }
    }
}

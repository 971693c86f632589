/*
 * Keeps a single dialog holder: the first instance that runs Awake is kept, later ones destroy
 * their GameObject, and HasDialog is true while that holder has any child.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDialogGroup : MonoBehaviour {
    static UIDialogGroup _instance;
    public static UIDialogGroup Instance
    {
        get { return _instance; }
        set
        {
            if (_instance == null)
                _instance = value;
            else
                Destroy(value.gameObject);
        }
    }
    public static bool HasDialog
    {
        get { return Instance != null && Instance.transform.childCount > 0; }
    }
    public void Awake() {
        AppRoot.AddLuaBind(gameObject);
        Instance = this;
    }
    public void Update() {
        if (!gameObject.activeSelf)
            gameObject.SetActive(true);
    }
}

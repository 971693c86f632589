using UnityEngine;

// The controller on the main camera while the starmap is shown; its presence tells the listener it is not in space.
public class CameraController_UI_Starmap : MonoBehaviour
{
}

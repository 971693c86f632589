/*
 * Unity calls OnGUI for every GUI event, but this one draws nothing.
 */
using UnityEngine;

public class TestBattleBase : MonoBehaviour
{
    public void OnGUI() {
    }
}

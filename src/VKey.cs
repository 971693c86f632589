/*
 * Windows virtual-key codes, passed as int to GetAsyncKeyState.
 */
public enum VKey
{
}

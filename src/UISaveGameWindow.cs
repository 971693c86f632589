// The window that saves the running game.
public class UISaveGameWindow : ManualBehaviour
{
}

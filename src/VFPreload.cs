// The launch splash, shown while the game loads what it needs at start.
public class VFPreload : ManualBehaviour
{
}

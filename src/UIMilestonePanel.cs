public class UIMilestonePanel : ManualBehaviour
{
}

public class UIChart : ManualBehaviour
{
}

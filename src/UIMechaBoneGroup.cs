public class UIMechaBoneGroup : ManualBehaviour
{
}

public class LogisticShipRenderer
{
}

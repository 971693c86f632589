public class FactoryModel
{
}

public class FactoryStorage
{
}

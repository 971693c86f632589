/// <summary>
/// Holds one bundle of count-and-capacity pairs, which stays null until assigned.
/// </summary>
public class PackageStatistics
{
    public ItemBundleCapacity itemBundle;
}

// The monitor of the dark fog's bases and hives, which lists its entries.
public class UIDarkFogMonitor : ManualBehaviour
{
}

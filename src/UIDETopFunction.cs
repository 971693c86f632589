// The editor's top function bar.
public class UIDETopFunction : ManualBehaviour
{
}

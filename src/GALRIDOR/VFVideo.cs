namespace GALRIDOR { public class VFVideo {} }

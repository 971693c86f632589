public class VFPreload {}

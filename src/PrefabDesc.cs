public class PrefabDesc {}

namespace ProjectManagement.UI { public class EnemyProto {} }

public partial class EnemyDFHiveSystem {}

public class UIMechaBrush_AlterVoxel {}

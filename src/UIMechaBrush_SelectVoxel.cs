public class UIMechaBrush_SelectVoxel {}

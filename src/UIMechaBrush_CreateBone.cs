public class UIMechaBrush_CreateBone {}

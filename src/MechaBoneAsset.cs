public class MechaBoneAsset {}

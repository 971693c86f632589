public class UIMechaComponentPanel {}

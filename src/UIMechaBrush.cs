public class UIMechaBrush {}

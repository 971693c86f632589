public class UIMechaBoneGroup {}

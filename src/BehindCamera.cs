public class BehindCamera {}

public class MechaEditorCamera {}

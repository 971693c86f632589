public class MechaEditorSelection {}

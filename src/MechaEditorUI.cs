public static class MechaEditorUI {}

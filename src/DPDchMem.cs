public static class DPDchMem {}

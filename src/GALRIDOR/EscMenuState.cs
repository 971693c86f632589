namespace GALRIDOR { public static class EscMenuState {} }

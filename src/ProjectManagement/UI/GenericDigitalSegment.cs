namespace ProjectManagement.UI { public static class GenericDigitalSegment {} }

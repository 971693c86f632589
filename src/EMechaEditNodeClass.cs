public enum EMechaEditNodeClass {}

public class GenericRenderer<T> {}

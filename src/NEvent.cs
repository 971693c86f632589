public class NEvent {}

public class ControllerState {}

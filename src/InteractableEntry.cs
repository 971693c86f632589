public class InteractableEntry {}

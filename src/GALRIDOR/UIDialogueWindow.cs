namespace GALRIDOR { public class UIDialogueWindow {} }

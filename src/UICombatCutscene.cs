namespace GALRIDOR { public class UICombatCutscene {} }

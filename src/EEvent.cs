// The game's events that windows register handlers for (EventSystem.RegEventAndCall).
public enum EEvent
{
	OnFactoryManualServingContentChange,
	OnFactoryPasteBuildingSetting
}

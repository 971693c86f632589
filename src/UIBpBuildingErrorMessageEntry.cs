// One error message line of the blueprint paste tips (UIBpBuildingErrorTip, UIBpPasteTipController).
public class UIBpBuildingErrorMessageEntry : ManualBehaviour
{
}

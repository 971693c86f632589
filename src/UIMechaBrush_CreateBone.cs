/// <summary>
/// A brush that adds nothing to the base brush's behaviour.
/// </summary>
public class UIMechaBrush_CreateBone : UIMechaBrush
{
}

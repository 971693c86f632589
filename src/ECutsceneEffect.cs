// The kinds of the cutscenes' common effects (the animation events give them by number).
public enum ECutsceneEffect
{
}

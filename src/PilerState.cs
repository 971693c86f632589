/// <summary>
/// Piler states: None 0, Pile 1, Split 2.
/// </summary>
public enum PilerState
{
	None = 0,
	Pile = 1,
	Split = 2
}

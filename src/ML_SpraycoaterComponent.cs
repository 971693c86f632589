// What the traffic's logic shows of a spraycoater: whether it works and whether it is empty.
public struct ML_SpraycoaterComponent
{
	public bool isWorking;

	public bool isEmpty;
}

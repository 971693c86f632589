public class UIChart : ManualBehaviour
{
	// Whether the chart is open.
	public bool isOpened => this.active;

	// Whether the chart can follow a target (an open chart can), and whether it follows one now.
	public virtual bool couldTrack => true;

	public virtual bool isTracking => false;
}

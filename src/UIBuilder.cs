// The builder's panels: its function panel holds the studio.
public class UIBuilder
{
	public class FunctionPanel
	{
		public object studio;
	}

	public UIBuilder.FunctionPanel functionPanel = new UIBuilder.FunctionPanel();
}

using System.Collections.Generic;

public class GSCutsceneManager
{
	public CutsceneExecutor cutsceneExecutor;

	public Stack<CameraPose> userSendStack = new Stack<CameraPose>();
}

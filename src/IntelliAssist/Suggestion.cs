namespace IntelliAssist
{
	// One suggestion of the building assistant, as its test panel lists them.
	public class Suggestion
	{
	}
}

// The kinds of skill sound whose mix is counted.
public class SkillSFXMixLimit
{
	public int NumOfTypes = 8;
}

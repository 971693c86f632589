namespace ABN
{
	// One abnormality of a game: what it is, and how often and with what it was found.
	public class AbnormalityRuntimeData
	{
		public int protoId;

		public string name;

		public string desc;

		public int count;

		public string info;

		public string starName;

		public string planetName;
	}
}

// A dark fog relay at a star: the solar energy it draws, from the energy of its four quadrants.
public class DFRelayState
{
	public float[] quadEnergy = new float[4];

	public float solarEnergy;

	public void UpdateQuadState()
	{
		float sum = 0f;
		for (int i = 0; i < this.quadEnergy.Length; i++)
		{
			sum += this.quadEnergy[i];
		}
		this.solarEnergy = sum / this.quadEnergy.Length;
	}
}

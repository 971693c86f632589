using UnityEngine;

/// <summary>
/// Kept on a control panel station row's power group: the power network that the row's station is on, with the
/// galactic transport and the planet, and the discharge power it shows.
/// </summary>
public class RawValueConstantSurplusNetwork : MonoBehaviour
{
	public GalacticTransport galacticTransport;

	public PowerNetwork network;

	public int planetId;

	public double dischargePower;

	public void SetUp(GalacticTransport galacticTransport, PowerNetwork network, int planetId)
	{
		this.galacticTransport = galacticTransport;
		this.network = network;
		this.planetId = planetId;
	}
}

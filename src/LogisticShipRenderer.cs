/// <summary>
/// The renderer of the interstellar logistic ships: each frame it takes the ships that work for the stations
/// of the game's galactic transport (their data, shipCount of them in shipsArr; none while the game has no
/// transport). Drawing is the engine's: it keeps what it takes.
/// </summary>
public class LogisticShipRenderer
{
	public GameData gameData;

	public ShipData[] shipsArr = new ShipData[16];

	public int shipCount;

	public LogisticShipRenderer(GameData _gameData)
	{
		this.gameData = _gameData;
	}

	public void Update()
	{
		this.shipCount = 0;
		GalacticTransport transport = this.gameData.galacticTransport;
		if (transport == null)
		{
			return;
		}
		foreach (StationComponent station in transport.stationPool)
		{
			if (station == null)
			{
				continue;
			}
			foreach (ShipData ship in station.workShipDatas)
			{
				if (this.shipCount == this.shipsArr.Length)
				{
					System.Array.Resize(ref this.shipsArr, this.shipsArr.Length * 2);
				}
				this.shipsArr[this.shipCount++] = ship;
			}
		}
	}
}

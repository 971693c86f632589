/*
 * One tip of the vein detail: the vein group of a planet that it shows, with the group's vein kind,
 * its vein count and the amount left in it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIVeinDetailNode : ManualBehaviour
{
	[SerializeField]
	public Text infoText;

	public PlanetData planet;

	public int veinGroupIndex;

	public EVeinType veinType;

	public int veinCount;

	public long amount;

	// The group's veins are counted from the planet's vein pool each time the tip opens.
	public override void _OnOpen()
	{
		this.veinType = EVeinType.None;
		this.veinCount = 0;
		this.amount = 0L;
		PlanetRaw raw = this.planet.data;
		for (int i = 1; i < raw.veinCursor; i++)
		{
			if (raw.veinPool[i].id != 0 && raw.veinPool[i].groupIndex == this.veinGroupIndex)
			{
				this.veinType = raw.veinPool[i].type;
				this.veinCount++;
				this.amount += raw.veinPool[i].amount;
			}
		}
		this.infoText.text = VeinData.GetEnumString(this.veinType) + " x" + this.veinCount.ToString() + "  " + this.amount.ToString();
	}
}

/*
 * Refresh copies the set star's name, translated type, luminosity, mass, radius and planet count
 * into the texts, and does nothing while no star is set.
 */
using UnityEngine;
using UnityEngine.UI;

// The detail of a star: its name, type, luminosity, mass, radius and planets.
public class UIStarDetail : ManualBehaviour
{
	public StarData star;

	[SerializeField]
	public Text nameText;

	[SerializeField]
	public Text typeText;

	[SerializeField]
	public Text luminosityValueText;

	[SerializeField]
	public Text massValueText;

	[SerializeField]
	public Text radiusValueText;

	[SerializeField]
	public Text planetCountText;

	public void Refresh()
	{
		if (this.star == null)
		{
			return;
		}
		this.nameText.text = this.star.displayName;
		this.typeText.text = this.star.type.ToString().Translate();
		// "0.###" keeps up to three decimals and drops trailing zeros, so 1.5 shows as "1.5 L" and
		// 2 as "2 L".
		this.luminosityValueText.text = this.star.luminosity.ToString("0.###") + " L";
		this.massValueText.text = this.star.mass.ToString("0.###") + " M";
		this.radiusValueText.text = this.star.radius.ToString("0.###") + " R";
		this.planetCountText.text = this.star.planetCount.ToString();
	}
}

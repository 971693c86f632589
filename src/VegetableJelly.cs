using System.Globalization;

// A number as the editor's panels print it after the ### marker.
public struct VegetableJelly
{
	public double value;

	public static explicit operator VegetableJelly(int value)
	{
		return new VegetableJelly { value = value };
	}

	public static explicit operator VegetableJelly(float value)
	{
		return new VegetableJelly { value = value };
	}

	public string ToDatString()
	{
		return this.value.ToString(CultureInfo.InvariantCulture);
	}
}

using UnityEngine;

public class MechaParts
{
	public const int kPartCount = 16;

	public class Part
	{
		public int id;

		public string name;

		public bool isHidden;

		// The place of the part's entry in the editor's part group.
		public int row;

		public int posx;

		// The part's colours: [colour index, layer].
		public Color[,] colors = new Color[GameHistoryData.kMechaColorCount, 1];

		public Color GetColor(int index, int layer)
		{
			if (index < 0 || layer < 0 || index >= this.colors.GetLength(0) || layer >= this.colors.GetLength(1))
			{
				return Color.clear;
			}
			return this.colors[index, layer];
		}
	}

	// The name the mecha's design was saved under, and how whole it is (in percent).
	public string templateName;

	public float integrity = 100f;

	public int selectedIndex;

	public float selectTime;

	// The parts, by id.
	public Part[] batch;

	public MechaParts()
	{
		this.batch = new Part[MechaParts.kPartCount];
		for (int i = 0; i < this.batch.Length; i++)
		{
			this.batch[i] = new Part();
			this.batch[i].id = i;
			this.batch[i].name = string.Empty;
		}
	}

	public Part this[int partId]
	{
		get
		{
			return this.Find(partId);
		}
	}

	public Part Find(int partId)
	{
		if (partId < 0 || partId >= this.batch.Length)
		{
			return null;
		}
		return this.batch[partId];
	}

	public void Hide(int partId, bool hidden)
	{
		Part part = this.Find(partId);
		if (part != null)
		{
			part.isHidden = hidden;
		}
	}
}

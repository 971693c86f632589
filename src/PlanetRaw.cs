/*
 * The generated surface of one planet: a latitude-longitude grid of unit directions with a height
 * (distance from the centre, metres) and a biome class per grid point, and the vegetation and veins
 * that the planet algorithms placed on it.
 */
using System;
using UnityEngine;

public class PlanetRaw
{
	/// <summary>
	/// Rows run from the south pole (0) to the north pole (precision); each row has precision * 2
	/// points, the first at longitude 0.
	/// </summary>
	public int precision;

	public int stride;

	public int dataLength;

	public Vector3[] vertices;

	public float[] heightData;

	/// <summary>
	/// 0 lowland or sea floor, 1 plain, 2 highland.
	/// </summary>
	public byte[] biomoData;

	public VegeData[] vegePool;

	public int vegeCursor;

	public VeinData[] veinPool;

	public int veinCursor;

	// The planet's obliquity and the longitude of its orbit's ascending node, in degrees.
	public float obliquity;

	public float orbitLONN;

	public PlanetRaw(int precision)
	{
		this.precision = precision;
		this.stride = precision * 2;
		this.dataLength = (precision + 1) * this.stride;
		this.vertices = new Vector3[this.dataLength];
		this.heightData = new float[this.dataLength];
		this.biomoData = new byte[this.dataLength];
		this.vegePool = new VegeData[64];
		this.vegeCursor = 1;
		this.veinPool = new VeinData[64];
		this.veinCursor = 1;
		for (int i = 0; i <= precision; i++)
		{
			double num = ((double)i / (double)precision - 0.5) * Math.PI;
			double num2 = Math.Cos(num);
			double num3 = Math.Sin(num);
			for (int j = 0; j < this.stride; j++)
			{
				double num4 = (double)j / (double)this.stride * Math.PI * 2.0;
				this.vertices[i * this.stride + j] = new Vector3((float)(num2 * Math.Cos(num4)), (float)num3, (float)(num2 * Math.Sin(num4)));
			}
		}
	}

	/// <summary>
	/// The surface height (distance from the centre) in the direction vpos, interpolated between
	/// the four grid points around it.
	/// </summary>
	public float QueryHeight(Vector3 vpos)
	{
		Vector3 normalized = vpos.normalized;
		double num = (Math.Asin(Mathf.Clamp(normalized.y, -1f, 1f)) / Math.PI + 0.5) * (double)this.precision;
		double num2 = Math.Atan2((double)normalized.z, (double)normalized.x);
		if (num2 < 0.0)
		{
			num2 += Math.PI * 2.0;
		}
		num2 = num2 / (Math.PI * 2.0) * (double)this.stride;
		int num3 = Math.Min((int)num, this.precision - 1);
		int num4 = (int)num2 % this.stride;
		int num5 = (num4 + 1) % this.stride;
		float t = (float)(num - (double)num3);
		float t2 = (float)(num2 - Math.Floor(num2));
		float a = Mathf.Lerp(this.heightData[num3 * this.stride + num4], this.heightData[num3 * this.stride + num5], t2);
		float b = Mathf.Lerp(this.heightData[(num3 + 1) * this.stride + num4], this.heightData[(num3 + 1) * this.stride + num5], t2);
		return Mathf.Lerp(a, b, t);
	}

	public int AddVegeData(VegeData vege)
	{
		if (this.vegeCursor == this.vegePool.Length)
		{
			Array.Resize<VegeData>(ref this.vegePool, this.vegePool.Length * 2);
		}
		vege.id = this.vegeCursor;
		this.vegePool[this.vegeCursor] = vege;
		return this.vegeCursor++;
	}

	public int AddVeinData(VeinData vein)
	{
		if (this.veinCursor == this.veinPool.Length)
		{
			Array.Resize<VeinData>(ref this.veinPool, this.veinPool.Length * 2);
		}
		vein.id = this.veinCursor;
		this.veinPool[this.veinCursor] = vein;
		return this.veinCursor++;
	}

	// How soft the ground of the planet is under foot, from 0 (solid) to 1: picks the footsteps' sound.
	public float footstep;

	// The planet's layers by id; nothing in the game fills them.
	public int[] layersIdBased;

	// The grid points the planet's shield stands over (none until a shield is raised).
	public int[] ShieldIndices = new int[0];
}

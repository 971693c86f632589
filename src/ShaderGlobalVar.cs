/*
 * One global shader variable, by name and property id. Set writes a float, a vector, or one element
 * of the variable's vector array (the array grows to hold the index, and the whole array is pushed);
 * Set() with no value pushes the variable's source when it has one (a value read each time, such as
 * the shader time) and its default value otherwise.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ShaderGlobalVar
{
	public string name;

	public int id;

	public Vector4 defaultValue;

	public Func<Vector4> source;

	public Vector4[] array;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ShaderGlobalVar(string name, Vector4 defaultValue = default(Vector4), Func<Vector4> source = null)
	{
		this.name = name;
		this.id = Shader.PropertyToID(name);
		this.defaultValue = defaultValue;
		this.source = source;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Set()
	{
		Shader.SetGlobalVector(this.id, (this.source != null) ? this.source() : this.defaultValue);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Set(float value)
	{
		Shader.SetGlobalFloat(this.id, value);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Set(float x, float y, float z, float w)
	{
		Shader.SetGlobalVector(this.id, new Vector4(x, y, z, w));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Set(Vector4 value)
	{
		Shader.SetGlobalVector(this.id, value);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Set(Vector4 value, int index)
	{
		if (this.array == null || this.array.Length <= index)
		{
			Vector4[] grown = new Vector4[index + 1];
			if (this.array != null)
			{
				Array.Copy(this.array, grown, this.array.Length);
			}
			this.array = grown;
		}
		this.array[index] = value;
		Shader.SetGlobalVectorArray(this.name, this.array);
	}
}

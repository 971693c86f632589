/*
 * An attribute carrying an int type and a name, both set by its constructor.
 */
using System;

public class GenericAttribute : Attribute
{
	public GenericAttribute(int type, string name)
	{
		this.type = type;
		this.name = name;
	}

	public int type;

	public string name;
}

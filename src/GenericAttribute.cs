using System;

public class GenericAttribute : Attribute
{
	public int type;

	public string name;
}

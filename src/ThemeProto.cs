/*
 * One planet theme: the vegetation kinds (vege proto IDs) its planets grow, in six groups.
 */
using System;

[Serializable]
public class ThemeProto : Proto
{
	public int[] Vegetables0;

	public int[] Vegetables1;

	public int[] Vegetables2;

	public int[] Vegetables3;

	public int[] Vegetables4;

	public int[] Vegetables5;
}

/*
 * Holds a prompt's text, with a private string field kept beside it.
 */
using System;
using System.Runtime.CompilerServices;

[Serializable]
public class PromptProto : Proto
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public PromptProto()
	{
	}

	public string Text;

	private string textCache;
}

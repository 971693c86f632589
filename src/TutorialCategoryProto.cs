/*
 * A category of tutorials: the tutorial the tutorial window shows first for it.
 */
using System;

[Serializable]
public class TutorialCategoryProto : Proto
{
	public int defaultTutorialId;
}

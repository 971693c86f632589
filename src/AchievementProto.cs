/*
 * Proto record of one achievement. The achievement system hands it to the platform calls that
 * unlock an achievement or report its progress; the record carries the Proto name and id.
 */
using System;

[Serializable]
public class AchievementProto : Proto
{
	// The value its check has to reach.
	public long TargetValue;
}

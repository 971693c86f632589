/*
 * A serializable Proto record that adds no fields beyond Proto's own.
 */
using System;

[Serializable]
public class AdvisorTipProto : Proto
{
}

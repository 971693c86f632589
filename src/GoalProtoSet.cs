/*
 * Closes the generic ProtoSet over GoalProto, giving goal sets a concrete, member-free type.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class GoalProtoSet : ProtoSet<GoalProto>
{
}

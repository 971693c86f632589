/*
 * One building recorded in a blueprint. BlueprintUtils keeps a scratch map of these by index; the
 * files in the build read none of its data yet.
 */
public class BlueprintBuilding {
}

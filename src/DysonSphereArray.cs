// What the editor files read from the game's array of spheres: the sphere of the local star, the sphere
// clipboard, and whether the editor is building from a blueprint.
public static class DysonSphereArray
{
	public static DysonClipboard clipboard = new DysonClipboard();

	public static bool buildingFromBlueprint;

	extension(DysonSphere[] spheres)
	{
		public DysonSphere dysonSphere => GameMain.localStar != null ? spheres[GameMain.localStar.index] : null;

		public DysonClipboard dysonClipboard => DysonSphereArray.clipboard;

		public bool isDEditorComBuildingQ
		{
			get { return DysonSphereArray.buildingFromBlueprint; }
			set { DysonSphereArray.buildingFromBlueprint = value; }
		}
	}
}

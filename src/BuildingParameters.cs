/*
 * Carries one building's settings as a single value: its kind, item, model, yaw and tilt, recipe,
 * filter, mode words, an int parameter array, per-inserter arrays and a content string. The static
 * clipboard and template slots each hold one such value for the whole program. The members move
 * these settings between the value and a factory object or build preview, turn them into a flat
 * int array and back, and build tip text. Every member is marked NoInlining, so the JIT keeps each
 * call as a real call rather than copying its body into the caller.
 */
using System.Runtime.CompilerServices;
/// <summary>
/// As a struct it is copied on assignment, but a copy shares the parameters and inserter arrays
/// with the original, so writing parameters[0] through one copy shows in the other.
/// </summary>
public struct BuildingParameters { public BuildingType type; public int itemId; public int modelIndex; public float yaw; public float tilt; public ERecipeType recipeType; public int recipeId; public int filterId; public int mode0; public int mode1; public int mode2; public int mode3; public int[] parameters; public int[] inserterItemIds; public int[] inserterLengths; public int[] inserterFilters; public string content; public static BuildingParameters clipboard; public static BuildingParameters template; public const int kAddonParamsLength = 128; public const int kStationParamsLength = 2048;
    /// <summary>
    /// default gives type and recipeType their zero enum values, every number 0, and all arrays and
    /// content null, so reading zero.parameters.Length throws a NullReferenceException.
    /// </summary>
    public static BuildingParameters zero { [MethodImpl(MethodImplOptions.NoInlining)]  get { return default; } }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetEmpty(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearInserters(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ToParamsArray(ref int[] _parameters, ref int _paramCount){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FromParamsArray(int[] _parameters){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SimpleParamFromParamsArray(BuildingType type, int[] _parameters, ref int recipeId, ref int filterId, ref int mode0, ref int mode1){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool SimpleParamFromFactoryObject(int objectId, PlanetFactory factory, out int recipeId, out int filterId, out int mode0, out int mode1){ recipeId = default; filterId = default; mode0 = default; mode1 = default; return default;}
    /// <summary>
    /// A call with only objectId and factory runs with copyInserters true and copyAllSettings
    /// false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CopyFromFactoryObject(int objectId, PlanetFactory factory, bool copyInserters = true, bool copyAllSettings = false){ return default;}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool PasteToFactoryObject(int objectId, PlanetFactory factory){ return default;}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CanPasteToFactoryObject(int objectId, PlanetFactory factory){ return default;}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CopyFromBuildPreview(BuildPreview bp){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CopyInserters(int objectId, PlanetFactory factory){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GenerateBuildPreviews(System.Collections.Generic.List<BuildPreview> bplist){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string CopiedTipText(){ return default;}

    public static char[] content_splitter_0;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ApplyPrebuildParametersToEntity(int entityId, int recipeId, int filterId, int[] parameters, PlanetFactory factory){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ApplyPrebuildContentToEntity(int entityId, string content, PlanetFactory factory){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string PastedTipText(){ return default;}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int _round2int(double d){ return default;}
    [MethodImpl(MethodImplOptions.NoInlining)]
    static BuildingParameters(){}
}

/*
 * Holds one preview that a build tool makes. It carries the item and its prefab, the place and
 * rotation on the ground, links to other previews and entities, and the build condition.
 * conditionText turns that condition into text the player reads.
 */
using UnityEngine;

public partial class BuildPreview
{
    public string conditionText => GetConditionText(condition);

    public ItemProto item;

    public PrefabDesc desc;

    public Vector3 lpos;

    public Quaternion lrot;

    public Vector3 lpos2;

    public Quaternion lrot2;

    /// <summary>
    /// Applies lrot first, then a further turn of tilt degrees about the world y axis, since the
    /// Euler sits on the left of the product.
    /// </summary>
    public Quaternion lrot_tilt => Quaternion.Euler(0f, tilt, 0f) * lrot;

    public float tilt;

    public int objId;

    public int[] nearestPowerObjId;

    public int coverObjId;

    public bool willRemoveCover;

    public bool willReconstructCover;

    public float genNearColliderArea2;

    public BuildPreview output;

    public BuildPreview input;

    public BuildPreview coverbp;

    public BuildPreview addonbp;

    public int addonObjId;

    public int addonAreaIdx;

    public int outputObjId;

    public int inputObjId;

    public int outputToSlot;

    public int inputFromSlot;

    public int outputFromSlot;

    public int inputToSlot;

    public int outputOffset;

    public int inputOffset;

    public bool needModel;

    public int previewIndex;

    public int bpgpuiModelId;

    public int bpgpuiModelInstIndex;

    public int recipeId;

    public int filterId;

    public bool isConnNode;

    public int[] parameters;

    public int paramCount;

    public EBuildCondition condition;

    public string content;

    // The text the player reads for the condition (none when it holds).
    public static string GetConditionText(EBuildCondition condition)
    {
        // For example, Ok gives the empty string; Collide gives its enum name passed through
        // Translate.
        return (condition == EBuildCondition.Ok) ? "" : condition.ToString().Translate();
    }
}

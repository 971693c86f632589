/*
 * Pushes a sorting layer, a sorting order and an optional render queue onto one renderer, in edit
 * mode as well as play mode. Start applies the values once, and Update compares them with the prev
 * copies and reapplies them only when one has changed.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

[ExecuteInEditMode]
public class RendererSorting : MonoBehaviour
{
    public Renderer r;

    public enum LayerNames : int {
        Default, Background, Environment, Transparent, Overlay
    }

    public LayerNames sortingLayer = LayerNames.Default;
    public int sortingOrder = 0;
    [Tooltip("Background is 1000, Geometry is 2000, AlphaTest is 2450, Transparent is 3000 and Overlay is 4000")]
    public int renderQueue = -1;

    // Internal prev values, used for checking if value has changed so update is needed
    public LayerNames prevSortingLayer = LayerNames.Background;
    public int prevSortingOrder = -1;
    public int prevRenderQueue = -1;
    public bool oneShot = false;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start()
    {
        Refresh();
    }

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
        if(sortingLayer != prevSortingLayer || sortingOrder != prevSortingOrder || renderQueue != prevRenderQueue) {
            Refresh();
        }
        // With oneShot the component removes itself after its first Update, having already applied
        // any change.
        if(oneShot) Destroy(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh()
    {
        prevSortingLayer = sortingLayer;
        prevSortingOrder = sortingOrder;
        prevRenderQueue = renderQueue;

        // The layer is set by the enum member's name, so each LayerNames member must match a
        // sorting layer defined in the project.
        r.sortingLayerName = sortingLayer.ToString();
        r.sortingOrder = sortingOrder;

        // In play mode r.material gives this renderer its own material copy, while in edit mode
        // the shared material asset is changed instead. A negative renderQueue leaves the queue
        // untouched.
        if(Application.isPlaying) {
            if(renderQueue >= 0 && r.material.renderQueue != renderQueue) {
                r.material.renderQueue = renderQueue;
            }
        } else {
            if(renderQueue >= 0 && r.sharedMaterial.renderQueue != renderQueue) {
                r.sharedMaterial.renderQueue = renderQueue;
            }
        }
    }
}

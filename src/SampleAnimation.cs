using System.Runtime.CompilerServices;
using UnityEngine;

[ExecuteInEditMode]
public class SampleAnimation : MonoBehaviour
{
    public AnimationClip animClip;
    public float time = 0;
    public float speed = 1f;

    // The animations played in step with this one.
    public System.Collections.Generic.List<SampleAnimation> play = new System.Collections.Generic.List<SampleAnimation>();

    // Puts the animation at the given fraction of its clip.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetNormalizedTime(float t) {
    	time = t * animClip.length;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LateUpdate() {
    	animClip.SampleAnimation(gameObject, time);
    	time += Time.deltaTime * speed;
    }

    // The index of the animation it goes on to next.
    public int m_nextAnimIndex;

    // Puts the animation at the frame of its clip.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetFrame(float frame) {
    	time = frame / animClip.frameRate;
    }
}

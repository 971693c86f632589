using System.Runtime.CompilerServices;
using UnityEngine;

[ExecuteInEditMode]
public class SampleAnimation : MonoBehaviour
{
    public AnimationClip animClip;
    public float time = 0;
    public float speed = 1f;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LateUpdate() {
    	animClip.SampleAnimation(gameObject, time);
    	time += Time.deltaTime * speed;
    }

}

/*
 * Exposes one scene component's camera and transform through static properties read from a static
 * instance field. They return null while that field is unset, or after the component is destroyed,
 * since Unity's == treats a destroyed object as null.
 */
using UnityEngine;
using UnityEngine.Rendering;
using System.Runtime.CompilerServices;

public class IllustrationRenderer : MonoBehaviour
{

    public static IllustrationRenderer instance;
    public Camera cam;

    public static Camera Camera
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (instance == null)
            {
                return null;
            }
            return instance.cam;
        }
    }

    public static Transform Transform
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (instance == null)
            {
                return null;
            }
            return instance.transform;
        }
    }

}

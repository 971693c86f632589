using System.Runtime.CompilerServices;
using UnityEngine;

public class DestroyTimer : MonoBehaviour
{
    public float m_LifeTime = 0f;
    public bool m_DisableDestroy = false;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
        m_LifeTime -= Time.deltaTime;
        if(m_LifeTime > 0) return;
        if(m_DisableDestroy) {
            gameObject.SetActive(false);
        } else {
#if UNITY_EDITOR
            if(Application.isPlaying)
                BuildUtility.Destroy(gameObject);
            else
                CommonUtils.DestroyChild(gameObject);
#else
            Destroy(gameObject);
#endif
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDisable()
    {
    }
}

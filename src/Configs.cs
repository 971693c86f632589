/*
 * Publishes the six configuration assets assigned in the inspector through static properties.
 * Awake registers the component in instance, and each getter reads the matching field from it.
 * OnDestroy drops the asset references but leaves instance set.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class Configs : MonoBehaviour
{
    /// <summary>
    /// Only Awake writes this; if several Configs components wake, the last one is what every
    /// getter reads.
    /// </summary>
    public static Configs instance;

    public GlobalConfig m_global;
    public FactoryConfig m_factory;
    public GPGPUConfig m_gpgpu;
    public BuiltinConfig m_builtin;
    public ModeConfig m_freeMode;
    public CombatConfig m_combat;

    /// <summary>
    /// Set while the player has hidden the whole UI.
    /// </summary>
    public static bool hideAllUI;

    /// <summary>
    /// A description for a new game with this seed and star count, made by that galaxy algorithm.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static GameDesc BuildGameDesc(int galaxySeed, int starCount, int galaxyAlgo)
    {
        GameDesc gameDesc = new GameDesc();
        gameDesc.SetForNewGame(galaxyAlgo, galaxySeed, starCount, 1f);
        return gameDesc;
    }

    /// <summary>
    /// The getters dereference instance without checking, so they throw NullReferenceException
    /// before any Awake; Unity's overloaded comparison also reports a destroyed component as null
    /// here.
    /// </summary>
    public static bool loaded
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return instance != null; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Awake()
    {
        instance = this;
        Debug.Log("Config loaded!");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDestroy()
    {
        m_global = null;
        m_factory = null;
        m_gpgpu = null;
        m_builtin = null;
        m_freeMode = null;
        m_combat = null;

        Debug.Log("Config destroyed!");
    }

    /// <summary>
    /// Each getter returns whatever the field holds, so after OnDestroy it yields null.
    /// </summary>
    public static GlobalConfig global
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return instance.m_global;
        }
    }

    public static FactoryConfig factory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return instance.m_factory;
        }
    }

    public static GPGPUConfig GPGPU
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return instance.m_gpgpu;
        }
    }

    public static BuiltinConfig builtin
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return instance.m_builtin;
        }
    }

    public static ModeConfig freeMode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return instance.m_freeMode;
        }
    }

    public static CombatConfig combat
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return instance.m_combat;
        }
    }

}

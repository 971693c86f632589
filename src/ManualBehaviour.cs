/*
 * A static list records every behaviour from _Create until _Destroy, and the per-frame loops, All,
 * Try and quit handling all walk it. Each instance's created, inited and active flags make every
 * step callable again at no cost. They also make a step run any earlier step it needs: _Open
 * inits, _Init creates, _Free closes and _Destroy frees. The virtual _On hooks are empty here, so
 * a subclass puts its work in them. Opening and closing also switch the GameObject on and off.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// A behaviour whose lifecycle the UI drives by hand instead of through Unity messages:
// _Create once, _Init with its data, _Open/_Close any number of times, _Free, _Destroy.
// The static Update/LateUpdate (called by UIRunner each frame) give every open behaviour its _OnUpdate/_OnLateUpdate.
public class ManualBehaviour : MonoBehaviour
{
    /// <summary>
    /// Holds behaviours in creation order; the frame loops walk copies, so hooks may create or
    /// destroy behaviours during a pass.
    /// </summary>
    private static readonly List<ManualBehaviour> s_Created = new List<ManualBehaviour>();
    /// <summary>
    /// Goes up once per static Update and is stamped into frameCount of each behaviour updated in
    /// that frame.
    /// </summary>
    private static long s_FrameCount;

    [NonSerialized]
    public bool created;

    /// <summary>
    /// True only while the last _OnInit returned true; event hooks stay registered exactly while
    /// this is set.
    /// </summary>
    [NonSerialized]
    public bool inited;

    [NonSerialized]
    public bool active;

    /// <summary>
    /// Kept across _Close, so a later _Open or _Init() can init again with the same data; _Free
    /// sets it to null.
    /// </summary>
    [NonSerialized]
    public object data;

    // The UI frame of the last update this behaviour got.
    [NonSerialized]
    public long frameCount;

    public virtual void _OnCreate()
    {
    }

    public virtual void _OnDestroy()
    {
    }

    /// <summary>
    /// Returning false leaves the behaviour uninited, so _OnRegEvent is skipped and _Open opens
    /// nothing.
    /// </summary>
    public virtual bool _OnInit()
    {
        return true;
    }

    public virtual void _OnFree()
    {
    }

    public virtual void _OnRegEvent()
    {
    }

    public virtual void _OnUnregEvent()
    {
    }

    public virtual void _OnOpen()
    {
    }

    public virtual void _OnClose()
    {
    }

    public virtual void _OnUpdate()
    {
    }

    public virtual void _OnLateUpdate()
    {
    }

    public void _Create()
    {
        if (this.created)
        {
            return;
        }
        this.created = true;
        ManualBehaviour.s_Created.Add(this);
        this._OnCreate();
    }

    public bool _Init(object _data)
    {
        if (!this.created)
        {
            this._Create();
        }
        // Init on an already inited behaviour frees it first, so an open behaviour ends up closed
        // with its old events unregistered.
        if (this.inited)
        {
            this._Free();
        }
        this.data = _data;
        this.inited = this._OnInit();
        if (this.inited)
        {
            this._OnRegEvent();
        }
        return this.inited;
    }

    public bool _Init()
    {
        return this._Init(this.data);
    }

    public void _Free()
    {
        // Closes first, so _OnClose runs while data and events are still in place.
        if (this.active)
        {
            this._Close();
        }
        if (!this.inited)
        {
            return;
        }
        this._OnUnregEvent();
        this._OnFree();
        this.inited = false;
        this.data = null;
    }

    public void _Destroy()
    {
        this._Free();
        if (!this.created)
        {
            return;
        }
        this._OnDestroy();
        this.created = false;
        // Loops already walking a copy may still reach this entry, but they skip it because
        // created is now false.
        ManualBehaviour.s_Created.Remove(this);
    }

    public void _Open()
    {
        if (this.active)
        {
            return;
        }
        // Opening an uninited behaviour inits it with its stored data; if _OnInit fails, it stays
        // closed.
        if (!this.inited && !this._Init(this.data))
        {
            return;
        }
        // Set before the hooks run, so an _Open nested inside them returns at once.
        this.active = true;
        // Unity's null check is false for a destroyed object; the GameObject is then left alone,
        // but _OnOpen still runs.
        if (this != null && !base.gameObject.activeSelf)
        {
            base.gameObject.SetActive(true);
        }
        this._OnOpen();
    }

    public void _Close()
    {
        if (!this.active)
        {
            return;
        }
        // Cleared before _OnClose, so a _Close nested in the hook returns at once.
        this.active = false;
        this._OnClose();
        if (this != null && base.gameObject.activeSelf)
        {
            base.gameObject.SetActive(false);
        }
    }

    public void Open()
    {
        this._Open();
    }

    public void Close()
    {
        this._Close();
    }

    public void _Update()
    {
        if (this.active)
        {
            this.frameCount = ManualBehaviour.s_FrameCount;
            this._OnUpdate();
        }
    }

    public void _LateUpdate()
    {
        if (this.active)
        {
            this._OnLateUpdate();
        }
    }

    // The behaviours updated in a frame: the open ones, in creation order, each guarded so one fault stops no other.
    public static void Update()
    {
        ManualBehaviour.s_FrameCount++;
        // Purges destroyed objects that never went through _Destroy; LateUpdate does no purge and
        // only skips such entries.
        ManualBehaviour.s_Created.RemoveAll((ManualBehaviour x) => x == null);
        // A behaviour created during this pass first gets _Update in the next frame.
        foreach (ManualBehaviour behaviour in ManualBehaviour.s_Created.ToArray())
        {
            if (behaviour == null || !behaviour.active || !behaviour.created)
            {
                continue;
            }
            try
            {
                behaviour._Update();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    public static void LateUpdate()
    {
        foreach (ManualBehaviour behaviour in ManualBehaviour.s_Created.ToArray())
        {
            if (behaviour == null || !behaviour.active || !behaviour.created)
            {
                continue;
            }
            try
            {
                behaviour._LateUpdate();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    // Runs the action on each created behaviour of type T.
    public static void All<T>(Action<T> action) where T : ManualBehaviour
    {
        // Closed behaviours count too; only created ones are passed to the action.
        foreach (ManualBehaviour behaviour in ManualBehaviour.s_Created.ToArray())
        {
            T t = behaviour as T;
            if (t != null && t.created)
            {
                action(t);
            }
        }
    }

    // Runs the action on the UI root, guarded, unless an open behaviour of one of the given types holds the input.
    public static void Try(Action<UIRoot> action, params Type[] blockingTypes)
    {
        UIRoot root = UIRoot.instance;
        if (root == null || action == null)
        {
            return;
        }
        foreach (ManualBehaviour behaviour in ManualBehaviour.s_Created)
        {
            if (behaviour == null || !behaviour.active)
            {
                continue;
            }
            // A subclass of a blocking type also blocks; with no types given, the action runs
            // whenever the root and action exist.
            foreach (Type type in blockingTypes)
            {
                if (type != null && type.IsInstanceOfType(behaviour))
                {
                    return;
                }
            }
        }
        try
        {
            action(root);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    // At quit: every created behaviour is closed, freed and destroyed, the last created first.
    public static void HandleApplicationQuit()
    {
        // Goes backwards because _Destroy removes its own entry, which keeps the lower indexes
        // valid.
        for (int i = ManualBehaviour.s_Created.Count - 1; i >= 0; i--)
        {
            // Skips an index a hook left past the end by removing more than one entry.
            if (i >= ManualBehaviour.s_Created.Count)
            {
                continue;
            }
            ManualBehaviour behaviour = ManualBehaviour.s_Created[i];
            try
            {
                if (behaviour == null)
                {
                    ManualBehaviour.s_Created.RemoveAt(i);
                }
                else
                {
                    behaviour._Destroy();
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
        // Drops entries whose _Destroy threw before removing them.
        ManualBehaviour.s_Created.Clear();
    }
}

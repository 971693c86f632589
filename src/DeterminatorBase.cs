/*
 * Base for determinators. Init stores the game data, its game logic, a proto id and a parameter
 * array, then lets the subclass register events and initialise. Free undoes these steps in the
 * opposite order. Subclasses override OnInit, OnFree, OnRegEvent, OnUnregEvent and OnGameTick, and
 * GameTick hands each tick to OnGameTick. Every member is marked NoInlining, so each stays a
 * separate call.
 */
using UnityEngine;

public class DeterminatorBase
{
    private int _protoId;

    public GameData gameData;

    public GameLogic gameLogic;

    public long[] parameters;

    private bool _inited;

    public int protoId
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return this._protoId;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._protoId = value;
        }
    }

    public bool inited
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return this._inited;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._inited = value;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Init(GameData _gamedata, int _protoid, long[] _params)
    {
        this.gameData = _gamedata;
        // gameLogic is read from the given game data, so _gamedata must not be null.
        this.gameLogic = _gamedata.gameLogic;
        this._protoId = _protoid;
        this.parameters = _params;
        // Events are registered before OnInit runs, so OnInit can rely on them. inited records
        // OnInit's result: it becomes false when OnInit returns false, even though the events stay
        // registered.
        this.OnRegEvent();
        if (this.OnInit())
        {
            this.inited = true;
        }
        else
        {
            this.inited = false;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Free()
    {
        // OnFree runs while events are still registered, and they are removed only afterwards.
        this.OnFree();
        this.OnUnregEvent();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void GameTick(long time)
    {
        // The time value is passed through unchanged.
        this.OnGameTick(time);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool OnInit()
    {
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void OnFree()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void OnRegEvent()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void OnUnregEvent()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void OnGameTick(long time)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override string ToString()
    {
        // Gives the proto id followed by the parameters, separated by commas. Proto 5 with
        // parameters {1, 2} gives "5, 1, 2". parameters must be set, because string.Join throws on
        // null.
        return $"{_protoId}, {string.Join(", ", parameters)}";
    }
}

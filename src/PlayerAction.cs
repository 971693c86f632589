/*
 * Base for per-tick player actions: Init caches the player and its controller, subclasses
 * implement GameTick, and Free clears both references.
 */
using System.Runtime.CompilerServices;

public abstract class PlayerAction
{
    public Player player;
    public PlayerController controller;

    public abstract void GameTick(long timei);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Init(Player _player)
    {
        player = _player;
        controller = _player.controller;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Free()
    {
        player = null;
        controller = null;
    }

    // Reads the player's input for the action, before the tick.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void GetInput()
    {
    }
}

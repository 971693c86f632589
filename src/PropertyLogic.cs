/*
 * Exposes gameData and propertySystem properties over private backing fields, isSelfFormalGame and
 * active flags, and Init, Free, GameTick and UpdateProduction entry points. As shown, both
 * properties read null, both flags read false, and the setters do not store the value they are
 * given.
 */
using System.Runtime.CompilerServices;

public class PropertyLogic
{
	private GameData _gameData;
	private PropertySystem _propertySystem;

	public GameData gameData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
		}
	}

	public PropertySystem propertySystem
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
		}
	}

	public bool isSelfFormalGame
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return false;
		}
	}
	
	public bool active
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(GameData _gameData)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTick(long time)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateProduction()
	{
	}
}

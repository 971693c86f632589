using System.Collections.Generic;
using UnityEngine;

// A sound player of the universe's sound sources; the world table holds them by slot, each slot with its players.
public class USSAudioPlayer : MonoBehaviour
{
	public float volume = 1f;

	public static USSAudioPlayer.Table worldTable = new USSAudioPlayer.Table();

	public class Slot
	{
		public List<USSAudioPlayer> AudioPlayers = new List<USSAudioPlayer>();
	}

	public class Table
	{
		public USSAudioPlayer.Slot[] slots = new USSAudioPlayer.Slot[0];

		public int capacity
		{
			get
			{
				return this.slots.Length;
			}
		}

		public USSAudioPlayer.Slot this[int index]
		{
			get
			{
				return this.slots[index];
			}
		}
	}
}

/*
 * Component that links a player to two finger-end Transforms, with a VectorLF3 getter named for
 * each of the left and right ends.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class PlayerBodyPart : MonoBehaviour
	{
		public Player player;

		
		public VectorLF3 leftFingerEnd2UPos
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				throw null;
			}
		}

		
		public VectorLF3 rightFingerEnd2UPos
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				throw null;
			}
		}

		
		public Transform leftFingerEnd2;

		
		public Transform rightFingerEnd2;
	}

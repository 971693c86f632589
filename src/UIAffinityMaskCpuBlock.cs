/*
 * A Unity component holding the serialized UIAffinityMaskBlock array of its core blocks.
 */
using UnityEngine;

public class UIAffinityMaskCpuBlock : MonoBehaviour
{
	[SerializeField]
	public UIAffinityMaskBlock[] coreBlocks;
}

using UnityEngine;
using System.Runtime.CompilerServices;

public class PlayerAudio : MonoBehaviour
    {
    	public Player player;
    
    	public PlayerController controller;
    
    	public PlayerFootsteps footsteps;
    
    	public VFAudio miningAudio;
    
    	public VFAudio warpingAudio;
    
    	public VFAudio vegeCollideAudio;
    
    	public float vegeCollideColdTime;
    
    	public float maxAltitude;
    
    	public VFAudio driftAudio;
    
    	public VFAudio flyAudio0;
    
    	public VFAudio flyAudio1;
    
    	public VFAudio mining;
    
    	public VFAudio shieldBurstPrepareAudio;
    
    	public float flying_thrust_inc;
    
    	public Collider[] overlapResult;
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void Start()
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void OnDestroy()
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void Update()
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void OnPreBuildErrorSound()
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void OnPreBuildSound()
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void OnBuildSound(Vector3 _pos)
    	{
    		throw null;
    	}
    }

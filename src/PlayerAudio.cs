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
    		// A sound made by name finds its clip by the name's hash: the clips of the footsteps and of the mecha's
    		// own sounds are loaded by name first.
    		foreach (string name in this.footsteps.solidSoundEvents)
    		{
    			AudioUtils.GetAudioClip(name);
    		}
    		AudioUtils.GetAudioClip(this.footsteps.waterSoundEvents);
    		foreach (string name in PlayerAudio.kMechaSounds)
    		{
    			AudioUtils.GetAudioClip(name);
    		}
    		this.overlapResult = new Collider[16];
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void OnDestroy()
    	{
    		this.driftAudio = this.FollowState(this.driftAudio, PlayerAudio.kMechaSounds[0], false);
    		this.flyAudio0 = this.FollowState(this.flyAudio0, PlayerAudio.kMechaSounds[1], false);
    		this.flyAudio1 = this.FollowState(this.flyAudio1, PlayerAudio.kMechaSounds[2], false);
    		this.warpingAudio = this.FollowState(this.warpingAudio, PlayerAudio.kMechaSounds[3], false);
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void Update()
    	{
    		// The mecha's engines sound as it moves: drifting, flying, sailing, warping (a warp drowns the engines).
    		EMovementState state = this.player.movementState;
    		bool warping = this.player.warping;
    		this.driftAudio = this.FollowState(this.driftAudio, PlayerAudio.kMechaSounds[0], state == EMovementState.Drift);
    		this.flyAudio0 = this.FollowState(this.flyAudio0, PlayerAudio.kMechaSounds[1], state == EMovementState.Fly && !warping);
    		this.flyAudio1 = this.FollowState(this.flyAudio1, PlayerAudio.kMechaSounds[2], state == EMovementState.Sail && !warping);
    		this.warpingAudio = this.FollowState(this.warpingAudio, PlayerAudio.kMechaSounds[3], warping);
    		this.vegeCollideColdTime = Mathf.Max(0f, this.vegeCollideColdTime - Time.deltaTime);
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void OnPreBuildErrorSound()
    	{
    		VFAudio.Create("ui-error", null, Vector3.zero, true, 5);
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void OnPreBuildSound()
    	{
    		VFAudio.Create("build-pre", this.player.transform, Vector3.zero, true, 5);
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void OnBuildSound(Vector3 _pos)
    	{
    		VFAudio.Create("build-start", null, _pos, true, 5);
    	}

    	// The sounds of the mecha's states: drift, fly, sail, warp.
    	public static readonly string[] kMechaSounds = new string[] { "mecha-drift", "mecha-fly", "mecha-sail", "mecha-warp" };

    	// A sound of a state of the mecha: played while the state lasts (again when it has ended), stopped when it
    	// ends; the sound playing now (null: none).
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	private VFAudio FollowState(VFAudio audio, string name, bool on)
    	{
    		bool ours = audio != null && audio.isPlaying && audio.trans == this.player.transform;
    		if (on)
    		{
    			return ours ? audio : VFAudio.Create(name, this.player.transform, Vector3.zero, false)._Volume(1f, 0.2f)._Pitch(1f, 1f, 0f);
    		}
    		if (ours)
    		{
    			audio.Stop();
    		}
    		return null;
    	}
    }

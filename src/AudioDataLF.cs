using UnityEngine;

// One sound of the space sector: the object it belongs to (its id, kind, astro and place in the universe) and
// the source that plays it while it is heard.
public struct AudioDataLF
{
	public int id;

	public int objId;

	public int objType;

	public int astroId;

	public VectorLF3 upos;

	public AudioSource ausrc;

	public long playCustomId;

	// Where the listener hears it, whether it moves with its astro in space, whether the listener eases to it.
	public Vector3 localPosition;

	public bool isMoveInSpace;

	public bool isListenerLerp;

	public bool isPlaying => this.ausrc != null && this.ausrc.isPlaying;

	// Each frame (2D audio): a sound whose object is gone (NotifyObjectRemove marks it) stops.
	public void Update(float dt)
	{
		if (this.playCustomId < 0L && this.ausrc != null)
		{
			this.ausrc.Stop();
		}
	}

	// Each frame (3D audio): as Update; the source keeps the sound's place.
	public void Update_SourcePositionPriority(float dt)
	{
		this.Update(dt);
	}

	// After the frame (2D audio): the source plays flat.
	public void Update2D(float dt)
	{
		if (this.ausrc != null)
		{
			this.ausrc.spatialBlend = 0f;
		}
	}

	// After the frame (3D audio), for a playing sound: the source plays in space.
	public void Update3D(float dt)
	{
		this.ausrc.spatialBlend = 1f;
	}

	// A game tick of a sound near the listener: a sound whose object is gone stops.
	public void SimulateSpatialization(double interval)
	{
		this.Update((float)interval);
	}

	// The sound no longer holds its source: the source is let go.
	public void Release()
	{
		this.ausrc = null;
	}

	// A sound the listener eases to is mixed before the others.
	public void UpdateMixerPriority()
	{
		if (this.ausrc != null)
		{
			this.ausrc.priority = this.isListenerLerp ? 0 : 128;
		}
	}
}

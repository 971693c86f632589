/*
 * Wraps an AudioSource in a pooled component. Create and CreateSkill pick a static pool entry by
 * frame count and append a new GameObject when that entry is occupied, and Stop or ResetAudio free
 * it again. Play sets the fade start and target from volumeMultiplier and applies the pitch, blend
 * and loop overrides. Update eases the fade, restarts or re-picks a clip when playback ends, and
 * stops one-shots past their length, while coldTimes lets Create refuse ids still cooling down.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;

public class VFAudio : MonoBehaviour
{
    /// <summary>
    /// Shared by every creator here; it must not be empty, since the frame count is taken modulo
    /// its size.
    /// </summary>
    public static List<VFAudio> pool;
    public static float audioVolume;
    public static float soundVolume;
    public static float combatVolume;
    public static float ambientVolume;
    public static float musicVolume;
    public static bool backgroundMute;
    public AudioSource audioSource;

    // The background music channels.
    public static AudioSource[] bgmChannels = new AudioSource[0];

    public class VFAudioManager
    {
        public static VFAudioManager instance = new VFAudioManager();

        public SourceManager AudioSourceManager = new SourceManager();

        public class SourceManager
        {
            public ChannelSource BGMAudioSource = new ChannelSource();
        }

        public class ChannelSource
        {
            /// <summary>
            /// The first playing BGM channel, else the first non-null one, else null.
            /// </summary>
            public AudioSource source
            {
                get
                {
                    AudioSource first = null;
                    foreach (AudioSource channel in VFAudio.bgmChannels)
                    {
                        if (channel == null)
                        {
                            continue;
                        }
                        if (channel.isPlaying)
                        {
                            return channel;
                        }
                        if (first == null)
                        {
                            first = channel;
                        }
                    }
                    return first;
                }
            }
        }
    }

    // Plays the channel again from its start (the stand-in audio has no fade, decay is not used).
    public static void RestartWithDecay(AudioSource channel, float decay)
    {
        if (channel == null)
        {
            return;
        }
        channel.Stop();
        channel.time = 0f;
        channel.Play();
    }
    public AudioProto proto;
    public Transform trans;
    public Vector3 pos;
    public bool isTransNull;
    public bool isPlaying;
    public bool occupied;
    public int playClipId;
    public long playCustomId;
    public int prefabId;
    /// <summary>
    /// Cooldown end times per bucket of hashed ids; see QueryColdAndPut.
    /// </summary>
    public static long[] coldTimes;
    public float lengthOverride;
    public float volumeMultiplier;
    public float pitchOverride;
    public float spatialBlendOverride;
    /// <summary>
    /// −1 stops when the source ends, 0 plays once up to its length, and a positive value loops.
    /// </summary>
    public int loopOverride;
    public float fadeInDuration;
    public float fadeOutDuration;
    /// <summary>
    /// volumeFade scales volumeMultiplier into the source volume and eases toward fadeTarget in
    /// Update.
    /// </summary>
    public float volumeFade;
    public float fadeTarget;

    public static float finalSoundVolume {
        get {
            return UIRoot.instance.uiGame.optionWindow.soundVolume * AudioSetting.globalMultiplier;
        }
    }
    public static float finalCombatVolume {
        get {
            return UIRoot.instance.uiGame.optionWindow.combatVolume * AudioSetting.globalMultiplier;
        }
    }
    public static float finalAmbientVolume {
        get {
            return UIRoot.instance.uiGame.optionWindow.ambientVolume * AudioSetting.globalMultiplier;
        }
    }
    public static float finalMusicVolume {
        get {
            return UIRoot.instance.uiGame.optionWindow.musicVolume * AudioSetting.globalMultiplier;
        }
    }

    /// <summary>
    /// Returns the first entry with this custom id. Stop and Create's default both leave −1, so
    /// searching for −1 finds any stopped entry.
    /// </summary>
    public static VFAudio GetVFAudio(long customId) {
        for (int i = 0; i < VFAudio.pool.Count; i++)
        {
            if (VFAudio.pool[i].playCustomId == customId)
            {
                return VFAudio.pool[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The name hash from Animator.StringToHash is both the cooldown key and the clip key. With
    /// cdTime &gt; 0 a call inside the cooldown returns null, and without a transform the sound is
    /// 2D.
    /// </summary>
    public static VFAudio Create(string _name, Transform _transform, Vector3 _position, bool play = false, int cdTime = 0, int clipId = -1, long customId = -1L)
    {
        int num = Animator.StringToHash(_name);
        if (cdTime > 0 && VFAudio.QueryColdAndPut(num, cdTime))
        {
            return null;
        }
        VFAudio vfaudio = VFAudio.pool[Time.frameCount % VFAudio.pool.Count];
        while (vfaudio.occupied)
        {
            VFAudio.pool.Add(new GameObject("VFAudio", typeof(AudioSource)).AddComponent<VFAudio>());
            vfaudio = VFAudio.pool[VFAudio.pool.Count - 1];
            vfaudio.audioSource = vfaudio.GetComponent<AudioSource>();
            vfaudio.transform.SetParent(GameScene.scene ? GameScene.scene.transform : null, false);
        }
        vfaudio.audioSource.clip = AudioUtils.GetAudioClip(num);
        vfaudio.audioSource.outputAudioMixerGroup = AudioSetting.instance.defaultMixerGroup;
        if (_transform)
        {
            vfaudio.isTransNull = (_transform == null);
            vfaudio.trans = _transform;
        }
        else
        {
            vfaudio.audioSource.spatialBlend = 0f;
        }
        vfaudio.pos = _position;
        if (play)
        {
            vfaudio.Play();
        }
        vfaudio.occupied = true;
        if (clipId >= 0)
        {
            vfaudio.playClipId = clipId;
        }
        vfaudio.playCustomId = customId;
        return vfaudio;
    }
    /// <summary>
    /// Like the name overload but keyed by id. Without a transform the blend follows enable3DAudio.
    /// </summary>
    public static VFAudio Create(int _id, Transform _transform, Vector3 _position, bool play = false, int cdTime = 0, int clipId = -1, long customId = -1L)
    {
        int num = _id;
        if (cdTime > 0 && VFAudio.QueryColdAndPut(num, cdTime))
        {
            return null;
        }
        VFAudio vfaudio = VFAudio.pool[Time.frameCount % VFAudio.pool.Count];
        while (vfaudio.occupied)
        {
            VFAudio.pool.Add(new GameObject("VFAudio", typeof(AudioSource)).AddComponent<VFAudio>());
            vfaudio = VFAudio.pool[VFAudio.pool.Count - 1];
            vfaudio.audioSource = vfaudio.GetComponent<AudioSource>();
            vfaudio.transform.SetParent(GameScene.scene ? GameScene.scene.transform : null, false);
        }
        vfaudio.audioSource.clip = AudioUtils.GetAudioClip(num);
        vfaudio.audioSource.outputAudioMixerGroup = AudioSetting.instance.defaultMixerGroup;
        if (_transform)
        {
            vfaudio.isTransNull = (_transform == null);
            vfaudio.trans = _transform;
        }
        else
        {
            vfaudio.audioSource.spatialBlend = Configs.builtin.commonAudioSchema.enable3DAudio ? (1f) : (0f);
        }
        // The first use of an id records a default location of origin, identity and unit scale;
        // later uses apply the stored location to this instance's transform.
        ref var loc = ref GameResources.Instance._2DAudioLocs[_id];
        if (loc.Inited)
        {
            vfaudio.transform.localPosition = loc.position;
            vfaudio.transform.rotation = loc.rotation;
            vfaudio.transform.localScale = loc.scale;
        }
        else
        {
            GameResources.Instance._2DAudioLocs[_id] = new AudioLoc(true, Vector3.zero, Quaternion.identity, Vector3.one);
        }
        vfaudio.pos = _position;
        if (play)
        {
            vfaudio.Play();
        }
        vfaudio.occupied = true;
        if (clipId >= 0)
        {
            vfaudio.playClipId = clipId;
        }
        vfaudio.playCustomId = customId;
        return vfaudio;
    }

    // The audio of the pool by its id (its place in the pool, counted from 1).
    public int id
    {
        get { return VFAudio.pool.IndexOf(this) + 1; }
    }

    /// <summary>
    /// Inverse of id: poolId 1 is the first entry.
    /// </summary>
    public static VFAudio Create(int poolId)
    {
        return VFAudio.pool[poolId - 1];
    }

    // An audio at an entity of the local factory; a one-shot plays once and ends.
    public static VFAudio Create(int _id, Transform _transform, int entityId, bool playOneShot)
    {
        VFAudio vfaudio = VFAudio.Create(_id, _transform, SFXUtil.GetEntitySfxPos(entityId));
        vfaudio.audioSource.loop = !playOneShot;
        return vfaudio;
    }

    // The audio is fading out: its volume heads for nothing.
    public bool isFadeout
    {
        get { return this.fadeTarget <= 0f && this.volumeFade > 0f; }
    }

    public Vector3 position
    {
        get { return this.pos; }
        set { this.pos = value; }
    }

    public Vector3 direction;

    /// <summary>
    /// Returns null when no clip exists at the resource path built from the id; the clip used comes
    /// from AudioUtils by the loaded clip's name. The instance is attached to global object 0 and
    /// not played.
    /// </summary>
    public static VFAudio CreateSkill(int _id, Vector3 _position)
    {
        int hashCode = _id;
        string str = hashCode.ToString();
        AudioClip audioClip = Resources.Load<AudioClip>("audio/capture/" + str);
        if (null == audioClip)
        {
            return null;
        }
        VFAudio vfaudio = VFAudio.pool[Time.frameCount % VFAudio.pool.Count];
        while (vfaudio.occupied)
        {
            VFAudio.pool.Add(new GameObject("VFAudio", typeof(AudioSource)).AddComponent<VFAudio>());
            vfaudio = VFAudio.pool[VFAudio.pool.Count - 1];
            vfaudio.audioSource = vfaudio.GetComponent<AudioSource>();
            vfaudio.transform.SetParent(GameScene.scene ? GameScene.scene.transform : null, false);
        }
        vfaudio.audioSource.clip = AudioUtils.GetAudioClip(audioClip.name);
        vfaudio.audioSource.outputAudioMixerGroup = AudioSetting.instance.defaultMixerGroup;
        vfaudio.trans = GlobalObject.Get(0).transform;
        vfaudio.pos = _position;
        vfaudio.playClipId = _id;
        vfaudio.occupied = true;
        return vfaudio;
    }

    /// <summary>
    /// With a fade-in the volume starts at 0 and Update raises it; without one it starts at full.
    /// </summary>
    public void Play()
    {
        this.fadeTarget = this.volumeMultiplier;
        if (this.fadeInDuration > 0)
        {
            this.volumeFade = 0;
        }
        else
        {
            this.volumeFade = this.fadeTarget;
        }
        this.audioSource.volume = this.volumeMultiplier * this.volumeFade;
        this.audioSource.pitch = this.pitchOverride;
        // An override of exactly 0.365 leaves the source's current blend unchanged.
        if (this.spatialBlendOverride != 0.365f)
        {
            this.audioSource.spatialBlend = this.spatialBlendOverride;
        }
        this.isPlaying = true;
        if (this.loopOverride > 0)
        {
            this.audioSource.loop = true;
        }
        else
        {
            this.audioSource.loop = false;
        }
        this.audioSource.Play();
    }
    /// <summary>
    /// Starts after _time seconds and never loops, and unlike Play() it always applies the blend
    /// override.
    /// </summary>
    public void Play(float _time)
    {
        if (this.fadeInDuration > 0)
        {
            this.volumeFade = 0;
            this.fadeTarget = this.volumeMultiplier;
        }
        else
        {
            this.volumeFade = this.volumeMultiplier;
            this.fadeTarget = this.volumeMultiplier;
        }
        this.audioSource.volume = this.volumeMultiplier * this.volumeFade;
        this.audioSource.pitch = this.pitchOverride;
        this.audioSource.spatialBlend = this.spatialBlendOverride;
        this.audioSource.loop = false;
        this.isPlaying = true;
        this.audioSource.PlayDelayed(_time);
    }

    /// <summary>
    /// Clears fades and the custom id and frees the entry, so the pool can hand it out again at
    /// once; a 3D source gets the default mixer group back.
    /// </summary>
    public void Stop()
    {
        this.audioSource.Stop();
        if (this.fadeInDuration > 0)
        {
            this.volumeFade = 0;
        }
        else
        {
            this.volumeFade = 0;
        }
        this.fadeInDuration = 0;
        this.fadeOutDuration = 0;
        if (this.audioSource.spatialBlend != 0f)
        {
            this.audioSource.outputAudioMixerGroup = AudioSetting.instance.defaultMixerGroup;
        }
        this.playCustomId = -1L;
        this.isPlaying = false;
        this.occupied = false;
    }

    /// <summary>
    /// Like Stop but keeps the fade settings and playCustomId.
    /// </summary>
    public void ResetAudio()
    {
        this.audioSource.Stop();
        if (this.audioSource.spatialBlend != 0f)
        {
            this.audioSource.outputAudioMixerGroup = AudioSetting.instance.defaultMixerGroup;
        }
        this.occupied = false;
        this.isPlaying = false;
    }

    /// <summary>
    /// Buckets the low 24 bits of pid modulo the table size, so ids sharing a bucket share a
    /// cooldown. Returns false and stamps now + cdTime when the bucket has expired, and true while
    /// it is still cooling; with 1024 buckets, pid 5000 uses bucket 904.
    /// </summary>
    public static bool QueryColdAndPut(int pid, int cdTime)
    {
        int num = (pid & 16777215) % VFAudio.coldTimes.Length;
        if (VFAudio.coldTimes[num] < GameMain.gameTime)
        {
            VFAudio.coldTimes[num] = GameMain.gameTime + (long)cdTime;
            return false;
        }
        return true;
    }

    /// <summary>
    /// Eases the fade through Maths.Lerpable over fadeInDuration and applies it to the source
    /// volume before the playback checks.
    /// </summary>
    public void Update()
    {
        this.volumeFade = Maths.Lerpable(this.volumeFade, this.fadeTarget, this.fadeInDuration, Time.deltaTime);
        this.audioSource.volume = this.volumeMultiplier * this.volumeFade;
        if (this.isPlaying)
        {
            if (!this.audioSource.isPlaying)
            {
                // A finished source stops the entry at −1; otherwise a clip is re-picked and
                // restarted.
                if (this.loopOverride == -1)
                {
                    this.Stop();
                    return;
                }
                this.RandomClip();
                this.audioSource.Play();
            }
            if (this.loopOverride >= 0)
            {
                float length = this.audioSource.clip.length;
                if (this.lengthOverride > 0f)
                {
                    length = this.lengthOverride;
                }
                float num = this.audioSource.time;
                if (this.audioSource.pitch > 0f)
                {
                    // Looks one frame ahead: time 1.98 with deltaTime 0.02 and pitch 1 reaches a
                    // length of 2 now, so a looping sound restarts from proto.clip0 with default
                    // overrides and a one-shot stops.
                    num += Time.deltaTime * this.audioSource.pitch;
                }
                if (num >= length)
                {
                    if (this.loopOverride > 0)
                    {
                        this.RandomClip();
                        this.lengthOverride = -1f;
                        this.loopOverride = 1;
                        this.pitchOverride = 1f;
                        this.fadeTarget = 1f;
                        this.fadeInDuration = 0f;
                        this.fadeOutDuration = 0f;
                        this.audioSource.clip = this.proto.clip0;
                        this.Play();
                    }
                    else
                    {
                        this.Stop();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only for protos with more than one clip: names starting with turret or station get an index
    /// from AudioUtils.ChooseAntiOverlap keyed by the name hash, and the rest pick uniformly.
    /// </summary>
    public void RandomClip()
    {
        int num = 0;
        if (this.proto != null && this.proto.clipCount > 1)
        {
            if (this.audioSource.clip.name.StartsWith("turret"))
            {
                int id = Animator.StringToHash(this.audioSource.clip.name);
                num = (int)AudioUtils.ChooseAntiOverlap(id);
            }
            else if (this.audioSource.clip.name.StartsWith("station"))
            {
                int id2 = Animator.StringToHash(this.audioSource.clip.name);
                num = (int)AudioUtils.ChooseAntiOverlap(id2);
            }
            else
            {
                // Random.value can be exactly 1, which would index one past the end, so that case
                // maps to 0; with 3 clips, 0.7 picks index 2.
                num = (int)(UnityEngine.Random.value * (float)this.proto.clipCount);
                if (num >= this.proto.clipCount)
                {
                    num = 0;
                }
            }
            this.audioSource.clip = this.proto.clips[num];
        }
    }

    // The sound's volume, faded in over the given seconds (the chain of a sound made with Create).
    public VFAudio _Volume(float volume, float fadeIn)
    {
        this.volumeMultiplier = volume;
        this.fadeInDuration = fadeIn;
        return this;
    }

    // The sound's pitch, raised from the base pitch toward base × maxScale as t goes from 0 to 1; the chain's
    // last call: the sound plays.
    public VFAudio _Pitch(float pitch, float maxScale, float t)
    {
        // With pitch 1, maxScale 2 and t 0.5 the result is 1.5; t outside 0..1 is clamped.
        this.pitchOverride = pitch * Mathf.Lerp(1f, maxScale, Mathf.Clamp01(t));
        this.Play();
        return this;
    }
}

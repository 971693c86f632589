/*
 * Plays skill sound effects, each one a holder in a data pool paired by index with a pooled
 * VFAudio in insts. The Add methods and PlayPlanetParticleSFX take the pool's next id, claim an
 * instance, fill the holder and start playback. LateUpdate then places each live instance, sets
 * its volume from distance and releases holders whose life has run out, while RemoveAudio and
 * ReleaseAllAudioInsts end sounds directly. Init must run first, since it sizes the pools and
 * counters that SyncInstArray fills from the mixer limits.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkillAudioLogic
{
    /// <summary>
    /// An entry with id &gt; 0 is live. LateUpdate pairs holder index i with insts[i], and the Add
    /// methods store the instance at insts[id], so a holder's id and index are expected to match.
    /// </summary>
    public DataPool<SkillSFXHolder> holders;
    /// <summary>
    /// Sized 32 in Init; holds the VFAudio claimed for each holder and is null once released.
    /// </summary>
    public VFAudio[] insts;
    public GameData gameData;
    public SpaceSector sector;
    public SkillSystem skillSystem;
    /// <summary>
    /// When set, LateUpdate skips all placement and volume work.
    /// </summary>
    public bool muteAll;
    /// <summary>
    /// One counter and one limit per skill mix type; SyncInstArray resets and fills them.
    /// </summary>
    public int[] audioCount;
    public IntRange[] mixLimit;
    public int[] limitedProtos;
    public int[] kickChannel1;
    public int[] kickChannel2;
    public int[] kickChannel3;
    public int _rand_seed = 0;

    /// <summary>
    /// gameData may be null; sector and skillSystem then stay null, and LateUpdate falls back to
    /// GameMain.data's sector.
    /// </summary>
    public void Init(GameData _gameData)
    {
        this.gameData = _gameData;
        if (this.gameData != null)
        {
            this.sector = this.gameData.spaceSector;
            this.skillSystem = this.gameData.spaceSector.skillSystem;
        }
        this.holders = new DataPool<SkillSFXHolder>();
        this.holders.Init(32);
        this.insts = new VFAudio[32];
        this.audioCount = new int[GameConfig.skillSFXMixLimit.NumOfTypes];
        this.mixLimit = new IntRange[this.audioCount.Length];
        this.limitedProtos = new int[Configs.builtin.mixerMaxAudios.Keys.Length];
        this.kickChannel1 = new int[32];
        this.kickChannel2 = new int[32];
        this.kickChannel3 = new int[32];
        this.SyncInstArray();
    }

    /// <summary>
    /// Only drops references and does not stop instances, which is why SectorAudio.Free calls
    /// ReleaseAllAudioInsts first.
    /// </summary>
    public void Free()
    {
        this.gameData = null;
        this.sector = null;
        this.skillSystem = null;
        this.holders = null;
        this.insts = null;
        this.mixLimit = null;
        this.limitedProtos = null;
    }

    /// <summary>
    /// Registers the prefab of every mixer proto, claims an instance for each live holder that has
    /// a proto but no instance, and rebuilds the per-type limits.
    /// </summary>
    public void SyncInstArray()
    {
        GameResources.Instance.AddAudioPrefab(Array.ConvertAll(Configs.builtin.mixerMaxAudios.Keys, (x) => { return x.proto; }));
        for (int i = 0; i < this.holders.cursor; i++)
        {
            if (this.insts[i] == null && this.holders.dataPool[i].id > 0 && this.holders.dataPool[i].protoId > 0)
            {
                this.CreateAudioInst(this.holders.dataPool[i].id);
            }
        }
        // Only the first num mixer entries, as Typed counts them for the skill mix types, get a
        // limit.
        int num = 0;
        num = Configs.builtin.mixerMaxAudios.Typed(GameConfig.skillSFXMixLimit);
        for (int i = 0; i < num; i++)
        {
            int proto = Configs.builtin.mixerMaxAudios.Keys[i].proto;
            var limit = Configs.builtin.mixerMaxAudios.Values[i];
            this.audioCount[i] = 0;
            this.limitedProtos[i] = proto;
            IntRange value = limit;
            // Live holders are spread evenly over the types with integer division: 10 holders over
            // 4 types adds 2 to every limit.
            value.limit += this.holders.count / GameConfig.skillSFXMixLimit.NumOfTypes;
            this.mixLimit[i] = value;
        }
    }

    /// <summary>
    /// Places every live instance relative to the listener, applies timeouts and sets volume,
    /// priority and prefab from distance.
    /// </summary>
    public void LateUpdate()
    {
        var gameData = GameMain.data;
        // Prefers the sector from Init, else the current game's sector; nothing is updated when
        // there is none, when skill SFX are disabled or when muteAll is set.
        var sector = this.sector ?? gameData?.spaceSector;
        if (Configs.builtin.commonAudioSchema.enableSkillSFX && !this.muteAll && sector != null)
        {
            VectorLF3 upos = sector.relativePos;
            Quaternion urot = sector.relativeRot;
            Transform transform = GlobalObject.GetObject(VFListener.audioListener.gameObject)?.transform;
            Vector3 lpos = transform.position;
            for (int i = 0; i < this.holders.cursor; i++)
            {
                if (this.holders.dataPool[i].id > 0)
                {
                    VFAudio vfaudio = this.insts[i];
                    // Re-reads the sector and its relative offset and rotation when the instance's
                    // transform is under another astro. No AstroData ancestor counts as −1, and a
                    // sector without a model counts as 0.
                    if ((sector?.model?.astroId ?? 0) != (vfaudio.trans?.gameObject?.GetComponentInParent<AstroData>()?.astroId ?? -1))
                    {
                        sector = this.sector ?? gameData.spaceSector;
                        upos = sector.relativePos;
                        urot = sector.relativeRot;
                    }
                    ref var holder = ref this.holders.dataPool[i];
                    // Default placement before the binding switch: the bound target's position, or
                    // the listener position plus holder.pos for an unbound sound.
                    if (holder.bind.type != ETargetType.None)
                    {
                        vfaudio.pos = holder.bind.position.vec;
                    }
                    else
                    {
                        vfaudio.pos = VFListener.audioListener.transform.position + holder.pos;
                    }
                    // time adds up frame time; a positive life releases the sound once time
                    // reaches it, and continue keeps the rest of the loop off the freed slot. A
                    // life of 0 or less never times out.
                    holder.time += Time.deltaTime;
                    if (holder.life > 0f)
                    {
                        if (holder.time >= holder.life)
                        {
                            this.ReleaseAudioInst(i);
                            this.holders.Remove(holder.id);
                            continue;
                        }
                    }

                    switch ((ESkillSFXBinding)holder.tag)
                    {
                        case ESkillSFXBinding.Point:
                            {
                                if (holder.bind.type != ETargetType.None)
                                {
                                    // Planet, unit and prop bindings are taken relative to the
                                    // Init sector's astro, shifted by the listener position minus
                                    // the sector's relative position, then rotated by the inverse
                                    // of the sector's relative rotation.
                                    if (this.sector != null)
                                    {
                                        int astroId = this.sector.model.astroId;
                                        ref AstroPose ptr = ref this.skillSystem.astroPoses[astroId];
                                        VectorLF3 vectorLF = default(VectorLF3);
                                        // On the sector's own astro the bound position is made
                                        // relative to its uPos; on another astro it is made
                                        // relative to the difference between the two astros' uPos.
                                        if (holder.bind.type == ESkillTargetType.Planet)
                                        {
                                            int astroId2 = holder.bind.astroId;
                                            if (astroId2 == astroId)
                                            {
                                                vectorLF = vectorLF + ptr.uPos;
                                                vectorLF = holder.bind.uposValue - vectorLF;
                                                vfaudio.pos = vectorLF;
                                                vfaudio.pos = VFListener.audioListener.transform.position + vectorLF - upos;
                                            }
                                            else if (gameData != null)
                                            {
                                                ref AstroPose ptr2 = ref this.skillSystem.astroPoses[astroId2];
                                                vectorLF = ptr2.uPos - ptr.uPos;
                                                vectorLF = holder.bind.uposValue - vectorLF;
                                                vfaudio.pos = vectorLF;
                                                vfaudio.pos = VFListener.audioListener.transform.position + vectorLF - upos;
                                            }
                                        }
                                        else if (holder.bind.type == ESkillTargetType.Unit || holder.bind.type == ESkillTargetType.Prop)
                                        {
                                            // vectorLF is still zero when rotated, so the offset
                                            // comes out as the bound uposValue.
                                            AstroPose ptr3 = this.skillSystem.astroPoses[sector.model.astroId];
                                            vectorLF = ptr3.uRot * vectorLF;
                                            vectorLF = holder.bind.uposValue - vectorLF;
                                            vfaudio.pos = vectorLF;
                                            vfaudio.pos = VFListener.audioListener.transform.position + vectorLF - upos;
                                        }
                                        else
                                        {
                                            vectorLF = holder.bind.uposValue;
                                            vfaudio.pos = VFListener.audioListener.transform.position + vectorLF - upos;
                                        }
                                        // Volume follows the offset's length against the holder's
                                        // radii and falloff; doppler is switched off for these
                                        // sounds.
                                        vfaudio.volumeMultiplier = PlanetAudio.GetVolume(vectorLF.magnitude, holder.radius0, holder.radius1, holder.falloff);
                                        Quaternion q = Quaternion.Inverse(urot);
                                        vfaudio.pos = q * vfaudio.pos;
                                        vfaudio.audioSource.dopplerLevel = 0f;
                                    }
                                    else if (holder.bind.type == ESkillTargetType.Vein)
                                    {
                                        // Reached only when the Init sector is null. The sound
                                        // moves past the vein, away from the main player, by 0.4 ×
                                        // the vein amount, at 0.35 volume.
                                        VeinData veinData = gameData.factory.veinPool[holder.bind.id];
                                        vfaudio.pos = holder.bind.position.vec + 0.4f * (float)veinData.amount * Vector3.Normalize(holder.bind.position.vec - gameData.mainPlayer.transform.position);
                                        vfaudio.volumeMultiplier = 0.35f;
                                        vfaudio.audioSource.dopplerLevel = 0f;
                                    }
                                }
                                else
                                {
                                    vfaudio.volumeMultiplier = 0.35f;
                                    vfaudio.audioSource.dopplerLevel = 0f;
                                }
                                // For player model audio protos the instance's transform itself is
                                // moved to the computed position.
                                if (Configs.builtin.playerModelAudios.Values.Contains(holder.protoId) && vfaudio.trans)
                                {
                                    vfaudio.trans.position = vfaudio.pos;
                                }
                                break;
                            }
                        // Origin sounds sit on the listener at half volume.
                        case ESkillSFXBinding.Origin:
                            vfaudio.pos = lpos;
                            vfaudio.volumeMultiplier = 0.5f;
                            break;
                        // Ground sounds keep the direction from the listener but lengthen the
                        // distance by (radius0 − 0.2) × multiplier: 10 away with radius0 2.2 and
                        // multiplier 1 ends 12 away.
                        case ESkillSFXBinding.Ground:
                            {
                                Vector3 position = vfaudio.trans.position;
                                vfaudio.pos = lpos + (Vector3.Magnitude(position - lpos) + (holder.radius0 - 0.2f) * holder.multiplier) * Vector3.Normalize(position - lpos);
                                vfaudio.volumeMultiplier = 0.5f;
                                break;
                            }
                    }
                    // The final distance to the listener sets the holder's volume and priority,
                    // and prefabId follows the holder's proto every frame.
                    float num = Vector3.Distance(vfaudio.pos, lpos);
                    this.holders.dataPool[i].SetVolumeByDist(num);
                    this.holders.dataPool[i].priority = num;
                    vfaudio.prefabId = this.holders.dataPool[i].protoId;
                }
            }
        }
    }

    /// <summary>
    /// The factor (timei − threshold) × 0.001 is clamped to 0..1, so the fade is complete 1000
    /// units of GameMain.timei after the threshold; channel 1 fades to silence.
    /// </summary>
    public void KickChannel1(ref float volume)
    {
        volume = Mathf.Lerp(volume, 0f, Mathf.Clamp01((float)(GameMain.timei - GameConfig.channelMultiIgnoreTime) * 0.001f));
    }

    /// <summary>
    /// Fades toward half the current volume from the fade threshold: 0.8 at 500 past gives
    /// Lerp(0.8, 0.4, 0.5) = 0.6.
    /// </summary>
    public void KickChannel2(ref float volume)
    {
        volume = Mathf.Lerp(volume, 0.5f * volume, Mathf.Clamp01((float)(GameMain.timei - GameConfig.channelMultiFadeTime) * 0.001f));
    }

    /// <summary>
    /// Same halving as channel 2 but timed from the ignore threshold used by channel 1.
    /// </summary>
    public void KickChannel3(ref float volume)
    {
        volume = Mathf.Lerp(volume, 0.5f * volume, Mathf.Clamp01((float)(GameMain.timei - GameConfig.channelMultiIgnoreTime) * 0.001f));
    }

    /// <summary>
    /// Loops unless the proto is listed as a fleeting effect, and binds the holder to the built-in
    /// target for astroId with Point placement.
    /// </summary>
    public ref SkillSFXHolder AddPlanetAudio(int protoId, float life, int astroId, Vector3 lpos, int kickChannel = 0)
    {
        var id = this.holders.Top();
        VFAudio vfaudio = this.CreateAudioInst(id);
        // Attaches to the global object keyed from this astro's planet audio id, falling back to
        // the key from kickChannel when that object is absent.
        vfaudio.trans = (GlobalObject.Get((int)(unchecked((long)float.MaxValue) + this.skillSystem.planetAudio[astroId].id)) ?? GlobalObject.Get((int)(unchecked((long)float.MaxValue) + (long)kickChannel))).transform;
        vfaudio.pos = vfaudio.trans.position;
        ref var holder = ref this.holders.dataPool[id];
        holder.protoId = protoId;
        holder.life = life;
        holder.bind = SkillTarget.builtin[astroId];
        holder.pos = lpos;
        holder.tag = (int)ESkillSFXBinding.Point;
        vfaudio.loopOverride = 1;
        vfaudio.spatialBlendOverride = 1f;
        if (Configs.builtin.effectFleetingAudios.Includes(protoId))
        {
            vfaudio.loopOverride = 0;
        }
        vfaudio.Play();
        return ref this.holders.dataPool[id];
    }

    /// <summary>
    /// Unlike the planet and space variants, it binds to built-in target −1.
    /// </summary>
    public ref SkillSFXHolder AddPlayerAudio(int protoId, float life, Vector3 lpos, int kickChannel = 0)
    {
        var id = this.holders.Top();
        VFAudio vfaudio = this.CreateAudioInst(id);
        vfaudio.trans = (GlobalObject.Get((int)(unchecked((long)float.MaxValue) + (long)kickChannel)) ?? GlobalObject.Get(0)).transform;
        vfaudio.pos = vfaudio.trans.position;
        ref var holder = ref this.holders.dataPool[id];
        if (life > 0f)
        {
            vfaudio.fadeOutDuration = life;
            vfaudio.lengthOverride = life;
        }
        holder.protoId = protoId;
        holder.life = life;
        holder.bind = SkillTarget.builtin[-1];
        holder.pos = lpos;
        holder.tag = (int)ESkillSFXBinding.Point;
        // A positive life also sets the fade-out and length override, giving a one-shot of that
        // length; a negative life, or a negative length override left on the instance, makes it
        // loop.
        vfaudio.loopOverride = ((life < 0f || vfaudio.lengthOverride < 0f) ? (1) : (0));
        vfaudio.spatialBlendOverride = 1f;
        if (Configs.builtin.effectFleetingAudios.Includes(protoId))
        {
            vfaudio.loopOverride = 0;
        }
        vfaudio.Play();
        return ref this.holders.dataPool[id];
    }

    /// <summary>
    /// Uses the sector field, so a sector must have been set in Init; the starting volume comes
    /// from the distance between the attached transform and the listener.
    /// </summary>
    public ref SkillSFXHolder AddSpaceAudio(int protoId, float life, VectorLF3 upos, int kickChannel = 0)
    {
        var id = this.holders.Top();
        VFAudio vfaudio = this.CreateAudioInst(id);
        vfaudio.trans = (GlobalObject.Get(0) ?? GlobalObject.Get((int)(unchecked((long)float.MaxValue) + (long)kickChannel))).transform;
        vfaudio.pos = vfaudio.trans.position;
        ref var holder = ref this.holders.dataPool[id];
        holder.protoId = protoId;
        holder.life = life;
        // Binds to the sector's own astro.
        holder.bind = SkillTarget.builtin[sector.model.astroId];
        holder.pos = upos;
        holder.SetVolumeByDist(Vector3.Distance(vfaudio.pos, VFListener.audioListener.transform.position));
        holder.tag = (int)ESkillSFXBinding.Point;
        vfaudio.loopOverride = 1;
        vfaudio.spatialBlendOverride = 1f;
        if (Configs.builtin.effectFleetingAudios.Includes(protoId))
        {
            vfaudio.loopOverride = 0;
        }
        vfaudio.Play();
        return ref this.holders.dataPool[id];
    }

    /// <summary>
    /// id is both the holder's pool id and its insts index.
    /// </summary>
    public void RemoveAudio(int id)
    {
        this.holders.Remove(id);
        this.ReleaseAudioInst(id);
    }

    /// <summary>
    /// Finds the holder by linear search and only sets removeThreaded; the sound, insts and pool
    /// are not touched.
    /// </summary>
    public void RemoveAudioThreaded(int id)
    {
        int num = 0;
        while (num < this.holders.cursor && this.holders.dataPool[num].id != id)
        {
            num++;
        }
        if (num < this.holders.cursor && this.holders.dataPool[num].id == id)
        {
            this.holders.dataPool[num].removeThreaded = true;
        }
    }

    /// <summary>
    /// Starts at pool entry frameCount mod pool size. VFAudio.pool must not be empty, since its
    /// size is the divisor.
    /// </summary>
    public VFAudio CreateAudioInst(int id)
    {
        VFAudio vfaudio = VFAudio.pool[Time.frameCount % VFAudio.pool.Count];
        // A busy pick appends one new GameObject with an AudioSource, parented to the scene when
        // there is one, and uses it; the loop ends there because the new entry is free.
        while (vfaudio.occupied)
        {
            VFAudio.pool.Add(new GameObject("VFAudio", typeof(AudioSource)).AddComponent<VFAudio>());
            vfaudio = VFAudio.pool[VFAudio.pool.Count - 1];
            vfaudio.audioSource = vfaudio.GetComponent<AudioSource>();
            vfaudio.transform.SetParent(GameScene.scene ? GameScene.scene.transform : null, false);
        }
        vfaudio.occupied = true;
        this.insts[id] = vfaudio;
        vfaudio.playClipId = -1;
        return vfaudio;
    }

    /// <summary>
    /// Stop also clears occupied, which returns the instance to the shared pool.
    /// </summary>
    public void ReleaseAudioInst(int id)
    {
        if (this.insts[id] != null)
        {
            this.insts[id].Stop();
            this.insts[id].playClipId = -1;
            this.insts[id] = null;
        }
    }

    /// <summary>
    /// Empties the holder pool by zeroing count and cursor without resetting entries. It stops
    /// every claimed instance and then the AudioSource of every pooled VFAudio, including ones
    /// claimed elsewhere.
    /// </summary>
    public void ReleaseAllAudioInsts()
    {
        this.holders.count = 0;
        this.holders.cursor = 0;
        for (int i = 0; i < this.insts.Length; i++)
        {
            if (this.insts[i] != null)
            {
                this.insts[i].Stop();
                this.insts[i].playClipId = -1;
                this.insts[i] = null;
            }
        }
        foreach (VFAudio vfaudio in VFAudio.pool)
        {
            if (vfaudio.audioSource != null)
            {
                vfaudio.audioSource.Stop();
            }
        }
    }

    /// <summary>
    /// Follows the particle's transform and position and copies its life and tag, and the tag
    /// selects the LateUpdate placement mode. It loops when the particle has no maximum life, and
    /// the particle keeps an AudioRef to the holder.
    /// </summary>
    public void PlayPlanetParticleSFX(DataPoolRenderer<ParticleData> pr, ref ParticleData p)
    {
        var id = this.holders.Top();
        VFAudio vfaudio = this.CreateAudioInst(id);
        vfaudio.trans = p.trans;
        vfaudio.pos = p.pos;
        this.holders.dataPool[id].life = p.life;
        this.holders.dataPool[id].tag = p.tag;
        vfaudio.loopOverride = ((p.lifeMax <= 0) ? (1) : (0));
        vfaudio.spatialBlendOverride = 1f;
        vfaudio.Play();
        p.audio = new AudioRef<SkillSFXHolder>(this.holders, id);
    }
}

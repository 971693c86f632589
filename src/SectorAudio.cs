/*
 * Stores a sector's audio entries in chunk containers; Get, Set and Remove read an audio id as
 * chunk × 32768 + slot. It creates the space and skill audio logics in Init and frees them in
 * Free, so spaceSector must be set before Init. Adding, removing or moving an entry marks the set
 * dirty, and RefreshAudiosIfDirty then has the space logic re-read the chunk array, which
 * AddAudioData may have replaced by growing it. Update and LateUpdate walk every slot in use and
 * take the 2D or 3D path from the enable3DAudio setting.
 */
using UnityEngine;
using System;

public class SectorAudio
{
    private SpaceSector _spaceSector;
    public AudioContainerLF[] auChunks;
    /// <summary>
    /// Matches the literal 32768 used below for the chunk array size and for splitting audio ids.
    /// </summary>
    public const int kHashCount = 32768;
    public SpaceAudioLogic spaceAudioLogic;
    /// <summary>
    /// Set by every add, remove and move; cleared only by RefreshAudiosIfDirty.
    /// </summary>
    public bool isAudioObjectDirty;

    public SpaceSector spaceSector {
        get {
            return this._spaceSector;
        }
        set {
            this._spaceSector = value;
        }
    }

    public void Init()
    {
        // 32768 empty chunk slots, assigned before the space logic's Init reads them; chunks
        // themselves are made on demand in AddAudioData.
        this.auChunks = new AudioContainerLF[32768];
        this.spaceAudioLogic = new SpaceAudioLogic();
        this.spaceAudioLogic.Init(this._spaceSector);
        this.skillAudioLogic = new SkillAudioLogic();
        this.skillAudioLogic.Init(this._spaceSector.gameData);
    }

    /// <summary>
    /// Frees each chunk, then the logics, stopping the skill instances before the skill logic drops
    /// its references. Every step checks for null and clears its field, so a second call does
    /// nothing.
    /// </summary>
    public void Free()
    {
        if (this.auChunks != null)
        {
            AudioContainerLF[] auChunks = this.auChunks;
            for (int i = 0; i < auChunks.Length; i++)
            {
                if (auChunks[i] != null)
                {
                    auChunks[i].Free();
                }
            }
            this.auChunks = null;
        }
        if (this.spaceAudioLogic != null)
        {
            this.spaceAudioLogic.Free();
            this.spaceAudioLogic = null;
        }
        if (this.skillAudioLogic != null)
        {
            this.skillAudioLogic.ReleaseAllAudioInsts();
            this.skillAudioLogic.Free();
            this.skillAudioLogic = null;
        }
    }

    public void GameTick()
    {
        this.spaceAudioLogic.GameTick();
    }

    public void PostGameTick()
    {
    }

    /// <summary>
    /// Visits only slots below each chunk's cursor; 2D mode calls Update and 3D mode the
    /// source-position priority update, whether or not the slot is playing.
    /// </summary>
    public void Update()
    {
        float dt = Time.deltaTime;
        AudioContainerLF[] array = this.auChunks;
        if (!Configs.builtin.commonAudioSchema.enable3DAudio)
        {
            for (int i = 0; i < array.Length; i++)
            {
                AudioContainerLF audioContainerLF = array[i];
                if (audioContainerLF != null)
                {
                    AudioDataLF[] datapool = audioContainerLF._datapool;
                    for (int j = 0; j < audioContainerLF.cursor; j++)
                    {
                        datapool[j].Update(dt);
                    }
                }
            }
        }
        else
        {
            for (int k = 0; k < array.Length; k++)
            {
                AudioContainerLF audioContainerLF2 = array[k];
                if (audioContainerLF2 != null)
                {
                    AudioDataLF[] datapool2 = audioContainerLF2._datapool;
                    for (int l = 0; l < audioContainerLF2.cursor; l++)
                    {
                        datapool2[l].Update_SourcePositionPriority(dt);
                    }
                }
            }
        }
    }

    /// <summary>
    /// In 3D mode only playing slots are updated; 2D mode updates every slot below the cursor. The
    /// skill logic runs afterward on either path.
    /// </summary>
    public void LateUpdate()
    {
        float dt = Time.deltaTime;
        AudioContainerLF[] array = this.auChunks;
        if (!Configs.builtin.commonAudioSchema.enable3DAudio)
        {
            for (int i = 0; i < array.Length; i++)
            {
                AudioContainerLF audioContainerLF = array[i];
                if (audioContainerLF != null)
                {
                    AudioDataLF[] datapool = audioContainerLF._datapool;
                    for (int j = 0; j < audioContainerLF.cursor; j++)
                    {
                        datapool[j].Update2D(dt);
                    }
                }
            }
        }
        else
        {
            for (int k = 0; k < array.Length; k++)
            {
                AudioContainerLF audioContainerLF2 = array[k];
                if (audioContainerLF2 != null)
                {
                    AudioDataLF[] datapool2 = audioContainerLF2._datapool;
                    for (int l = 0; l < audioContainerLF2.cursor; l++)
                    {
                        if (datapool2[l].isPlaying)
                        {
                            datapool2[l].Update3D(dt);
                        }
                    }
                }
            }
        }
        this.skillAudioLogic.LateUpdate();
    }

    /// <summary>
    /// Grows the chunk array to the next multiple of 32768 above _astroId, creates the chunk with
    /// room for 32 if needed, and allocates the entry there. With a prefab, the entry is read,
    /// filled by the prefab through ref and stored back.
    /// </summary>
    public int AddAudioData(int _objId, EObjectType _objType, int _astroId, VectorLF3 _pos, PrefabDesc _pdesc)
    {
        if (this.auChunks.Length <= _astroId)
        {
            // Astro id 40000 gives (40000 / 32768 + 1) × 32768 = 65536 slots. Array.Resize makes a
            // new array, so the space logic must re-read it through RefreshAudiosIfDirty.
            Array.Resize<AudioContainerLF>(ref this.auChunks, (_astroId / 32768 + 1) * 32768);
        }
        AudioContainerLF x = this.auChunks[_astroId];
        if (x == null)
        {
            x = new AudioContainerLF();
            x.Init(32);
            this.auChunks[_astroId] = x;
        }
        int num = x.Alloc(_objId, _objType, _pos);
        this.SetAudioObjectDirty();
        if (_pdesc != null)
        {
            AudioDataLF au = this.GetAudioData(num);
            _pdesc.InitAudioData(ref au);
            this.SetAudioData(num, au);
        }
        return num;
    }

    /// <summary>
    /// Chunk is auId / 32768 and slot auId − chunk × 32768, so 65540 maps to chunk 2, slot 4. A
    /// chunk left empty is freed and its entry nulled, and the next add builds a new one.
    /// </summary>
    public void RemoveAudioData(int auId)
    {
        int num = auId / 32768;
        AudioContainerLF x = this.auChunks[num];
        x.Free(auId - num * 32768);
        this.SetAudioObjectDirty();
        if (x.Empty())
        {
            x.Free();
            this.auChunks[num] = null;
        }
    }

    /// <summary>
    /// Returns 0 when the old chunk is absent or its objId is not positive. Otherwise it adds a new
    /// entry at newPos under newAstroId, carrying over only objId and objType, then frees the old
    /// slot, drops an emptied chunk and returns the new id.
    /// </summary>
    public int AlterAudioAstroId(int oldAuId, int newAstroId, VectorLF3 newPos)
    {
        int num = oldAuId / 32768;
        AudioContainerLF x = this.auChunks[num];
        if (x == null)
        {
            return 0;
        }
        AudioDataLF audioData = this.GetAudioData(oldAuId);
        if (audioData.objId <= 0)
        {
            return 0;
        }
        VectorLF3 pos = newPos;
        int result = this.AddAudioData(audioData.objId, (EObjectType)audioData.objType, newAstroId, pos, null);
        x.Free(oldAuId - num * 32768);
        this.SetAudioObjectDirty();
        if (x.Empty())
        {
            x.Free();
            this.auChunks[num] = null;
        }
        return result;
    }

    /// <summary>
    /// For non-negative ids, auId % 32768 is the same slot that RemoveAudioData computes by
    /// subtraction.
    /// </summary>
    public AudioDataLF GetAudioData(int auId)
    {
        return this.auChunks[auId / 32768]._datapool[auId % 32768];
    }

    public void SetAudioData(int auId, AudioDataLF au)
    {
        this.auChunks[auId / 32768]._datapool[auId % 32768] = au;
    }

    /// <summary>
    /// Linear scan over all chunks and used slots; returns the first entry with this source, or
    /// false with a default value.
    /// </summary>
    public bool GetAudioData(AudioSource ausrc, out AudioDataLF au)
    {
        AudioContainerLF[] array = this.auChunks;
        int num = array.Length;
        for (int i = 0; i < num; i++)
        {
            AudioContainerLF audioContainerLF = array[i];
            if (audioContainerLF != null)
            {
                AudioDataLF[] datapool = audioContainerLF._datapool;
                for (int j = 0; j < audioContainerLF.cursor; j++)
                {
                    if (datapool[j].ausrc == ausrc)
                    {
                        au = datapool[j];
                        return true;
                    }
                }
            }
        }
        au = default(AudioDataLF);
        return false;
    }

    public void RefreshAudiosIfDirty()
    {
        if (this.isAudioObjectDirty)
        {
            this.spaceAudioLogic.RefreshAudiosOnArrayChange();
            this.isAudioObjectDirty = false;
        }
    }

    public void SetAudioObjectDirty()
    {
        this.isAudioObjectDirty = true;
    }

    /// <summary>
    /// Matching entries are not removed; each entry in every chunk with this type and id gets
    /// playCustomId −1.
    /// </summary>
    public void NotifyObjectRemove(EObjectType objType, int objId)
    {
        AudioContainerLF[] array = this.auChunks;
        int num = array.Length;
        for (int i = 0; i < num; i++)
        {
            AudioContainerLF audioContainerLF = array[i];
            if (audioContainerLF != null)
            {
                AudioDataLF[] datapool = audioContainerLF._datapool;
                for (int j = 0; j < audioContainerLF.cursor; j++)
                {
                    if ((int)datapool[j].objType == (int)objType && datapool[j].objId == objId)
                    {
                        datapool[j].playCustomId = -1L;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Multiplies with 32-bit wraparound, shifts the unsigned result right by 17 and keeps 15 bits,
    /// giving an index from 0 to 32767.
    /// </summary>
    public static int HashAuBlock(int astroId)
    {
        return (int)((uint)(astroId * -82024373) >> 17) & 32767;
    }

    // The sounds of the skills (their hits), made with the sector's audio and following their places each frame.
    public SkillAudioLogic skillAudioLogic;
}

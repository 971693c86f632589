/*
 * Runs a sector's space audio. It shares the sector audio's chunk array, re-read through
 * RefreshAudiosOnArrayChange once that array is replaced, and keeps audio objects keyed by astro
 * id plus a list of active astros. ActiveAudiosByRay and MarkActivePos fill the active list, and
 * GameTick simulates spatialisation for entries on active astros inside the sector's radius.
 * RefreshAudiosLive and DeleteDeadAudios maintain the objects, and Free returns their source
 * objects to PoolManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpaceAudioLogic
{
    private SpaceSector _sector;
    public AudioContainerLF[] auChunks;
    /// <summary>
    /// The first activeAuHashCount entries are active astro ids, each at most once.
    /// </summary>
    public int[] activeAuHashes;
    public int activeAuHashCount;
    public Dictionary<int, AudioObjectLF> audioObjs;
    /// <summary>
    /// Collects dead keys during enumeration so they are removed afterwards; removing from a
    /// Dictionary while enumerating it throws.
    /// </summary>
    public List<int> _delList;

    public SpaceSector sector {
        get {
            return this._sector;
        }
        set {
            this._sector = value;
        }
    }

    /// <summary>
    /// The sector's audio must already hold its chunk array, because the reference is copied here.
    /// </summary>
    public void Init(SpaceSector _sector)
    {
        this.sector = _sector;
        this.auChunks = this.sector.audio.auChunks;
        this.activeAuHashes = new int[32768];
        this.activeAuHashCount = 0;
        this.audioObjs = new Dictionary<int, AudioObjectLF>(128);
        this._delList = new List<int>(128);
    }

    public void Free()
    {
        this.sector = null;
        this.auChunks = null;
        if (this.audioObjs != null)
        {
            foreach (AudioObjectLF audioObjectLF in this.audioObjs.Values)
            {
                for (int i = 0; i < audioObjectLF.audioGroup.Count; i++)
                {
                    if (!(audioObjectLF.audioGroup[i].ausrc == null))
                    {
                        PoolManager.Release(audioObjectLF.audioGroup[i].ausrc.gameObject);
                    }
                }
            }
            this.audioObjs = null;
        }
    }

    public void RefreshAudiosOnArrayChange()
    {
        this.auChunks = this.sector.audio.auChunks;
    }

    /// <summary>
    /// Needs an entry keyed by the sector's astro id. Each object takes its astro's pos and rot,
    /// and sources of objType 2 on that astro are placed at rPos + rRot × (upos − uPosInt).
    /// </summary>
    public void RefreshAudiosLive()
    {
        Transform transform = this.audioObjs[this.sector.model.astroId].ausrc.transform;
        foreach (KeyValuePair<int, AudioObjectLF> keyValuePair in this.audioObjs)
        {
            int num = keyValuePair.Key;
            // A negative key is folded to its absolute value to index the astro poses.
            if (num <= 0)
            {
                num = -num;
            }
            ref AstroPose local = ref this.sector.skillSystem.astroPoses[num];
            AudioObjectLF value = keyValuePair.Value;
            value.rPos = local.pos;
            value.rRot = local.rot;
            for (int i = 0; i < value.audioGroup.Count; i++)
            {
                AudioDataLF audioDataLF = value.audioGroup[i];
                if (audioDataLF.astroId == num)
                {
                    if (audioDataLF.ausrc != null && (int)audioDataLF.objType == 2)
                    {
                        audioDataLF.ausrc.transform.localPosition = value.rPos + value.rRot * (audioDataLF.upos - local.uPosInt);
                    }
                    value.audioGroup[i] = audioDataLF;
                }
            }
        }
    }

    /// <summary>
    /// Releases every source of each dead object to PoolManager before removing its key, then
    /// clears the scratch list for the next call.
    /// </summary>
    public void DeleteDeadAudios()
    {
        foreach (KeyValuePair<int, AudioObjectLF> keyValuePair in this.audioObjs)
        {
            if (!keyValuePair.Value.alive)
            {
                this._delList.Add(keyValuePair.Key);
            }
        }
        for (int i = 0; i < this._delList.Count; i++)
        {
            AudioObjectLF x = this.audioObjs[this._delList[i]];
            for (int j = 0; j < x.audioGroup.Count; j++)
            {
                if (x.audioGroup[j].ausrc != null)
                {
                    PoolManager.Release(x.audioGroup[j].ausrc.gameObject);
                }
            }
            this.audioObjs.Remove(this._delList[i]);
        }
        this._delList.Clear();
    }

    /// <summary>
    /// The result is slot + chunk × 32768, the same split SectorAudio uses; 0 means no match.
    /// </summary>
    public int FindAudioId(AudioSource ausrc)
    {
        AudioContainerLF[] array = this.sector.audio.auChunks;
        int num = array.Length;
        int num2 = 0;
        while (num2 < num)
        {
            AudioContainerLF audioContainerLF = array[num2];
            if (audioContainerLF != null)
            {
                AudioDataLF[] datapool = audioContainerLF._datapool;
                int cursor = audioContainerLF.cursor;
                // Starts at slot 1, so slot 0 of a chunk is never returned.
                for (int i = 1; i < cursor; i++)
                {
                    if (datapool[i].ausrc == ausrc)
                    {
                        return i + num2 * 32768;
                    }
                }
            }
            num2++;
        }
        return 0;
    }

    /// <summary>
    /// Linear check keeps each astro id once in the active list.
    /// </summary>
    public void MarkActivePos(int astroId)
    {
        for (int i = 0; i < this.activeAuHashCount; i++)
        {
            if (this.activeAuHashes[i] == astroId)
            {
                return;
            }
        }
        this.activeAuHashes[this.activeAuHashCount] = astroId;
        this.activeAuHashCount++;
    }

    /// <summary>
    /// For each active astro inside the sector's radius, simulates spatialisation over
    /// skillGameTickInterval for its entries in chunk HashAuBlock(astroId).
    /// </summary>
    public void GameTick()
    {
        AudioContainerLF[] array = this.auChunks;
        double skillGameTickInterval = 1.6666666666666667;
        AstroPose[] factoryAstroPoses = this.sector.skillSystem.astroPoses;
        for (int i = 0; i < this.activeAuHashCount; i++)
        {
            int astroId = this.activeAuHashes[i];
            // Mathf.Sign gives 1 for zero or positive and −1 for negative, so Max(0, Sign) is 0
            // only when the distance is strictly below the radius.
            if (Mathf.Max(0f, Mathf.Sign((float)((factoryAstroPoses[astroId].uPos - this.sector.coordTran.uPos).magnitude - this.sector.coordTran.astroRadius))) == 0f)
            {
                AudioContainerLF audioContainerLF = array[SectorAudio.HashAuBlock(astroId)];
                for (int j = 0; j < audioContainerLF.cursor; j++)
                {
                    if (audioContainerLF._datapool[j].astroId == astroId)
                    {
                        audioContainerLF._datapool[j].SimulateSpatialization(skillGameTickInterval);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Collider.Raycast tests only that one collider, and each hit within distance marks the
    /// entry's astro active.
    /// </summary>
    public void ActiveAudiosByRay(Ray ray, float distance)
    {
        foreach (KeyValuePair<int, AudioObjectLF> keyValuePair in this.audioObjs)
        {
            AudioObjectLF value = keyValuePair.Value;
            for (int i = 0; i < value.audioGroup.Count; i++)
            {
                AudioDataLF audioDataLF = value.audioGroup[i];
                if (audioDataLF.ausrc != null)
                {
                    Collider component = audioDataLF.ausrc.gameObject.GetComponent<Collider>();
                    if (component != null)
                    {
                        RaycastHit raycastHit = default(RaycastHit);
                        component.Raycast(ray, out raycastHit, distance);
                        if (raycastHit.collider != null)
                        {
                            this.MarkActivePos(audioDataLF.astroId);
                        }
                    }
                }
            }
        }
    }
}

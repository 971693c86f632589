/*
 * Holds one tutorial's texts, video name and determinator settings; Preload loads
 * "videos/tutorial/" plus Video from Resources, so "intro" gives "videos/tutorial/intro", and
 * videoclip stays null until then.
 */
using System;
using UnityEngine;
using UnityEngine.Video;

[Serializable]
public class TutorialProto : Proto
{
    public string PreText;

    public string PostText;

    public string Video;

    public string DeterminatorName;

    public long[] DeterminatorParams;

    private VideoClip _videoclip;

    public VideoClip videoclip
    {
        get
        {
            return _videoclip;
        }
        set
        {
            _videoclip = value;
        }
    }

    public void Preload()
    {
        videoclip = Resources.Load<VideoClip>("videos/tutorial/" + Video);
    }
}

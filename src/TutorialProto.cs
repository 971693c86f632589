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

    // The id of the blank tutorial: the window holds it until it picks one to show.
    public const int NULL = 1;

    public int Category;

    public string Link;

    public bool OverrideImageSource;

    public VideoSource VideoSource;

    // Whether tips may pop up while this tutorial is the window's.
    public bool inEventActive;

    // The tips of the tutorial: their colour, and name, text and function id of each.
    public int TipColor;

    public int TipCount;

    public string[] TipNames;

    public string[] TipTexts;

    public int[] TipFunctionIds;

    public bool HasVideo
    {
        get
        {
            return !string.IsNullOrEmpty(Video);
        }
    }

    public bool HasTexts
    {
        get
        {
            return !string.IsNullOrEmpty(PreText) || !string.IsNullOrEmpty(PostText);
        }
    }

    public string GetName()
    {
        return name;
    }

    // The text before the video (0) or after it (1).
    public string GetDescription(int index)
    {
        return (index == 0 ? PreText : PostText).Translate();
    }

    public string GetVideoPath()
    {
        return "videos/tutorial/" + Video;
    }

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

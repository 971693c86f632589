/*
 * Holds version, source and build path settings for two downloadable-content packages, plus the
 * package type and flag that select a build.
 */
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class GdkBuildDLC : MonoBehaviour
{
    public enum EGdkBuildDLCType
    {
        DSPDLC001,
        DSPDLC002
    }

    [Header("DSPDLC001")]
    public string DSPDLC001Version;
    public string DSPDLC001SourcePath;
    public string DSPDLC001BuildPath;
    [Header("DSPDLC002")]
    public string DSPDLC002Version;
    public string DSPDLC002SourcePath;
    public string DSPDLC002BuildPath;
    [Header("Build")]
    public EGdkBuildDLCType DLCType;
    public bool build;
    public static string _gdkToolsPath;
}

/*
 * Unity component holding a UnityWebRequest, three download URL strings, a progress value and a
 * zip-download toggle, together with Update and OnGUI messages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System.Runtime.CompilerServices;

public class TestUrlDownload : MonoBehaviour
{
	public UnityWebRequest webRequest;

	public string downloadUrl2;

	public string downloadUrl3;

	public string downloadUrl4;

	public float downloadProgress;

	public bool startDownloadZip;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
    }

    /// <summary>
    /// Each DownN method takes a URL and returns IEnumerator, the form Unity runs as a coroutine
    /// through StartCoroutine; the number in the name matches the downloadUrl field with the same
    /// number.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IEnumerator Down2(string downloadingUrl)
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IEnumerator Down3(string downloadingUrl)
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IEnumerator Down4(string downloadingUrl)
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnGUI()
    {
    }
}

/*
 * Component listing Unity assets, with a flag and folder path kept alongside; it has no logic.
 */
using System.Collections.Generic;
using UnityEngine;

public class AssetList : MonoBehaviour
{
    public List<UnityEngine.Object> Assets;
    public bool loadFolder;
    public string folderPath;
}

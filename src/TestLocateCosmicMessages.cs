/*
 * Holds a CosmicMessageData list, a two-entry string array, a target index and a go-to flag.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class TestLocateCosmicMessages : MonoBehaviour
{
    public List<CosmicMessageData> messagesList;
    /// <summary>
    /// Once a value is saved in the Inspector, it replaces this default array.
    /// </summary>
    [SerializeField] public string[] doodadName = { "不可能的任务", "高塔任务" };
    /// <summary>
    /// Starts at 0, the first entry of doodadName, and nothing here keeps it within the array
    /// length.
    /// </summary>
    [SerializeField] public int targetIndex = 0;
    [SerializeField] public bool goToTarget = false;
}

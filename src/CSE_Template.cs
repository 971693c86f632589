using GALRIDOR;
using UnityEngine;
using UnityEngine.PostProcessing;

#pragma warning disable 0649

/// <summary>
/// 自定义镜头移动路径过场的模板
/// </summary>

public class CSE_Template : CutsceneExecutor
{

}

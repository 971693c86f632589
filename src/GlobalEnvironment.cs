using System;
using System.Threading;
using System.Runtime.CompilerServices;
using UnityEngine;
//全局环境变量
public class GlobalEnvironment
{
	public static CpuTopology cpuTopology;
	//获取当前线程id
	public static int currentManagedThreadId
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => Thread.CurrentThread.ManagedThreadId;
	}
	public static string currentDirectory
	{
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
        {
#if UNITY_EDITOR
			return UnityEditor.EditorPrefs.GetString("CurWorkpaceDir", System.AppDomain.CurrentDomain.BaseDirectory);
#else
			return System.AppDomain.CurrentDomain.BaseDirectory;
#endif
        }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
        {
#if UNITY_EDITOR
			UnityEditor.EditorPrefs.SetString("CurWorkpaceDir", value);
#endif
		}
	}
	
	public static string computerName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => Environment.MachineName;
	}
	
	public static string userName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => Environment.UserName;
	}
	
	//操作系统信息
	public static OperatingSystem OSVersion
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => Environment.OSVersion;
	}
	
	//获取开机运行的时间
	public static int OSTickCount
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => Environment.TickCount;
	}
	
	//是否是64位系统
	public static bool is64BitOperationSystem
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => Environment.Is64BitOperatingSystem;
	}
	
	//最大处理器数
	public static int maxProcessorCount
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => Environment.ProcessorCount;
	}
}

public class GlobalEvent : MonoBehaviour
{
	//事件
	public static Action onScreenResolutionChange;//屏幕分辨率变化事件
	public int _last_screen_width;//上一次屏幕的宽度
	public int _last_screen_height;//上一次屏幕的高度
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()//初始化屏幕分辨率变量
		=> InitScreenResolutionVars();

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		if ((Screen.width != _last_screen_width) || (Screen.height != _last_screen_height))
			UpdateScreenResolutionVars();
	}
	//初始化分辨率变量
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InitScreenResolutionVars()
	{
		_last_screen_width = Screen.width;
		_last_screen_height = Screen.height;
	}

	//更新分辨率变量
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateScreenResolutionVars()
	{
		_last_screen_width = Screen.width;
		_last_screen_height = Screen.height;
		if (onScreenResolutionChange != null)
			onScreenResolutionChange.Invoke();
	}
}

public class GlobalObject : MonoBehaviour
{
	public ulong debugTextureMemory;
	
	public static GlobalObject inst;

	// The global object with the id: the one global object, inst, has id 0; no other id has one.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static GlobalObject Get(int id)
	{
		return (id == 0) ? GlobalObject.inst : null;
	}
	public static double timeSinceStart;
	public static int opCounter;
	public static ComputeBuffer shaderInt32ArgBuffer;
	public static int[] shaderInt32ArgArray;

	public static AssetList[] preloadLists
	{
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => new AssetList[] { };
	}
	
	[RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void Initialize()
	{
		
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FixedUpdate()
	{
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
		UpdateTime();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateTime()
	{
		double realtimeSinceStartup = Time.realtimeSinceStartup;
		timeSinceStart = realtimeSinceStartup;
	}
	
	
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateShaderGlobalBuffer()
	{
		if (shaderInt32ArgBuffer == null)
		{
			shaderInt32ArgBuffer = new ComputeBuffer(10, 4, ComputeBufferType.IndirectArguments);
			shaderInt32ArgArray = new int[10];
		}
		shaderInt32ArgArray[0] = 0; //enableFoliageThick
		shaderInt32ArgArray[2] = (int)timeSinceStart; //timeSinceStart;
		shaderInt32ArgArray[3] = timeSinceStart.DecPart(4); //timeSinceStart_Low;
		shaderInt32ArgBuffer.SetData(shaderInt32ArgArray);
		
		SetShaderGlobalVars();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDestroy()
	{
		if (shaderInt32ArgBuffer != null)
		{
			shaderInt32ArgBuffer.Release();
			shaderInt32ArgBuffer = null;
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnApplicationQuit()
	{
		OnDestroy();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnApplicationFocus(bool focus)
	{
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetShaderGlobalVars()
	{
		VFShader.Shader_Time.Set();
		VFShader._DitherParams.Set(0f, 0f, 0f, 0f);
		VFShader._SSSColor.Set();
		VFShader._PlanetAtmosphericScatteringParamsB.Set(Vector4.zero);
		VFShader._PlanetAtmosphericScatteringParamsC.Set(Vector4.zero);
		VFShader._PlanetAtmosphericScatteringExtinctionFactor.Set(0f, 0f, 0f, 0f);
		VFShader._SpaceHazeScatterFactor.Set(new Vector4(30f, 30f, 30f, 0.333333343f), 0);
		VFShader._SpaceHazeSunDir.Set(new Vector4(0f, 0f, 0f, 1f));
		VFShader._SpaceHazeNebulaColorA.Set(new Vector4(0f, 0f, 0f, 0f), 0);
		VFShader._SpaceHazeNebulaColorB.Set(new Vector4(0f, 0f, 0f, 0f), 0);
		VFShader._SpaceHazeNebulaColorWeight.Set(new Vector4(0f, 0f, 0f, 0f), 0);
		VFShader._SpaceHazeColorFinal.Set(new Vector4(0f, 0f, 0f, 1f), 0);
		VFShader._SpaceHazeAlphaFinal.Set(1f);
		VFShader._PlanetShadowNormal.Set(new Vector4(0f, 0f, 0f, 1f));
		VFShader._PlanetShadowCenter.Set(new Vector4(0f, 0f, 0f, 1f));
		VFShader._PlanetShadowFactorBottom.Set(1f);
		VFShader._ShadowMultiplier.Set(1f);
		VFShader._UnderwaterFogColor.Set(new Vector4(0.076f, 0.123f, 0.517f, 0.27f));
		VFShader._FogColor.Set(new Vector4(1f, 1f, 1f, 0f));
		VFShader._FogParams.Set(new Vector4(1000f, 1200f, 0.0008333334f, 0f));
		VFShader._FogHeightFactor.Set(new Vector4(0f, 1f, 0f, 0f));
		VFShader._FogSunColor.Set(new Vector4(1f, 1f, 1f, 0f));
		VFShader._FogSunParams.Set(new Vector4(200f, 2f, 0f, 0f));
		VFShader._vpParams.Set(new Vector4(512f, 0f, 0f, 0f), 0);
		VFShader._vpParams2.Set(new Vector4(40000f, 0f, 0f, 0f), 0);
		VFShader._vpParams3.Set(new Vector4(12000000f, 0f, 0f, 0f), 0);
		VFShader._vpParams4.Set(new Vector4(200f, 0f, 0f, 0f), 0);
		VFShader._vpParams5.Set(new Vector4(0.5f, 0f, 0f, 0f), 0);
		VFShader._SunDir.Set(0f, 1000f, 0f, 0f);
		VFShader._uvParam.Set(new Vector4(4f, 4f, 0f, 0f));
	}

	public static void SaveLastLanguage() {}

	public static void SaveOpCounter() {}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ReadVersionList()
	{
	}
	
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int VersionCompare(Version lhs, Version rhs)
	{
		if (lhs.major != rhs.major)
			return (lhs.major < rhs.major) ? 1 : -1;
		if (lhs.minor != rhs.minor)
			return (lhs.minor < rhs.minor) ? 1 : -1;
		if (lhs.build != rhs.build)
			return (lhs.build < rhs.build) ? 1 : -1;
		if (lhs.superBuild != rhs.superBuild)
			return (lhs.superBuild < rhs.superBuild) ? 1 : -1;
		return 0;
	}

	// The object the global registry holds for the game object: the game object itself.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static GameObject GetObject(GameObject go)
	{
		return go;
	}
}

/*
 * A Unity component that holds background-music state: an array of AudioSources with volume
 * scalers and fade-in and fade-out durations, live volume, target and fade-time arrays with loop
 * flags, three effect volumes each paired with a target, a playback index, named int codes, and
 * UI, loading-splash and camera references.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BGMController : MonoBehaviour
{
	private static BGMController _instance;

	public AudioSource[] musics;

	public AudioSource advisorVoiceSource;

	public float[] volumeScalers;

	public float[] fadeInDurs;

	public float[] fadeOutDurs;

	public int[] commonMusicIndex;

	/// <summary>
	/// Unity draws this header in the Inspector above vols, and its text marks the arrays that
	/// follow as run-time values not to be set by hand.
	/// </summary>
	[Header("实时信息，请勿配置")]
	[SerializeField]
	public float[] vols;

	[SerializeField]
	public float[] volsTar;

	public float[] fadeInTimes;

	public float[] fadeOutTimes;

	public bool[] loops;

	public float volumeFx1;

	public float volumeFx1Target;

	public float volumeFx2;

	public float volumeFx2Target;

	public float volumeFx3;

	public float volumeFx3Target;

	[SerializeField]
	public int playbackIndex;

	/// <summary>
	/// Named int codes whose values are not in theme order: for example, PLANET_OCEAN is 9 but
	/// PLANET_OCEAN_3 is 25, and MAIN_THEME_BODY_2 and _3 are 21 and 22.
	/// </summary>
	public const int MUTE = 0;

	public const int MAIN_THEME_PRE = 1;

	public const int MAIN_THEME_BODY = 2;

	public const int MAIN_THEME_BODY_2 = 21;

	public const int MAIN_THEME_BODY_3 = 22;

	public const int RISE_OF_THE_DARKFOG = 29;

	public const int UNIVERSE_1 = 3;

	public const int UNIVERSE_2 = 4;

	public const int UNIVERSE_3 = 5;

	public const int UNIVERSE_4 = 14;

	public const int DARK_FOG_HIVE = 28;

	public const int FACTORY_1 = 6;

	public const int FACTORY_2 = 7;

	public const int FACTORY_3 = 8;

	public const int FACTORY_4 = 13;

	public const int FACTORY_5 = 24;

	public const int PLANET_OCEAN = 9;

	public const int PLANET_OCEAN_1 = 15;

	public const int PLANET_OCEAN_2 = 16;

	public const int PLANET_OCEAN_3 = 25;

	public const int PLANET_LAVA = 10;

	public const int PLANET_LAVA_2 = 20;

	public const int PLANET_DESERT = 11;

	public const int PLANET_DESERT_2 = 26;

	public const int PLANET_ICE = 27;

	public const int DYSON_SPHERE_1 = 17;

	public const int DYSON_SPHERE_2 = 18;

	public const int DARK_FOG_BGM = 30;

	public const int BLACK_HOLE = 19;

	public const int PROLOGUE = 12;

	public const int MILKY_WAY = 23;

	public int applicationPaused;

	/// <summary>
	/// NonSerialized keeps Unity from saving or loading this reference and the next three with the
	/// component.
	/// </summary>
	[NonSerialized]
	public UIRoot uiRoot;

	[NonSerialized]
	public UIGame uiGame;

	[NonSerialized]
	public VFPreload loadingSplash;

	[NonSerialized]
	public Transform mainCameraTrans;

	public bool loadWorkEnded;

	public MusicEnvDesc currentEnv;

	public List<int> playList;

	public int spaceTime;

	public int planetTime;

	public List<int> _tmp_list;

	public float headPlayTime;

	public float listBreakTime;
}

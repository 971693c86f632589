// The set-up the cutscene tests share: a game booted with the given arguments whose player's command state holds the
// test's cutscene manager, the combat cutscene's director joined to that manager and the player's controller, the
// cutscene camera rig and the scenes; and the tear-down that puts the cutscene statics back and ends the game.
using GALRIDOR;
using UnityEngine;
using UnityEngine.PostProcessing;

namespace Tests;

internal static class CutsceneSetup
{
	public static UICombatCutscene Start(GSCutsceneManager manager, params string[] arguments)
	{
		Boot.Start(arguments);
		StandInHost.RunFrames(2);
		PlayerController controller = GameMain.mainPlayer.controller;
		controller.cmd.cutsceneManager = manager;
		UICombatCutscene cutscene = UIRoot.instance.combatCutscene;
		cutscene.director.cutsceneManager = manager;
		cutscene.director.controller = controller;
		return cutscene;
	}

	public static CutsceneCameraManager CameraRig()
	{
		CutsceneCameraManager camera = new GameObject("cutscene camera").AddComponent<CutsceneCameraManager>();
		camera.exteriorTransform = new GameObject("exterior").transform;
		camera.exteriorTransform.SetParent(camera.transform, false);
		GSCutsceneManager.cutsceneCameraManager = camera;
		return camera;
	}

	public static T Scene<T>(string name, float duration) where T : CutsceneExecutor
	{
		T scene = new GameObject(name).AddComponent<T>();
		scene.postProfile = (PostProcessingProfile)ScriptableObject.CreateInstance(typeof(PostProcessingProfile));
		scene.sceneDuration = duration;
		return scene;
	}

	public static void End()
	{
		GSCutsceneManager.cutsceneCameraManager = null;
		GSCutsceneManager.hiveAstroIndex = 0;
		GSCutsceneManager.stationProp = null;
		GSCutsceneManager.hiveSectorModels = new HiveSectorModel[0];
		VFAssets.massiveShockwavesData.actualShockwave = null;
		CutsceneSystem.commonEffects.Clear();
		PostProcessProfileHelper.universe_marking = null;
		PerformanceMonitor.allowRestraint = true;
		GameMain.mainPlayer.controller.cmd.cutsceneManager = null;
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}

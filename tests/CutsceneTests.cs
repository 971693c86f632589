// The cutscene base: the camera follows the scene's Bezier paths, and aborting a scene ends it through the player's command state.
using GALRIDOR;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class CutsceneTests
{
	/// <summary>
	/// Builds a scene whose camera path runs 100 units along x, with a target path running parallel
	/// 100 units off along z, both over 10 seconds. Its director is joined to the test's manager
	/// and the player's controller and is given its own camera.
	/// </summary>
	private static CSE_Template MakeScene(GSCutsceneManager manager)
	{
		BezierPath camPath = new GameObject("camera path").AddComponent<BezierPath>();
		camPath.WayPoints = new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(100f, 0f, 0f) };
		camPath.duration = 10f;
		BezierPath tarPath = new GameObject("target path").AddComponent<BezierPath>();
		tarPath.WayPoints = new Vector3[] { new Vector3(0f, 0f, 100f), new Vector3(100f, 0f, 100f) };
		tarPath.duration = 10f;

		CutsceneDirector director = new GameObject("director").AddComponent<CutsceneDirector>();
		director.cutsceneManager = manager;
		director.controller = GameMain.mainPlayer.controller;
		director.mainCamera = new GameObject("cutscene camera").AddComponent<Camera>();

		CSE_Template scene = new GameObject("scene").AddComponent<CSE_Template>();
		scene.director = director;
		scene.cameraPath = camPath;
		scene.targetPath = tarPath;
		// Field of view rises linearly from 40 at time 0 to 60 at time 10, so at time 5 it is 50;
		// roll and shake stay at 0.
		scene.fovCurve = AnimationCurve.Linear(0f, 40f, 10f, 60f);
		scene.rollCurve = AnimationCurve.Constant(0f, 10f, 0f);
		scene.shakeCurve = AnimationCurve.Constant(0f, 1f, 0f);
		scene.postProfile = (PostProcessingProfile)ScriptableObject.CreateInstance(typeof(PostProcessingProfile));
		return scene;
	}

	[Fact]
	public void TheCameraFollowsTheScenePathsAndAbortEndsTheScene()
	{
		GSCutsceneManager manager = new GSCutsceneManager();
		CutsceneSetup.Start(manager, "7", "8");
		CSE_Template scene = MakeScene(manager);
		Camera gameCamera = GameCamera.main;
		// When there is no game camera, the director's camera is used instead, and the old value
		// is put back before the end.
		if (gameCamera == null)
		{
			GameCamera.main = scene.director.mainCamera;
		}

		// Time 5 is halfway along both 10-second paths, so the camera comes out near x 50.
		scene.time = 5f;
		scene.UpdateCameraPose();
		Vector3 camPos = GameCamera.main.transform.position;
		Assert.InRange(camPos.x, 49.5f, 50.5f);
		Assert.InRange(camPos.y, 3.9f, 4.1f);
		Assert.InRange(camPos.z, -0.1f, 0.1f);
		Assert.InRange(GameCamera.main.fieldOfView, 49.9f, 50.1f);
		Assert.Equal(camPos, GameMain.mainPlayer.targetPos);
		// Updating the pose also moves the player's target to the camera and pushes one entry onto
		// the manager's user send stack.
		Assert.Single(manager.userSendStack);

		manager.cutsceneExecutor = scene;
		scene._Create();
		scene._Open();
		Assert.True(scene.active);
		Assert.NotNull(PostProcessProfileHelper.cutscenePostProfile);

		// Abort deactivates the scene and clears the manager's current executor; freeing and
		// destroying the scene then clears the cutscene post profile.
		scene.Abort();
		Assert.False(scene.active);
		Assert.Null(manager.cutsceneExecutor);
		scene._Free();
		scene._Destroy();
		Assert.Null(PostProcessProfileHelper.cutscenePostProfile);
		GameCamera.main = gameCamera;
		CutsceneSetup.End();
	}
}

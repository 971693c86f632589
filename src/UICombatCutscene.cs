using UnityEngine;

namespace GALRIDOR
{
	// The cutscene shown when a combat game starts; UIRoot updates it by hand each frame. While it is open it
	// plays its director's scenes one after another: each registers as the cutscene manager's executor, opens,
	// and runs through its timeline (its own updates come with the other behaviours') until its duration is
	// over or it is aborted; after the last one the cutscene closes.
	public class UICombatCutscene : ManualBehaviour
	{
		public GameDesc gameDesc;

		// Seconds since the cutscene opened.
		public float time;

		public CutsceneDirector director;

		public void Open(GameDesc _gameDesc)
		{
			this.gameDesc = _gameDesc;
			this.time = 0f;
			base._Open();
		}

		// The cutscene plays over the running game, in place of the game UI: its director moves the main player through
		// the player's cutscene manager.
		public override void _OnOpen()
		{
			UIRoot.instance.CloseGameUI();
			this.director.controller = GameMain.mainPlayer.controller;
			this.director.cutsceneManager = this.director.controller.cmd.cutsceneManager;
			this.director.index = 0;
			this.director.playing = true;
			this.PlayScene();
		}

		public override void _OnClose()
		{
			if (this.director.playing)
			{
				this.EndScene();
				this.director.playing = false;
			}
		}

		// The scene at the director's index opens at time 0; one that can't open is passed over.
		public void PlayScene()
		{
			while (this.director.index < this.director.scenes.Length)
			{
				CutsceneExecutor scene = this.director.scenes[this.director.index];
				scene.director = this.director;
				scene.gameData = GameMain.data;
				scene.time = 0f;
				scene.startTime = this.time;
				this.director.cutsceneManager.cutsceneExecutor = scene;
				scene._Open();
				if (scene.active)
				{
					return;
				}
				this.EndScene();
				this.director.index++;
			}
			this.director.playing = false;
			base._Close();
			// The game begins: its UI opens.
			UIRoot.instance.OpenGameUI();
		}

		// The scene at the director's index closes and leaves the cutscene manager.
		public void EndScene()
		{
			if (this.director.index >= this.director.scenes.Length)
			{
				return;
			}
			CutsceneExecutor scene = this.director.scenes[this.director.index];
			if (this.director.cutsceneManager.cutsceneExecutor == scene)
			{
				this.director.cutsceneManager.cutsceneExecutor = null;
			}
			scene._Free();
		}

		public void UpdateManual()
		{
			if (!this.active)
			{
				return;
			}
			this.time += Time.deltaTime;
			CutsceneExecutor scene = this.director.scenes[this.director.index];
			if (scene.active)
			{
				scene.time += Time.deltaTime;
				if (scene.time < scene.sceneDuration)
				{
					return;
				}
			}
			this.EndScene();
			this.director.index++;
			this.PlayScene();
		}
	}
}

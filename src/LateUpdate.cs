using System;
using System.Collections.Generic;
using UnityEngine;

// Runs actions after a delay, at the end of a frame (after every Update): UI code hands it layout work
// that must wait until the frame's changes are in.
public class LateUpdate
{
	private static LateUpdate _instance;

	private readonly List<KeyValuePair<float, Action>> pending = new List<KeyValuePair<float, Action>>();

	private LateUpdate.Runner runner;

	public static LateUpdate Instance
	{
		get
		{
			if (LateUpdate._instance == null)
			{
				LateUpdate._instance = new LateUpdate();
			}
			return LateUpdate._instance;
		}
	}

	// Queues the action to run in the first late update at least delay seconds from now.
	public void DelayInvoke(float delay, Action action)
	{
		if (action == null)
		{
			return;
		}
		if (this.runner == null)
		{
			GameObject go = new GameObject("LateUpdate");
			this.runner = go.AddComponent<LateUpdate.Runner>();
			this.runner.owner = this;
		}
		this.pending.Add(new KeyValuePair<float, Action>(Time.time + delay, action));
	}

	private void Run()
	{
		float now = Time.time;
		KeyValuePair<float, Action>[] due = this.pending.FindAll((KeyValuePair<float, Action> x) => x.Key <= now).ToArray();
		this.pending.RemoveAll((KeyValuePair<float, Action> x) => x.Key <= now);
		foreach (KeyValuePair<float, Action> item in due)
		{
			try
			{
				item.Value();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}
	}

	public class Runner : MonoBehaviour
	{
		public LateUpdate owner;

		private void LateUpdate()
		{
			if (this.owner != null)
			{
				this.owner.Run();
			}
		}
	}
}

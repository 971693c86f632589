// The host's part: boots the objects that the first scene would hold on the engine stand-in, runs the frame
// loop and reads the user's actions from standard input (one line each: key, click, type, frames, screen, quit).
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Boot.Start(args);
		string line;
		while (!StandInHost.QuitRequested && (line = Console.In.ReadLine()) != null)
		{
			Run(line, Console.Out);
		}
		StandInHost.Quit();
		return 0;
	}

	// One input line: a user action for the stand-in input device, or a look at the stand-in screen.
	public static void Run(string line, TextWriter output)
	{
		string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0)
		{
			return;
		}
		switch (parts[0])
		{
			case "key":
				StandInHost.PressKey(Enum.Parse<KeyCode>(parts[1], true));
				StandInHost.RunFrame();
				break;
			case "click":
				UIDriver.Click(Find(parts[1], output));
				StandInHost.RunFrame();
				break;
			case "type":
				UIDriver.Type(Find(parts[1], output), parts.Length > 2 ? parts[2] : "");
				StandInHost.RunFrame();
				break;
			case "frames":
				for (int i = int.Parse(parts[1]); i > 0 && !StandInHost.QuitRequested; i--)
				{
					StandInHost.RunFrame();
				}
				break;
			case "screen":
				output.Write(UIDriver.DescribeScreen(StandInHost.Roots));
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				output.WriteLine("unknown input: " + line);
				break;
		}
	}

	private static GameObject Find(string path, TextWriter output)
	{
		GameObject go = StandInHost.FindByPath(path);
		if (go == null)
		{
			output.WriteLine("no object at " + path);
		}
		return go;
	}
}

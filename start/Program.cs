// The host's part: boots the objects that the first scene would hold on the engine stand-in, runs the frame
// loop and reads the user's actions from standard input (one line each: key, mouse, click, rclick, type, frames, screen, quit).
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
				KeyCode key;
				if (parts.Length < 2 || !Enum.TryParse<KeyCode>(parts[1], true, out key) || int.TryParse(parts[1], out _))
				{
					output.WriteLine("no key named " + (parts.Length < 2 ? "" : parts[1]));
					break;
				}
				StandInHost.PressKey(key);
				StandInHost.RunFrame();
				break;
			case "mouse":
				// The mouse to a screen point (pixels from the bottom left): the pointer and the mouse keys act there.
				string[] point = parts.Length > 1 ? line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries) : new string[0];
				float x, y;
				if (point.Length != 3 || !float.TryParse(point[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x) || !float.TryParse(point[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out y))
				{
					output.WriteLine("no screen point in " + line);
					break;
				}
				StandInHost.SetMousePosition(new Vector2(x, y));
				StandInHost.RunFrame();
				break;
			case "click":
				UIDriver.Click(Find(parts[1], output));
				StandInHost.RunFrame();
				break;
			case "rclick":
				UIDriver.Click(Find(parts[1], output), UnityEngine.EventSystems.PointerEventData.InputButton.Right);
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

/*
 * Drives the game from standard input. Main starts the start level, then passes each line to
 * Commands.Run until input ends or Run reports a quit. Run takes the first word as the command and
 * the rest as its argument. Input commands set host keys, buttons, axes or clicks. hold, release
 * and axis advance no time, while press, click and wait step the host in 1/60 s frames.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>The typed commands that stand in for the player's devices.</summary>
public static class Commands
{
	const float Frame = 1f / 60f;

	/// <summary>Runs one command line; returns false when the game has quit.</summary>
	public static bool Run(string line)
	{
		// Splits into at most two parts: the command and the whole remainder, which may itself
		// hold spaces.
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # are skipped, but they still report the quit state.
		if (words.Length == 0 || words[0].StartsWith("#")) return !Host.QuitRequested;
		string rest = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "hold": Set(rest, true); break;
			case "release": Set(rest, false); break;
			// The input is held for exactly one frame. The step copies the held set into that
			// frame's state, so the press is seen there, and the release shows on the next step.
			case "press": Set(rest, true); Step(); Set(rest, false); break;
			case "axis":
				// The axis name may contain spaces, so the value is what follows the last space:
				// "axis Mouse X -0.5" sets Mouse X to -0.5.
				int split = rest.LastIndexOf(' ');
				Host.SetAxis(rest.Substring(0, split), Number(rest.Substring(split + 1)));
				break;
			case "click":
				string[] xy = rest.Split(' ');
				Host.Click(Number(xy[0]), Number(xy[1]));
				Step();
				break;
			case "wait":
				// Seconds become a rounded number of frames, at least 1: wait 0.5 runs 30 steps
				// and wait 0 runs one. The loop stops early if the game quits.
				for (int frames = Math.Max(1, (int)Math.Round(Number(rest) / Frame)); frames > 0 && !Host.QuitRequested; frames--) Step();
				break;
			case "show": if (rest == "") ShowAll(); else Show(rest); break;
			case "screen": foreach (GuiCall call in Host.Screen) Console.WriteLine("  " + call); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
		return !Host.QuitRequested;
	}

	static void Step() { Host.Step(Frame); }

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static void Set(string name, bool held)
	{
		KeyCode key;
		// A name that parses as a KeyCode other than None becomes a key; anything else becomes a
		// named button.
		if (Enum.TryParse(name, out key) && key != KeyCode.None) Host.SetKey(key, held);
		else Host.SetButton(name, held);
	}

	static void ShowAll()
	{
		foreach (GameObject g in Host.Objects.Where(o => o.transform.parent == null)) ShowTree(g.transform, "  ");
	}

	static void ShowTree(Transform t, string indent)
	{
		Console.WriteLine(indent + t.name + (t.gameObject.active ? " " : " (inactive) ") + t.position);
		foreach (Transform child in t) ShowTree(child, indent + "  ");
	}

	/// <summary>One object's place and each component's public fields and properties.</summary>
	static void Show(string path)
	{
		GameObject g = GameObject.Find(path);
		if (g == null) { Console.WriteLine("no active object " + path); return; }
		Console.WriteLine(g.name + " tag " + g.tag + " layer " + g.layer + " at " + g.transform.position + " facing " + g.transform.eulerAngles);
		foreach (Component c in g.GetComponents<Component>().Where(x => !(x is Transform)))
		{
			Console.WriteLine("  " + c.GetType().Name);
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				Console.WriteLine("    " + f.Name + " = " + Text(f.GetValue(c)));
			foreach (PropertyInfo p in c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
				if (p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object) && p.GetIndexParameters().Length == 0)
					Console.WriteLine("    " + p.Name + " = " + Text(p.GetValue(c)));
		}
	}

	static string Text(object value)
	{
		if (value is Array) return "[" + string.Join(", ", ((Array)value).Cast<object>().Select(Text)) + "]";
		// A Unity object prints its name, or null when its conversion to bool is false.
		if (value is UnityEngine.Object) return (UnityEngine.Object)value ? ((UnityEngine.Object)value).name : "null";
		return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}

public static class Program
{
	/// <summary>Plays the game from the start screen with commands typed one a line on standard input.</summary>
	public static void Main()
	{
		Game.Start("start");
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!Commands.Run(line)) break;
		if (Host.QuitRequested) Console.WriteLine("== the game quit ==");
	}
}

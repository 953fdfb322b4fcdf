using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's part: builds the scenes, runs frames at 60 a second of game time, turns typed
/// commands into input and prints what changes. Tests drive it in-process.
/// </summary>
public class Host
{
	public readonly TextWriter Output;
	// Exception lines the engine printed (a script threw).
	public int Exceptions;
	public bool Quit { get { return Engine.QuitRequested || quit; } }

	bool quit;
	GAME_STATE shownState;
	INGAME_STATES shownMatchState;
	string shownScore, shownCoins;

	public Host(TextWriter output)
	{
		Output = output;
	}

	// Tests keep the engine's fixed seed; the start seeds afresh, as Unity does on each launch.
	public void Start(string prefsPath, int seed = 0)
	{
		Engine.Reset();
		UnityEngine.Random.InitState(seed);
		FreshStatics();
		if (prefsPath != null)
			PlayerPrefs.FilePath = prefsPath;
		Engine.Output = new EngineLog(this);
		Engine.SceneBuilder = name =>
		{
			Output.WriteLine("scene " + name);
			Scenes.Build(name);
		};
		shownState = GameStates.currentState;
		shownMatchState = INGAME_STATES.NONE;
		shownScore = shownCoins = null;
		Output.WriteLine("state " + shownState);
		Engine.LoadScene("MainMenu");
	}

	// The game's plain statics (values, strings, scene objects) start over, as in a new process.
	static Dictionary<FieldInfo, object> initialStatics;

	static void FreshStatics()
	{
		if (initialStatics == null)
		{
			initialStatics = new Dictionary<FieldInfo, object>();
			foreach (Type type in typeof(GameManager).Assembly.GetTypes())
				if (!type.IsGenericTypeDefinition)
					foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly && (f.FieldType.IsValueType || f.FieldType == typeof(string) || typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)))
							initialStatics[f] = f.GetValue(null);
		}
		foreach (KeyValuePair<FieldInfo, object> f in initialStatics)
			f.Key.SetValue(null, f.Value);
	}

	public void Command(string line)
	{
		string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
			return;
		try
		{
			switch (words[0])
			{
			case "wait":
				Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "click":
				Click(words[1]);
				break;
			case "tap":
				Tap(Num(words[1]), Num(words[2]));
				break;
			case "swipe":
				Swipe(Num(words[1]), Num(words[2]), Num(words[3]), Num(words[4]));
				break;
			case "key":
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1] == "escape" ? words[1] : words[1] + "Arrow", true));
				Frames(2);
				break;
			case "screen":
				Screen();
				break;
			case "quit":
				quit = true;
				break;
			default:
				Output.WriteLine("error: unknown command " + words[0]);
				break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is OverflowException)
		{
			Output.WriteLine("error: " + line.Trim() + ": " + e.Message);
		}
	}

	static float Num(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	public void Run(float seconds)
	{
		Frames((int)Math.Round(seconds * Engine.FrameRate));
	}

	void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.QuitRequested; i++)
		{
			Engine.Frame();
			Report();
			if (Engine.QuitRequested)
				Output.WriteLine("quit");
		}
	}

	// Each input is followed by a frame in which the screen it leads to sets itself up.

	// The game's 960x640 screen, top-left origin, to the engine's pixels from the bottom left.
	static Vector2 Pixel(float x, float y)
	{
		return new Vector2(x * UnityEngine.Screen.width / 960f, (640 - y) * UnityEngine.Screen.height / 640f);
	}

	void Tap(float x, float y)
	{
		Input.SetPointer(Pixel(x, y), true);
		Frames(1);
		Input.SetPointer(Pixel(x, y), false);
		Frames(2);
	}

	void Swipe(float x1, float y1, float x2, float y2)
	{
		const int steps = 5;
		for (int i = 0; i <= steps; i++)
		{
			Input.SetPointer(Pixel(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps), true);
			Frames(1);
		}
		Input.SetPointer(Pixel(x2, y2), false);
		Frames(2);
	}

	// Presses the shown uGUI button of that name, as its onClick was wired.
	void Click(string name)
	{
		foreach (Button b in UnityEngine.Object.FindObjectsOfType(typeof(Button)))
			if (b.name == name && b.enabled && Shown(b.transform))
			{
				b.onClick.Invoke();
				Frames(2);
				return;
			}
		Output.WriteLine("error: no button " + name + " on screen");
	}

	static bool Shown(Transform t)
	{
		for (; t != null; t = t.parent)
			if (t.localScale == Vector3.zero)
				return false;
		return true;
	}

	void Screen()
	{
		Output.WriteLine("screen " + GameStates.currentState + (Match() ? " / " + InGamecontroller.SharedInstance.currentState : ""));
		foreach (string drawn in GUI.FrameDrawn)
			Output.WriteLine("  " + drawn);
		foreach (Component c in UnityEngine.Object.FindObjectsOfType(typeof(Behaviour)))
		{
			if (!Shown(c.transform))
				continue;
			if (c is Text)
				Output.WriteLine("  text " + c.name + ": " + ((Text)c).text.Replace("\n", " "));
			else if (c is Button)
				Output.WriteLine("  button " + c.name);
			else if (c is Image && ((Image)c).enabled)
				Output.WriteLine("  image " + c.name);
		}
	}

	static bool Match()
	{
		return InGamecontroller.SharedInstance != null;
	}

	// Prints each change the frame made.
	void Report()
	{
		if (GameStates.currentState != shownState)
		{
			shownState = GameStates.currentState;
			Output.WriteLine("state " + shownState);
		}
		if (Match())
		{
			InGamecontroller match = InGamecontroller.SharedInstance;
			if (match.currentState != shownMatchState)
			{
				shownMatchState = match.currentState;
				Output.WriteLine("match " + shownMatchState);
			}
			string score = match.CurrentMatchRuns + "/" + match.WicketCount + " overs " + match.NoOfOversDone + "." + match.goodBallCnt;
			if (score != shownScore)
			{
				shownScore = score;
				Output.WriteLine("score " + score);
			}
		}
		if (GameManager.SharedInstance != null)
		{
			string coins = GameManager.SharedInstance.goldcount.ToString();
			if (coins != shownCoins)
			{
				shownCoins = coins;
				Output.WriteLine("coins " + coins);
			}
		}
	}

	// The engine's and the service stand-ins' lines, passed on; exception lines are counted.
	class EngineLog : TextWriter
	{
		readonly Host host;

		public EngineLog(Host host)
		{
			this.host = host;
		}

		public override Encoding Encoding
		{
			get { return Encoding.UTF8; }
		}

		public override void WriteLine(string value)
		{
			if (value != null && System.Text.RegularExpressions.Regex.IsMatch(value, @"^\w+Exception in "))
				host.Exceptions++;
			host.Output.WriteLine(value);
		}

		public override void Write(char value)
		{
			host.Output.Write(value);
		}
	}
}

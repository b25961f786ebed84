// The example host: does the engine's part for this game on a console. It registers the scenes,
// loads the first, runs frames of 1/30 s and turns typed commands into the player's input.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	const float Frame = 1f / 30;

	public static void Main (string[] args) {
		Run(args, Console.In, Console.Out);
	}

	/// <summary>Runs the game from the given scene (Loading by default) until quit or the end of the input.</summary>
	public static void Run (string[] args, TextReader input, TextWriter output) {
		Engine.Reset();
		Engine.Out = output;
		PlayerPrefs.path = "playerprefs.txt";
		string first = "Loading";
		foreach (string arg in args) {
			if (arg == "android")
				Application.platform = RuntimePlatform.Android;
			else
				first = arg;
		}
		Scenes.Register();
		if (!Engine.Load(first))
			return;
		string line;
		while (!Application.quitting && (line = input.ReadLine()) != null) {
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0)
				continue;
			try {
				switch (word[0]) {
				case "click":
					GameObject target = GameObject.Find(word[1]);
					Button button = target == null ? null : target.GetComponent<Button>();
					if (button == null || !button.enabled) {
						output.WriteLine("no button " + word[1]);
					} else {
						button.onClick.Invoke();
						Engine.Step(Frame);
					}
					break;
				case "mouse":
					Input.mousePosition = new Vector3(Number(word[1]), Number(word[2]), 0);
					Engine.Step(Frame);
					break;
				case "down":
				case "up":
					Input.SetMouseButton(word[0] == "down");
					Engine.Step(Frame);
					break;
				case "key":
					KeyCode key = Enum.Parse<KeyCode>(word[1], true);
					Input.SetKey(key, true);
					Engine.Step(Frame);
					Input.SetKey(key, false);
					break;
				case "touch":
					Input.SetTouch(int.Parse(word[1]), new Vector2(Number(word[2]), Number(word[3])), Enum.Parse<TouchPhase>(word[4], true));
					break;
				case "wait":
					for (int frames = (int)Math.Round(Number(word[1]) / Frame); frames > 0 && !Application.quitting; frames--)
						Engine.Step(Frame);
					break;
				case "show":
					output.WriteLine("scene " + Application.loadedLevelName);
					foreach (GameObject o in Engine.Objects)
						if (o.activeInHierarchy)
							output.WriteLine(Describe(o));
					break;
				case "quit":
					return;
				default:
					output.WriteLine("unknown command " + word[0]);
					break;
				}
			} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
				output.WriteLine("cannot read " + line);
			}
		}
	}

	static float Number (string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static string Describe (GameObject o) {
		string line = o.name + " " + o.transform.position;
		Vector3 angles = o.transform.rotation.eulerAngles;
		if (angles.ToString() != Vector3.zero.ToString())
			line += " rot=" + angles;
		if (o.transform.localScale.ToString() != new Vector3(1, 1, 1).ToString())
			line += " scale=" + o.transform.localScale;
		Text text = o.GetComponent<Text>();
		if (text != null)
			line += " \"" + text.text + "\"";
		SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
		if (sprite != null && sprite.sprite != null)
			line += " sprite=" + sprite.sprite.name;
		if (sprite != null && sprite.color.a < 1)
			line += " alpha=" + sprite.color.a.ToString("F2", CultureInfo.InvariantCulture);
		return line;
	}
}

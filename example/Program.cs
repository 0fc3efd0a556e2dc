using System;
using System.Globalization;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The host: sets the screen, registers the scenes, loads MainMenu and turns typed lines into input
/// and frames until Quit or the end of the input. Points are counted from the top left.
/// </summary>
public static class Program {
	public static void Main() {
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Start() {
		Screen.SetResolution(800, 480, false);
		Scenes.Register();
		Engine.quit = false;
		Application.LoadLevel("MainMenu");
		Engine.Frame();
		Engine.Frame();
	}

	public static void Command(string line) {
		string[] words = line.Trim().Split(' ');
		string rest = line.Trim().Substring(words[0].Length).Trim();
		string level = Application.loadedLevelName;
		switch (words[0]) {
		case "click":
			GameObject clicked = GameObject.Find(rest);
			if (clicked == null) Console.WriteLine("no object " + rest);
			else Engine.Send(clicked, "OnClick");
			Engine.Frame();
			break;
		case "set":
			string value = words[words.Length - 1];
			string[] path = rest.Substring(0, rest.Length - value.Length).Trim().Split('/');
			GameObject root = GameObject.Find(path[0]);
			Transform widget = root == null ? null : root.transform;
			for (int i = 1; widget != null && i < path.Length; i++) widget = widget.FindChild(path[i]);
			if (widget == null) {
				Console.WriteLine("no object " + string.Join("/", path));
				break;
			}
			UISlider slider = widget.GetComponent<UISlider>();
			if (slider != null) slider.sliderValue = Number(value);
			else widget.GetComponent<UIPopupList>().selection = value;
			break;
		case "tap":
			Input.mousePosition = Point(words[1], words[2]);
			Input.mouse = 1;
			Engine.Frame();
			Input.mouse = 2;
			Engine.Frame();
			break;
		case "swipe":
			Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = Point(words[1], words[2]) } };
			Engine.Frame();
			Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = Point(words[3], words[4]) } };
			Engine.Frame();
			break;
		case "key":
			Input.pressed = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
			Engine.Frame();
			break;
		case "wait":
			for (int frames = (int)Math.Round(Number(words[1]) / Time.deltaTime); frames > 0 && !Engine.quit; frames--)
				Engine.Frame();
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("commands: click NAME, set PATH VALUE, tap X Y, swipe X0 Y0 X1 Y1, key NAME, wait S, show");
			break;
		}
		// A new level shows its first frame.
		if (Application.loadedLevelName != level && !Engine.quit) Engine.Frame();
	}

	static float Number(string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	// A point counted from the top left, as the screen's point counted from the bottom left.
	static Vector3 Point(string x, string y) {
		return new Vector3(Number(x), Screen.height - Number(y), 0);
	}

	static void Show() {
		Console.WriteLine("level " + Application.loadedLevelName);
		foreach (GUIText text in Object.FindObjectsOfType(typeof(GUIText)))
			Console.WriteLine("text " + text.gameObject.name + ": " + text.text.Replace(System.Environment.NewLine, " / "));
		foreach (string button in GUI.drawn)
			Console.WriteLine("button " + button);
		foreach (AudioSource audio in Object.FindObjectsOfType(typeof(AudioSource)))
			Console.WriteLine("audio " + audio.gameObject.name + ": " + (audio.clip == null ? "none" : audio.clip.name) + ", volume " + audio.volume);
		foreach (Animation animation in Object.FindObjectsOfType(typeof(Animation)))
			Console.WriteLine("object " + animation.gameObject.name + " " + animation.transform.position + " " + animation.playing);
		foreach (Rigidbody body in Object.FindObjectsOfType(typeof(Rigidbody)))
			Console.WriteLine("object " + body.gameObject.name + " " + body.position);
	}
}

using System;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The scene builders, with the objects and names that the scripts look up. Art is blank
/// placeholders named after their fields.
/// </summary>
public static class Scenes {
	public static void Register() {
		Engine.levels["MainMenu"] = MainMenu;
		Engine.levels["SelectPlayer"] = PlayerSelection;
		Engine.levels["Tournament"] = TournamentBanner;
		Engine.levels["Stadium"] = Stadium;
	}

	static void MainMenu() {
		Background();
		GameObject root = new GameObject("UI Root");
		foreach (Type button in new[] { typeof(ExhibitionTime), typeof(ExhibitionScore), typeof(Tournament), typeof(MoreApps), typeof(Exit) })
			Child(root, button.Name).AddComponent(button);
		Add<Options>(Child(root, "OptionsButton"));
		GameObject options = Child(root, "Options");
		foreach (string option in new[] { "Music", "Sound", "Voice" })
			Add<UISlider>(Child(Child(options, "Option - " + option), "Slider"));
		Add<UIPopupList>(Child(Child(options, "Difficulty"), "Popup List")).selection = "Normal";
		GameObject music = new GameObject("Music");
		Add<AudioSource>(music).clip = new AudioClip { name = "music" };
		Add<BackgroundMusic>(music);
		Add<backButton>(new GameObject("backButton"));
		Add<GameApplication>(new GameObject("GameApplication"));
	}

	static void PlayerSelection() {
		Background();
		foreach (string country in Enum.GetNames(typeof(Environment.Country)))
			Add<SelectPlayer>(new GameObject(country));
		Add<BackToMainMenu>(new GameObject("Back"));
		Add<backButton>(new GameObject("backButton"));
	}

	static void TournamentBanner() {
		GameObject banner = new GameObject("Tournament State");
		banner.transform.position = new Vector3(0.5f, 0.5f, 0);
		Add<GUIText>(banner);
		AudioSource audio = Add<AudioSource>(banner);
		Add<TournamentState>(banner).AudioPlayer = audio;
	}

	static void Stadium() {
		Game game = Add<Game>(new GameObject("Game"));
		game.Players = Array.ConvertAll(Enum.GetNames(typeof(Environment.Country)), PlayerPrefab);
		GameObject ball = new GameObject("Ball");
		ball.transform.position = new Vector3(0, 1, 0);
		Add<Rigidbody>(ball);
		Add<SphereCollider>(ball);
		game.GameBall = Engine.Prefab(ball);
		Box("Ground", new Vector3(0, -0.5f, 0), new Vector3(10, 1, 10), false);
		Add<NetTrigger>(Box("Net", new Vector3(0, 0.255f, 0), new Vector3(1.4f, 0.13f, 0.02f), true));
		Add<UnderNetTrigger>(Box("Under Net", new Vector3(0, 0.095f, 0), new Vector3(1.4f, 0.19f, 0.02f), true));
		GameObject pause = new GameObject("PauseButton");
		pause.transform.position = new Vector3(1, 1, 1);
		pause.transform.localScale = Vector3.zero;
		Add<GUITexture>(pause).pixelInset = new Rect(-100, -40, 100, 40);
		Add<Pause>(pause);
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0.8f, 2.4f);
		Add<Camera>(camera);
		Add<MainCamera>(camera);
		Add<HitPredict>(new GameObject("Hit Predict"));
		GameObject fps = new GameObject("FPS");
		fps.transform.position = new Vector3(0.05f, 0.95f, 0);
		Add<GUIText>(fps);
		Add<FPS>(fps);
		GameObject sounds = new GameObject("Sound Effects");
		game.SpecialSounds = Add<AudioSource>(sounds);
		Add<SpecialSound>(sounds);
		Add<backButton>(new GameObject("backButton"));
	}

	static GameObject PlayerPrefab(string country) {
		GameObject player = new GameObject(country);
		player.transform.position = Environment.player1StartPosition;
		Animation animation = Add<Animation>(player);
		foreach (string clip in new[] { "PreServe", "Wait", "TopShot", "Serve", "Run", "Walk" })
			animation.AddClip(clip);
		return Engine.Prefab(player);
	}

	static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger) {
		GameObject box = new GameObject(name);
		box.transform.position = position;
		BoxCollider collider = Add<BoxCollider>(box);
		collider.size = size;
		collider.isTrigger = trigger;
		return box;
	}

	static void Background() {
		GameObject background = new GameObject("background");
		background.transform.position = new Vector3(0.5f, 0.5f, 0);
		background.transform.localScale = Vector3.zero;
		Add<GUITexture>(background);
		Add<background>(background);
	}

	static GameObject Child(GameObject parent, string name) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	// Adds the component; a script's empty art fields get placeholders named after them.
	static T Add<T>(GameObject gameObject) where T : Component {
		T component = (T)gameObject.AddComponent(typeof(T));
		if (component is MonoBehaviour)
			foreach (FieldInfo field in typeof(T).GetFields())
				if (field.GetValue(component) == null && typeof(Object).IsAssignableFrom(field.FieldType)
					&& !typeof(Component).IsAssignableFrom(field.FieldType) && field.FieldType != typeof(GameObject)) {
					Object art = (Object)Activator.CreateInstance(field.FieldType);
					art.name = field.Name;
					field.SetValue(component, art);
				}
		return component;
	}
}

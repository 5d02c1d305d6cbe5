// The start: it plays the engine's part for the game's scripts. It builds the two scenes as their
// scene files would, loads mainScene, and runs frames while it reads one command a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Example
{
	public static void Main (string[] args)
	{
		if (args.Length > 0)
			Microphone.wavFile = args [0];
		Start ();
		string line;
		// Application.Quit only sets quitting, so the loop ends after the command that caused it,
		// or at the end of input.
		while (!Application.quitting && (line = Console.ReadLine ()) != null) {
			Command (line);
			Console.WriteLine (Screen ());
		}
	}

	// Registers the scenes under the names the scripts load, loads mainScene and runs its first frame.
	public static void Start ()
	{
		Application.scenes ["mainScene"] = MainScene;
		Application.scenes ["talkingScene"] = TalkingScene;
		// LoadLevel only records the name. The zero-second frame finds no objects to run and
		// advances no time, then at its end clears GameObject.scene and calls MainScene; the
		// following 1/60 s frame gives the new objects their Start and first Update.
		Application.LoadLevel ("mainScene");
		Application.Frame (0f);
		Frames (1 / 60.0);
	}

	/// <summary>
	/// AddComponent calls a script's Awake at once, so an Awake sees only what was set before it;
	/// anything set later in this builder is first seen by Start in the next frame.
	/// </summary>
	static void MainScene ()
	{
		GameObject carousel = new GameObject ("Carousel");
		carousel.AddComponent<AudioSource> ();
		mainController main = carousel.AddComponent<mainController> ();
		for (int i = 1; i <= 24; i++) {
			GameObject sprite = new GameObject ("Sprite" + i);
			sprite.transform.localPosition = new Vector3 (0f, 0f, -350f);
			// Sprite i starts with spriteName i + "_1", for example "7_1" for Sprite7.
			sprite.AddComponent<UISprite> ().spriteName = i + "_1";
			sprite.AddComponent<UISpriteAnimation> ();
			sprite.AddComponent<mainSelection> ();
			// Needs public fields sp1 to sp24 on mainController; GetField returns null for any
			// other name and SetValue then throws.
			typeof (mainController).GetField ("sp" + i).SetValue (main, sprite);
		}
		main.mouthNumber = new GameObject ("MouthNumber");
		main.mouthNumber.AddComponent<UILabel> ();
		// While inactive, Screen shows the label as "hidden" and leaves the hand out of its line.
		main.mouthNumber.SetActive (false);
		main.hand = new GameObject ("Hand");
		main.hand.SetActive (false);
		main.cam = new GameObject ("Camera").AddComponent<Camera> ();
		main.mainCam = new GameObject ("Main Camera").AddComponent<Camera> ();
		GameObject speaker = new GameObject ("Speaker");
		speaker.AddComponent<UISprite> ();
		speaker.AddComponent<AudioSource> ();
		speaker.AddComponent<speakerButton> ();
		// camUI is a Camera on the same "UI Camera" object, and rt is the UIRoot on "UI Root",
		// which starts inactive; Screen reads both objects.
		rootEnabler enabler = new GameObject ("UI Camera").AddComponent<rootEnabler> ();
		enabler.camUI = enabler.gameObject.AddComponent<Camera> ();
		enabler.rt = new GameObject ("UI Root").AddComponent<UIRoot> ();
		enabler.rt.gameObject.SetActive (false);
	}

	static void TalkingScene ()
	{
		new GameObject ("Main Camera").AddComponent<Camera> ();
		micHandler handler = new GameObject ("Microphone").AddComponent<micHandler> ();
		handler.audiooo = handler.gameObject.AddComponent<AudioSource> ();
		handler.jinnPlayer = new GameObject ("Jinn").AddComponent<AudioSource> ();
		for (int i = 1; i <= 9; i++) {
			// Gives "_1_1" to "_1_8" for i up to 8 and "loading" for i = 9; the same string names
			// the micHandler field set below.
			string name = i < 9 ? "_1_" + i : "loading";
			SpriteRenderer sprite = new GameObject (name).AddComponent<SpriteRenderer> ();
			sprite.enabled = false;
			typeof (micHandler).GetField (name).SetValue (handler, sprite);
		}
		// Only "loading" gets a Sprite here; the others stay null, which Screen prints as "not
		// loaded" if such a renderer is the first enabled one.
		handler.loading.sprite = new Sprite { name = "loading" };
		new GameObject ("Ads").AddComponent<showAds> ();
	}

	static void Frames (double seconds)
	{
		// Rounds seconds to whole 1/60 s frames: 0.017 gives 1 frame, 6.2 gives 372, and zero or a
		// negative value gives none.
		for (int i = 0; i < Math.Round (seconds * 60) && !Application.quitting; i++)
			Application.Frame (1f / 60f);
	}

	// One command: wait SECONDS, click NAME, drag NAME DX, key KEY or answer RESULT.
	public static void Command (string line)
	{
		// RemoveEmptyEntries lets repeated spaces pass; an empty line leaves no words and ends at
		// "Can't read".
		string[] w = line.Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Looked up for any command with a second word, wait included, and only among the loaded
		// scene's objects.
		GameObject target = w.Length > 1 ? GameObject.Find (w [1]) : null;
		float number;
		KeyCode key;
		AndroidDialogResult result;
		// Invariant culture keeps "0.5" readable whatever the machine's locale.
		if (w.Length == 2 && w [0] == "wait" && float.TryParse (w [1], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			Frames (number);
		else if (w.Length == 2 && w [0] == "click" && target != null) {
			target.SendMessage ("OnClick");
			// A LoadLevel asked for by OnClick happens at the end of the first frame; the second
			// runs the new scene's Start and first Update.
			Frames (2 / 60.0);
		} else if (w.Length == 3 && w [0] == "drag" && target != null && float.TryParse (w [2], NumberStyles.Float, CultureInfo.InvariantCulture, out number)) {
			// The drag's x starts at 0 and rises by DX/30 a frame: DX 300 gives 10, 20, up to 300,
			// each followed by one frame so Update can read it.
			UICamera.lastTouchPosition.x = 0f;
			target.SendMessage ("OnDragStart");
			for (int i = 1; i <= 30; i++) {
				UICamera.lastTouchPosition.x = number * i / 30f;
				Frames (1 / 60.0);
			}
			target.SendMessage ("OnDragEnd");
			Frames (1 / 60.0);
		} else if (w.Length == 2 && w [0] == "key" && Enum.TryParse (w [1], out key) && key.ToString () == w [1]) {
			// Held for exactly one frame, so GetKeyDown is true in one Update; the second frame
			// lets a scene loaded by that key start.
			Input.keyDown = key;
			Frames (1 / 60.0);
			Input.keyDown = null;
			Frames (1 / 60.0);
		} else if (w.Length == 2 && w [0] == "answer" && Enum.TryParse (w [1], out result) && result.ToString () == w [1]) {
			// The popup's handlers run at once, and no frame follows here.
			if (!AndroidPopUp.Answer (result))
				Console.WriteLine ("No popup is open");
		} else if (w.Length > 1 && (w [0] == "click" || w [0] == "drag") && target == null)
			Console.WriteLine ("No " + w [1] + " in " + Application.loadedLevelName);
		else
			Console.WriteLine ("Can't read: " + line);
	}

	// One line of what the screen shows.
	public static string Screen ()
	{
		// Reports the first enabled SpriteRenderer in the scene's creation order.
		if (Application.loadedLevelName == "talkingScene") {
			foreach (GameObject g in GameObject.scene) {
				SpriteRenderer sprite = g.GetComponent<SpriteRenderer> ();
				if (sprite != null && sprite.enabled)
					return "talkingScene: sprite " + (sprite.sprite == null ? "not loaded" : sprite.sprite.name);
			}
			return "talkingScene: no sprite";
		}
		// Relies on the objects MainScene builds; Find returns null for any that are absent.
		GameObject label = GameObject.Find ("MouthNumber"), hand = GameObject.Find ("Hand");
		// One decimal in invariant culture, for example "camera y -24.0"; the hand part, with its
		// trailing comma, appears only while the hand is active.
		return string.Format (CultureInfo.InvariantCulture, "mainScene: root {0}, camera y {1:F1}, label {2}, {3}speaker {4}",
			GameObject.Find ("UI Root").activeSelf ? "shown" : "hidden",
			GameObject.Find ("UI Camera").transform.localPosition.y,
			label.activeSelf ? label.GetComponent<UILabel> ().text : "hidden",
			hand.activeSelf ? string.Format (CultureInfo.InvariantCulture, "hand x {0:F1}, ", hand.transform.localPosition.x) : "",
			GameObject.Find ("Speaker").GetComponent<UISprite> ().spriteName);
	}
}

// Each test runs the game through the example's own scenes and commands, as a player would, then
// reads what the scripts left on their objects. The engine's state is static, so the tests run one
// at a time, each with its own PlayerPrefs file.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test, so each test gets a fresh PlayerPrefs file and a fresh
/// capture of all console output, Debug.Log included.
/// </summary>
public class Tests
{
	string prefs;
	StringWriter output = new StringWriter ();

	public Tests ()
	{
		// An empty file means no stored keys, as on a first launch.
		Prefs ("");
		Console.SetOut (output);
	}

	// A new PlayerPrefs file with these keys.
	void Prefs (string keys)
	{
		prefs = Path.GetTempFileName ();
		File.WriteAllText (prefs, keys);
		// PlayerPrefs reads this variable on every call and reloads its keys when the name
		// changes, so a later Prefs call within a test takes effect on the next read.
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", prefs);
	}

	// A new run of the game: the state a new process has, then mainScene's first frame.
	static void Run (string wav = null)
	{
		// Example.Start's zero-second frame needs an empty scene, and popups and timeScale could
		// be left over from an earlier test's dialogs.
		GameObject.scene.Clear ();
		AndroidPopUp.open.Clear ();
		Time.timeScale = 1f;
		Application.quitting = false;
		Microphone.wavFile = wav;
		// Setting null on a value-type field stores its default, so every bool, int and float of
		// GV returns to false or 0, as in a new process.
		foreach (FieldInfo f in typeof (GV).GetFields ())
			f.SetValue (Singleton<GV>.Instance, null);
		Example.Start ();
	}

	// The first launch, past its rate prompt.
	static void Launch (string wav = null)
	{
		Run (wav);
		// The first run with an empty prefs file opens the rate popup; if none is open, Answer
		// only prints a notice.
		Example.Command ("answer DECLINED");
	}

	// A 16-bit mono WAV at 44100 Hz: each level of loudness for one second.
	static string Wav (params float[] levels)
	{
		string path = Path.GetTempFileName ();
		// One second is 44100 samples, so Wav(0.01f, 0.5f) holds 88200 samples in 176400 bytes.
		int n = levels.Length * 44100;
		using (BinaryWriter w = new BinaryWriter (File.Create (path))) {
			w.Write (Encoding.ASCII.GetBytes ("RIFF"));
			// After this size field come 36 header bytes, "WAVEfmt " (8), five ints (20), "data"
			// (4) and the data size (4), then 2n bytes of samples.
			w.Write (36 + 2 * n);
			w.Write (Encoding.ASCII.GetBytes ("WAVEfmt "));
			// Flattens the five ints into their 20 bytes.
			w.Write (new int[] { 16, 0x10001, 44100, 88200, 0x100002 }.SelectMany (BitConverter.GetBytes).ToArray ());
			w.Write (Encoding.ASCII.GetBytes ("data"));
			w.Write (2 * n);
			for (int i = 0; i < n; i++)
				w.Write ((short)(levels [i / 44100] * 32767 * (i % 2 == 0 ? 1 : -1)));
		}
		return path;
	}

	static string Label ()
	{
		// Reads the text whether or not the label is active.
		return GameObject.Find ("MouthNumber").GetComponent<UILabel> ().text;
	}

	int Count (string text)
	{
		// Counts the occurrences in all output since the constructor; Split gives one more piece
		// than there are matches.
		return output.ToString ().Split (text).Length - 1;
	}

	[Fact]
	public void RingTurnsByItself ()
	{
		Launch ();
		Assert.Equal ("01/24", Label ());
		Example.Command ("wait 2");
		Assert.Equal ("24/24", Label ());
	}

	[Fact]
	public void SwipeTurnsTheRingByItsDistance ()
	{
		Launch ();
		// A 300-unit drag moves the label seven steps, from 01 to 08; the second drag goes to the
		// script on a sprite rather than to the Carousel.
		Example.Command ("drag Carousel 300");
		Assert.Equal ("08/24", Label ());
		Example.Command ("drag Sprite5 300");
		Assert.Equal ("15/24", Label ());
		Assert.False (Singleton<GV>.Instance.isExtDragging);
	}

	[Fact]
	public void TapOnAMouthOpensItsTalkingScene ()
	{
		Launch ();
		Example.Command ("click Sprite7");
		Assert.Equal (7, Singleton<GV>.Instance.selectedMouth);
		Assert.Equal ("talkingScene", Application.loadedLevelName);
	}

	[Fact]
	public void TalkingSceneShowsTheMouthForTheLoudness ()
	{
		// Loudness 0.01 for the recording's first second, 0.5 for the next.
		Launch (Wav (0.01f, 0.5f));
		Example.Command ("click Sprite7");
		Example.Command ("wait 0.5");
		Assert.Equal ("talkingScene: sprite 7/1", Example.Screen ());
		// About 1.5 s after the talking scene started, the recording is in its loud second.
		Example.Command ("wait 1");
		Assert.Equal ("talkingScene: sprite 7/8", Example.Screen ());
	}

	[Fact]
	public void BackKeyReturnsToMainScene ()
	{
		Launch (Wav (0.01f));
		Example.Command ("click Sprite3");
		Example.Command ("wait 0.2");
		Example.Command ("key Escape");
		Assert.Equal ("mainScene", Application.loadedLevelName);
	}

	[Fact]
	public void SpeakerTogglesSoundAndTheNextRunReadsIt ()
	{
		Launch ();
		Example.Command ("click Speaker");
		Assert.Equal ("soundOff", GameObject.Find ("Speaker").GetComponent<UISprite> ().spriteName);
		Assert.Contains ("isSoundEnable=-1", File.ReadAllText (prefs));
		// Run keeps the same PLAYERPREFS_FILE, so the new run reads the value the click wrote.
		Run ();
		Assert.False (Singleton<GV>.Instance.soundIsEnabled);
		Assert.Equal ("soundOff", GameObject.Find ("Speaker").GetComponent<UISprite> ().spriteName);
		Example.Command ("click Speaker");
		Assert.True (Singleton<GV>.Instance.soundIsEnabled);
		Assert.Contains ("isSoundEnable=1", File.ReadAllText (prefs));
	}

	[Fact]
	public void ExitDialogGoesOnWithNoAndQuitsWithYes ()
	{
		Launch ();
		Example.Command ("key Escape");
		// Escape opens the exit dialog; timeScale 0 stops Time.time and tweens while frames still
		// advance unscaledTime.
		Assert.Equal (0f, Time.timeScale);
		Example.Command ("answer NO");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Application.quitting);
		Example.Command ("key Escape");
		Example.Command ("answer YES");
		// Once quitting is set, Frames runs no more frames.
		Assert.True (Application.quitting);
	}

	[Theory]
	[InlineData ("RATED")]
	[InlineData ("DECLINED")]
	public void RatePromptOnFirstLaunchUntilAnswered (string answer)
	{
		Run ();
		Assert.Single (AndroidPopUp.open);
		// The prefs file is kept across Run, so each run sees the answers given before it.
		Example.Command ("answer REMIND");
		Run ();
		Assert.Single (AndroidPopUp.open);
		Example.Command ("answer " + answer);
		// The code takes a zero difference for no stored date.
		System.Threading.Thread.Sleep (10);
		Run ();
		Assert.Empty (AndroidPopUp.open);
	}

	[Fact]
	public void RatePromptAgainAfterMoreThanSevenDays ()
	{
		// sysString holds a DateTime.ToBinary value; each Prefs call here switches to a fresh file
		// that the next run reads.
		Prefs ("sysString=" + DateTime.Now.AddDays (-7).AddMilliseconds (-500).ToBinary ());
		Run ();
		Assert.Empty (AndroidPopUp.open);
		Prefs ("sysString=" + DateTime.Now.AddDays (-8).AddMilliseconds (-500).ToBinary ());
		Run ();
		Assert.Single (AndroidPopUp.open);
		// Reads the second file, which the run rewrote when it showed the prompt.
		DateTime stored = DateTime.FromBinary (long.Parse (PlayerPrefs.GetString ("sysString", "0")));
		Assert.True ((DateTime.Now - stored).TotalMinutes < 1);
	}

	[Fact]
	public void VideoAdOnceARunAndAnInterstitialEveryFourthOpening ()
	{
		AndroidAdMobController adMob = SA_Singleton<AndroidAdMobController>.instance;
		// The singleton outlives Run, so the scripts find these values; the test expects the id to
		// be replaced once the interstitial is asked for.
		adMob.IsInited = true;
		adMob.InterstisialUnitId = "another";
		Launch ();
		for (int i = 0; i < 3; i++) {
			// Each click opens talkingScene and Escape goes back, making three openings before the
			// fourth click.
			Example.Command ("click Sprite1");
			Example.Command ("key Escape");
		}
		Assert.Equal (0, Count ("interstitial"));
		Example.Command ("click Sprite1");
		Assert.Equal (1, Count ("interstitial"));
		Assert.Equal ("ca-app-pub-0000000000000000/0000000000", adMob.InterstisialUnitId);
		Assert.Equal (1, Count ("A video ad was asked for"));
	}

	[Fact]
	public void HandHintFromSixSecondsUntilTheFirstSwipe ()
	{
		Launch ();
		// Times count from Launch's first frame; 6.2 s is 372 frames.
		Example.Command ("wait 6.2");
		Assert.False (GameObject.Find ("Hand").activeSelf);
		Example.Command ("wait 0.2");
		Assert.True (GameObject.Find ("Hand").activeSelf);
		Example.Command ("wait 2.4");
		Assert.True (GameObject.Find ("Hand").activeSelf);
		Example.Command ("drag Carousel 50");
		Example.Command ("wait 5");
		Assert.False (GameObject.Find ("Hand").activeSelf);
	}

	[Fact]
	public void UiRootShowsAndItsCameraDrops ()
	{
		Launch ();
		Example.Command ("wait 0.4");
		Assert.False (GameObject.Find ("UI Root").activeSelf);
		Example.Command ("wait 0.2");
		Assert.True (GameObject.Find ("UI Root").activeSelf);
		Example.Command ("wait 2");
		// Compares to two decimal places.
		Assert.Equal (-24f, GameObject.Find ("UI Camera").transform.localPosition.y, 2);
	}

	[Theory]
	[InlineData (0.02f, 1)]
	[InlineData (0.047f, 2)]
	[InlineData (0.063f, 3)]
	[InlineData (0.08f, 4)]
	[InlineData (0.095f, 5)]
	[InlineData (0.11f, 6)]
	[InlineData (0.2f, 7)]
	[InlineData (0.5f, 8)]
	public void LoudnessBands (float level, int mouth)
	{
		// The level holds for the whole first second, so after 0.5 s the mouth reflects that level
		// alone.
		Launch (Wav (level));
		Example.Command ("click Sprite3");
		Example.Command ("wait 0.5");
		Assert.Equal ("talkingScene: sprite 3/" + mouth, Example.Screen ());
	}

	[Fact]
	public void NoMouthWhileTheWindowWouldStartAtOrBeforeZero ()
	{
		Launch (Wav (0.5f));
		Example.Command ("click Sprite3");
		// One frame after the load.
		Example.Command ("wait 0.017");
		Assert.Equal ("talkingScene: no sprite", Example.Screen ());
		Example.Command ("wait 0.017");
		// The first window's loudness is averaged with three empty frames.
		Assert.Equal ("talkingScene: sprite 3/7", Example.Screen ());
		Assert.Equal (0, Count ("Exception"));
	}

	[Fact]
	public void WithoutAMicrophoneStartFailsAndTheBackKeyStillWorks ()
	{
		Launch ();
		Example.Command ("click Sprite2");
		// Debug.Guard prints the exception and the frame goes on, so the scene keeps running.
		Assert.Equal (1, Count ("IndexOutOfRangeException"));
		Example.Command ("key Escape");
		Assert.Equal ("mainScene", Application.loadedLevelName);
	}

	[Fact]
	public void ClickOnAnotherNameKeepsTheMouthAndStillLoads ()
	{
		Launch ();
		Singleton<GV>.Instance.selectedMouth = 5;
		// Renaming changes only the name that Find and the click use; the object keeps its scripts
		// and its spriteName "7_1".
		GameObject.Find ("Sprite7").name = "Sprite25";
		Example.Command ("click Sprite25");
		Assert.Equal (5, Singleton<GV>.Instance.selectedMouth);
		Assert.Equal ("talkingScene", Application.loadedLevelName);
	}
}

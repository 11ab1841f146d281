// The start: does the engine's part. Builds the scene, starts its scripts, then passes each input
// line to the handler that the scene wires to it.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// BuildScene creates and starts the objects, and Handle turns one input line into a call on a
/// script and returns State, the text the tests match.
/// </summary>
public static class Program
{
	/// <summary>
	/// Every BuildScene sets both fields again, so Handle always reaches the toggle and slider of
	/// the newest scene.
	/// </summary>
	public static Toggle JoystickToggle;
	public static Slider SizeSlider;

	public static void Main(string[] args)
	{
		// The fixed culture makes float.Parse of input such as 0.6, and the numbers State prints,
		// use a dot on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The optional arguments are width, height and dpi, in that order; a missing one gives
		// 1920, 1080 or 160, and a non-number makes Parse throw.
		Screen.width = args.Length > 0 ? int.Parse(args[0]) : 1920;
		Screen.height = args.Length > 1 ? int.Parse(args[1]) : 1080;
		Screen.dpi = args.Length > 2 ? float.Parse(args[2]) : 160;
		BuildScene();
		Console.WriteLine(State());
		for (string line; (line = Console.ReadLine()) != null; )
		{
			Console.WriteLine(Handle(line));
		}
	}

	public static void BuildScene()
	{
		AdControl ad = new GameObject("AdControl").AddComponent<AdControl>();
		// Each AudioSource is added before its manager so that the manager's GetComponent finds
		// it; AddComponent runs Awake, which on a rebuild destroys the new copy when an instance
		// already exists.
		new GameObject("MusicManager").AddComponent<AudioSource>().gameObject.AddComponent<MusicManager>();
		new GameObject("SoundManager").AddComponent<AudioSource>().gameObject.AddComponent<SoundManager>();
		new GameObject("UserData").AddComponent<UserData>().levelMusic = new AudioClip { name = "LevelMusic" };
		Settings settings = new GameObject("CanvasController").AddComponent<Settings>();
		settings.Joystick = new GameObject("Joystick").AddComponent<RectTransform>().gameObject;
		settings.singleJoystick = settings.Joystick.AddComponent<SingleJoystick>();
		settings.ControlPad = new GameObject("ControlPad").AddComponent<RectTransform>().gameObject;
		settings.JumpButton = new GameObject("JumpButton").AddComponent<RectTransform>().gameObject;
		settings.JumpButton.AddComponent<Image>();
		settings.JumpButtonJoystick = new Sprite { name = "JumpButtonJoystick" };
		settings.JumpButtonControlPad = new Sprite { name = "JumpButtonControlPad" };
		settings.SoundButton = new GameObject("SoundButton").AddComponent<Image>().gameObject;
		JoystickToggle = settings.JoystickToggle = new GameObject("JoystickToggle").AddComponent<Toggle>();
		JoystickToggle.gameObject.AddComponent<ControlSetup>();
		settings.ControlPadToggle = new GameObject("ControlPadToggle").AddComponent<Toggle>();
		SizeSlider = new GameObject("SizeSlider").AddComponent<Slider>();
		// A script whose Awake destroyed its own object compares equal to null and is not started;
		// ad comes first, so bannerView exists before settings and changeSize start.
		foreach (MonoBehaviour script in new MonoBehaviour[] { ad, settings, SizeSlider.gameObject.AddComponent<changeSize>() })
		{
			if (script != null)
			{
				script.SendMessage("Start");
			}
		}
	}

	public static string Handle(string line)
	{
		string[] words = line.Split(' ');
		string action = words[0];
		if (action == "toggle")
		{
			// Any second word other than joystick turns the joystick toggle off; a missing word
			// throws.
			JoystickToggle.isOn = words[1] == "joystick";
			JoystickToggle.GetComponent<ControlSetup>().setupControl();
		}
		else if (action == "slider")
		{
			SizeSlider.value = float.Parse(words[1]);
			SizeSlider.GetComponent<changeSize>().changeJoystickSize();
		}
		else if (action == "drag")
		{
			// The offset goes to the stick first, and getJoystickInput then reads its direction;
			// with radius 100, drag 80 20 gives (0.8, 0.2).
			Settings.control.singleJoystick.OnDrag(new Vector2(float.Parse(words[1]), float.Parse(words[2])));
			Settings.control.getJoystickInput();
		}
		else
		{
			MethodInfo handler = typeof(Settings).GetMethod(action, Type.EmptyTypes);
			// This rejects a name with no public parameterless method, which leaves handler null,
			// and rejects methods declared on base classes, such as ToString, so only Settings'
			// own methods run; names are case-sensitive.
			if (handler?.DeclaringType != typeof(Settings))
			{
				return "no such action: " + line;
			}
			handler.Invoke(Settings.control, null);
		}
		string loaded = "";
		// The action may have loaded a scene, which destroys the scene's objects; rebuilding gives
		// State live objects to read, and clearing the name keeps the next line from rebuilding
		// again.
		if (SceneManager.loadedScene != null)
		{
			loaded = "scene " + SceneManager.loadedScene + " loaded, game scene built again\n";
			SceneManager.loadedScene = null;
			BuildScene();
		}
		return loaded + State();
	}

	/// <summary>
	/// The first line describes the controls, the second timing, sound and held buttons; with
	/// nothing held, it ends in "held:" with no space, which the tests match.
	/// </summary>
	public static string State()
	{
		Settings s = Settings.control;
		return string.Format("{0} shown, toggles joystick/pad {1}/{2}, jump sprite {3}, size {4}, scale {5}, joystick {6}, pad {7}, jump {8}\n"
			+ "timeScale {9}, sound {10}, icon {11}, music {12}, effects {13}, held:{14}{15}{16}{17}{18}",
			s.Joystick.activeSelf ? "joystick" : "pad", s.JoystickToggle.isOn, s.ControlPadToggle.isOn, s.JumpButton.GetComponent<Image>().sprite.name,
			s.JoystickSize, s.Joystick.GetComponent<RectTransform>().localScale.x, Position(s.Joystick), Position(s.ControlPad), Position(s.JumpButton),
			Time.timeScale, s.IsSoundOn, s.SoundButton.GetComponent<Image>().sprite?.name, MusicManager.instance.GetComponent<AudioSource>().isPlaying,
			SoundManager.instance.GetComponent<AudioSource>().isPlaying, s.isUpButtonPress ? " up" : "", s.isDownButtonPress ? " down" : "",
			s.isLeftButtonPress ? " left" : "", s.isRightButtonPress ? " right" : "", s.isJumpButtonPress ? " jump" : "");
	}

	static Vector2 Position(GameObject control)
	{
		return control.GetComponent<RectTransform>().anchoredPosition;
	}
}

/*
 * The tests drive the scripts through Program as the example does: each test opens a fresh scene
 * at a chosen screen size, feeds Handle console lines and matches the State text it returns. The
 * singletons survive scene loads, so Open destroys them by name first; otherwise the next
 * BuildScene's Awake calls would drop the new copies and keep the old state.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

// One class, since the scripts share static state.
public class GameTests
{
	static string Open(int width = 1920, int height = 1080, float dpi = 160)
	{
		// Once destroyed, each static instance compares equal to null, so the new copies take its
		// place; a name that is not found gives null, which the stub's Destroy ignores.
		foreach (string kept in new[] { "AdControl", "MusicManager", "SoundManager", "UserData", "CanvasController" })
		{
			Object.Destroy(GameObject.Find(kept));
		}
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Screen.width = width;
		Screen.height = height;
		Screen.dpi = dpi;
		Program.BuildScene();
		return Program.State();
	}

	[Fact]
	public void StartUpShowsTheChosenControlSizedForTheScreen()
	{
		string state = Open(1024, 768);
		Assert.StartsWith("pad shown, toggles joystick/pad False/True, jump sprite JumpButtonControlPad, size 6, scale 0.6, joystick (30, 90.3125)", state);
		Assert.Contains("icon SoundOn", state);
		Assert.Contains("size 10,", Open());
	}

	[Fact]
	public void OneSettingsSurvivesTheNextScene()
	{
		Open();
		Program.Handle("toggle joystick");
		Settings settings = Settings.control;
		Program.BuildScene();
		Assert.Same(settings, Settings.control);
		Assert.StartsWith("joystick shown", Program.State());
	}

	[Fact]
	public void JoystickToggleSwitchesTheControl()
	{
		Open();
		Assert.StartsWith("joystick shown, toggles joystick/pad True/False, jump sprite JumpButtonJoystick", Program.Handle("toggle joystick"));
		Assert.StartsWith("pad shown, toggles joystick/pad False/True, jump sprite JumpButtonControlPad", Program.Handle("toggle pad"));
	}

	[Fact]
	public void SliderSizesTheControlsAndPlacesThemAboveTheBanner()
	{
		Open(3840, 2160, 480);
		Assert.Equal(10, Program.SizeSlider.value);
		Assert.Contains("size 7, scale 0.7, joystick (30, 95), pad (30, 95), jump (-50, 115)", Program.Handle("slider 7"));
		AdControl.control.bannerView = null;
		// Without the banner, the expected positions fall from 95 to 20 and from 115 to 40, so the
		// placement depends on the banner.
		Assert.Contains("joystick (30, 20), pad (30, 20), jump (-50, 40)", Program.Handle("slider 7"));
	}

	[Fact]
	public void ButtonsStayHeldUntilReleased()
	{
		Open();
		foreach (string button in new[] { "UpButton", "DownButton", "LeftButton", "RightButton", "Jump" })
		{
			// UpButtonDown and JumpDown name Settings methods; dropping "Button" and lower-casing
			// gives up or jump, the word that State lists.
			Assert.EndsWith("held: " + button.Replace("Button", "").ToLower(), Program.Handle(button + "Down"));
			Assert.EndsWith("held:", Program.Handle(button + "Up"));
		}
	}

	[Fact]
	public void StickDirectionHoldsLeftOrRight()
	{
		Open();
		// With radius 100, these drags give (0.8, 0.2), (0.1, -0.8), (-0.6, 0.1) and (0.1, 0.9);
		// 50 50 gives (0.5, 0.5) and is expected to release the right held before it.
		Assert.EndsWith("held: right", Program.Handle("drag 80 20"));
		Assert.EndsWith("held:", Program.Handle("drag 10 -80"));
		Assert.EndsWith("held: left", Program.Handle("drag -60 10"));
		Assert.EndsWith("held:", Program.Handle("drag 10 90"));
		Program.Handle("drag 80 20");
		Assert.EndsWith("held:", Program.Handle("drag 50 50"));
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartsIt()
	{
		Open();
		Assert.Contains("timeScale 0,", Program.Handle("pauseGame"));
		Assert.Contains("timeScale 1,", Program.Handle("resumeGame"));
	}

	[Fact]
	public void SoundOffStopsTheMusicAndOnPlaysTheLevelMusic()
	{
		Open();
		AudioSource music = MusicManager.instance.GetComponent<AudioSource>();
		music.Play();
		Assert.Contains("sound False, icon SoundOff, music False", Program.Handle("soundOnOff"));
		Assert.Contains("sound True, icon SoundOn, music True", Program.Handle("soundOnOff"));
		Assert.Same(UserData.instance.levelMusic, music.clip);
	}

	[Fact]
	public void ReloadStopsEverythingAndTheNewSceneStartsOver()
	{
		Open();
		Settings settings = Settings.control;
		UserData userData = UserData.instance;
		MusicManager.instance.GetComponent<AudioSource>().Play();
		SoundManager.instance.GetComponent<AudioSource>().Play();
		Program.Handle("toggle joystick");
		Program.Handle("pauseGame");
		// The test expects reload to load the scene named Start, after which Handle builds the
		// game scene again.
		string state = Program.Handle("reload");
		Assert.StartsWith("scene Start loaded", state);
		Assert.Contains("pad shown", state);
		Assert.Contains("timeScale 1, sound True, icon SoundOn, music False, effects False", state);
		// The stub's == gives null only for destroyed objects, so even the kept Settings and
		// UserData are expected to be gone.
		Assert.True(settings == null && userData == null);
	}
}

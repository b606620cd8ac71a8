/*
 * Tests the menu scripts, each built by Host.With on an object with an AudioSource, with styles,
 * textures and clips named so that the log and Drawn show which was used. A separate Music object
 * shows whether muting also stops other music. Sound settings are strings, and several tests probe
 * how exact their values must be.
 */
using UnityEngine;
using Xunit;
using static Host;

public class MainMenuTests
{
	[Fact]
	public void MainScriptPlaysMutesRatesQuitsAndStarts()
	{
		Reset("main", "levely");
		Make("Music").AddComponent<AudioSource>().clip = Clip("other");
		MainScript menu = Set(With<MainScript>("Menu"), "car", Style("car"), "hillclimbrace", Style("title"), "start", Style("start"),
			"soundStyle", Style("sound"), "rate", Style("rate"), "sound", Tex("sound"), "soundmute", Tex("soundmute"), "button", Clip("button"));
		// The first frame plays the menu's own clip, not the Music object's.
		menu.audio.clip = Clip("arkases");
		Engine.Step();
		Assert.Equal(new[] { "Play arkases" }, Engine.log);

		// (1100,100) toggles sound: muting stops both clips and swaps the button background to
		// soundmute, and unmuting plays only the menu clip again.
		Click(1100, 100);
		Assert.Contains("Stop other", Engine.log);
		Assert.Contains("Stop arkases", Engine.log);
		Assert.Equal("soundmute", menu.soundStyle.normal.background.name);
		Engine.log.Clear();
		Click(1100, 100);
		Assert.Equal(new[] { "Play arkases" }, Engine.log);
		Assert.Equal("sound", menu.soundStyle.normal.background.name);

		// (600,600) opens the rating address, Escape quits, and (400,300) plays the button clip,
		// then loads levely.
		Click(600, 600);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.quameza.carclimbracing", Engine.log);
		Press(KeyCode.Escape);
		Assert.Equal("Quit", Engine.log[Engine.log.Count - 1]);
		Engine.log.Clear();
		Click(400, 300);
		Assert.Equal(new[] { "PlayOneShot button", "LoadLevel levely" }, Engine.log);
	}
}

public class MenuTests
{
	[Fact]
	public void MainMenuScriptClearsBannerAndStartsMutesAndQuits()
	{
		Reset("main", "levely");
		Make("Music").AddComponent<AudioSource>().clip = Clip("other");
		mainMenuScript menu = Set(With<mainMenuScript>("Menu"), "start", Style("start"), "soundStyle", Style("sound"),
			"sound", Tex("sound"), "soundmute", Tex("soundmute"), "button", Clip("button"));
		menu.audio.clip = Clip("theme");
		// A Banner value left set is cleared on the first frame; the start button at (400,400)
		// sets it to 1 again and logs it before the click and the load.
		PlayerPrefs.SetInt("Banner", 1);
		Engine.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("Banner"));
		Assert.Equal(new[] { "Play theme" }, Engine.log);

		Click(900, 560);
		Assert.Contains("Stop other", Engine.log);
		Assert.Equal("soundmute", menu.soundStyle.normal.background.name);
		Click(900, 560);
		Assert.Equal("Play theme", Engine.log[Engine.log.Count - 1]);
		Assert.Equal("sound", menu.soundStyle.normal.background.name);
		Press(KeyCode.Escape);
		Assert.Equal("Quit", Engine.log[Engine.log.Count - 1]);

		Engine.log.Clear();
		Click(400, 400);
		Assert.Equal(1, PlayerPrefs.GetInt("Banner"));
		Assert.Equal(new[] { "Log Banner", "PlayOneShot button", "LoadLevel levely" }, Engine.log);
	}

	static MenuTest Menu()
	{
		Reset("main", "levely");
		return Set(With<MenuTest>("Menu"), "mySkin", Skin(), "btn_click", Clip("click"), "musicOff", Make("MusicOff"), "helpText", Tex("help"));
	}

	[Fact]
	public void MenuTestStartsSettingsMoreGamesHelpAndQuit()
	{
		MenuTest menu = Menu();
		Engine.Step();
		Assert.Equal("True", PlayerPrefs.GetString("Sound Status"));

		// (500,650) opens the settings panel (style10); (640,435) flips Music On between "True"
		// and "False", showing musicOff while it is off; (640,525) closes back to style2.
		Click(500, 650);
		Assert.True(Drawn("style10"));
		PlayerPrefs.SetString("Music On", "True");
		Click(640, 435);
		Assert.Equal("False", PlayerPrefs.GetString("Music On"));
		Assert.True(menu.musicOff.active);
		Click(640, 435);
		Assert.Equal("True", PlayerPrefs.GetString("Music On"));
		Assert.False(menu.musicOff.active);
		Click(640, 525);
		Engine.Step();
		Assert.True(Drawn("style2") && !Drawn("style10"));

		Click(800, 650);
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en", Engine.log);
		Click(1100, 650);
		Assert.True(Drawn("DrawTexture (0,0,1280,720) \"\" help"));
		Press(KeyCode.Space);
		Assert.False(Drawn("help"));

		Press(KeyCode.Escape);
		Assert.True(Drawn("style12"));
		Click(600, 360);
		Assert.Contains("Quit", Engine.log);

		Engine.log.Clear();
		Menu();
		Engine.Step();
		Click(150, 650);
		// This start button logs the load before the click sound.
		Assert.Equal(new[] { "LoadLevel levely", "PlayOneShot click" }, Engine.log);
	}

	[Fact]
	public void MenuTestKeepsAnExactFalseAndClicksOnlyWhenSoundIsOn()
	{
		// Only an exact "False" survives the first frame; "false" or an empty value becomes
		// "True".
		foreach (string stored in new[] { "False", "false", "" })
		{
			Menu();
			PlayerPrefs.SetString("Sound Status", stored);
			Engine.Step();
			Assert.Equal(stored == "False" ? "False" : "True", PlayerPrefs.GetString("Sound Status"));
		}

		Menu();
		Engine.Step();
		Click(500, 650);
		Engine.log.Clear();
		// (640,356) toggles Sound Status: switching it off plays nothing and switching it on plays
		// the click, so the click follows the new setting.
		Click(640, 356);
		Assert.Equal("False", PlayerPrefs.GetString("Sound Status"));
		Assert.Empty(Engine.log);
		Click(640, 356);
		Assert.Equal("True", PlayerPrefs.GetString("Sound Status"));
		Assert.Equal(new[] { "PlayOneShot click" }, Engine.log);
	}

	[Fact]
	public void MenuTestQuitCancelReturnsToTheOpenPanelAndEmptyClicksDoNothing()
	{
		MenuTest menu = Menu();
		Engine.Step();
		Click(500, 650);
		// Escape from open settings shows the quit panel and hides style11; cancel at (600,470)
		// brings style11 back without the main screen's style2.
		Press(KeyCode.Escape);
		Assert.True(Drawn("style12") && !Drawn("style11"));
		Click(600, 470);
		Engine.Step();
		Assert.False(menu.isQuit);
		Assert.True(Drawn("style11") && !Drawn("style2"));

		Engine.log.Clear();
		// A click on no button logs nothing, leaves Set_Bool true and does not quit.
		Click(640, 100);
		Assert.Empty(Engine.log);
		Assert.True(menu.Set_Bool && !menu.isQuit);
	}

	[Fact]
	public void SelectionLoadsTheModesAndHome()
	{
		foreach (var (x, y, scene) in new[] { (400f, 300f, "a"), (900f, 300f, "b"), (1000f, 650f, "main") })
		{
			Reset("main", "levely", "a", "x", "b");
			Set(With<selection>("Modes"), "mySkin", Skin(), "btn_click", Clip("click"));
			// Sound is off only in the home case, so this test cannot tell whether the home button
			// would play a click.
			PlayerPrefs.SetString("Sound Status", scene == "main" ? "False" : "True");
			Engine.Step();
			// Time is stopped before the clicks; the empty click does nothing, and each button
			// sets timeScale back to 1 as it loads.
			Time.timeScale = 0;
			Click(640, 100);
			Assert.Empty(Engine.log);
			Click(x, y);
			Assert.Equal(1, Time.timeScale);
			Assert.Equal(scene == "main" ? new[] { "LoadLevel main" } : new[] { "LoadLevel " + scene, "PlayOneShot click" }, Engine.log);
		}
	}

	[Fact]
	public void GuiPlaysSharesAndShowsMore()
	{
		Reset("main", "levely");
		Set(Make("Menu").AddComponent<gui>(), "background", Tex("background"), "skin", Skin());
		Click(100, 500);
		Click(100, 620);
		Click(100, 400);
		Assert.Equal(new[] {
			"OpenURL https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.exampledev.offroad.hill.climb.rescue911",
			"OpenURL https://play.google.com/store/search?q=exampledev&c=apps",
			"LoadLevel levely" }, Engine.log);
	}

	[Fact]
	public void BackgroundMusicShowsMusicOffUnlessMusicIsExactlyOn()
	{
		foreach (string stored in new[] { "True", "False", "true", null })
		{
			Reset();
			GameObject musicOff = Make("MusicOff");
			// musicOff starts opposite to its expected state, so each case must change it: only an
			// exact "True" hides it, while "true" or no stored value leaves it shown.
			musicOff.SetActive(stored == "True");
			Set(Make("Music").AddComponent<BackgroundMusic>(), "musicOff", musicOff);
			if (stored != null) PlayerPrefs.SetString("Music On", stored);
			Engine.Step();
			Assert.Equal(stored != "True", musicOff.active);
		}
	}
}

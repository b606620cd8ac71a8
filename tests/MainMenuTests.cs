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
		menu.audio.clip = Clip("arkases");
		Engine.Step();
		Assert.Equal(new[] { "Play arkases" }, Engine.log);

		Click(1100, 100);
		Assert.Contains("Stop other", Engine.log);
		Assert.Contains("Stop arkases", Engine.log);
		Assert.Equal("soundmute", menu.soundStyle.normal.background.name);
		Engine.log.Clear();
		Click(1100, 100);
		Assert.Equal(new[] { "Play arkases" }, Engine.log);
		Assert.Equal("sound", menu.soundStyle.normal.background.name);

		Click(600, 600);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.quameza.carclimbracing", Engine.log);
		Press(KeyCode.Escape);
		Assert.Equal("Quit", Engine.log[Engine.log.Count - 1]);
		Engine.log.Clear();
		Click(400, 300);
		Assert.Equal(new[] { "PlayOneShot button", "LoadLevel levely" }, Engine.log);
	}
}

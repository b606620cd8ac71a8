using UnityEngine;
using Xunit;
using static Host;

public class LevelEndTests
{
	static T Car<T>() where T : Component, new()
	{
		GameObject car = Make("Car");
		car.AddComponent<Rigidbody>();
		return Set(car.AddComponent<T>(), "guiSkin", Skin(), "levelclear", Tex("levelclear"), "TimeOut", Tex("TimeOut"), "LevelFail", Tex("LevelFail"));
	}

	[Fact]
	public void FinishTriggerShowsTheClearPanelAndItsButtonsLoad()
	{
		Reset("main", "levely", "a1");
		finishScript end = Car<finishScript>();
		Engine.Step();
		end.gameObject.SendMessage("OnTriggerEnter", Box("Wall", "Untagged", Vector3.zero));
		Engine.Step();
		Assert.False(end.complete || Drawn("levelclear"));

		end.gameObject.SendMessage("OnTriggerEnter", Box("Goal", "Finish", Vector3.zero));
		Engine.Step();
		Assert.True(Drawn("DrawTexture (384,108,512,504) \"\" levelclear"));
		Assert.Equal(RigidbodyConstraints.FreezeAll, end.rigidbody.constraints);
		Assert.Equal(1, PlayerPrefs.GetInt("show"));
		Assert.Equal(1, PlayerPrefs.GetInt("s2"));

		Click(640, 320);
		Assert.Equal("LoadLevel levely", Engine.log[Engine.log.Count - 1]);
		Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));

		Reset("main", "levely", "a1");
		end = Car<finishScript>();
		end.complete = true;
		Click(640, 470);
		Assert.Equal("LoadLevel main", Engine.log[Engine.log.Count - 1]);
	}
}

/*
 * Checks labels and a bar that show saved progress from PlayerPrefs, the splash screen's timed
 * scene load, and the briefing that types the saved objective with a sound. Each label is a Text
 * with its label script added on the same object. Values are saved before the objects are built,
 * and a frame is stepped before anything is read.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests : Scene
{
	/// <summary>
	/// The Text comes first and the script T goes on the same object. The Text is returned because
	/// tests read only its text.
	/// </summary>
	static Text Label<T>() where T : Component, new()
	{
		Text label = Add<Text>();
		label.gameObject.AddComponent<T>();
		return label;
	}

	[Fact]
	public void LabelsShowSavedProgress()
	{
		PlayerPrefs.SetInt("Coins", 40);
		PlayerPrefs.SetInt("Money", 900);
		PlayerPrefs.SetFloat("Energy", 0.5f);
		PlayerPrefs.SetInt("Rank", 3);
		PlayerPrefs.SetString("LevelName", "Desert");
		PlayerPrefs.SetString("LevelObjective", "Destroy the convoy");
		PlayerPrefs.SetInt("MissionSelected", 2);
		PlayerPrefs.SetInt("CompletedChallenges2", 1);
		PlayerPrefs.SetInt("TotalChallenges2", 3);
		Text coins = Label<SetCoinsText>(), money = Label<SetMoneyText>(), rank = Label<SetRankText>();
		Text name = Label<SetLevelName>(), objective = Label<SetMissionObjective>(), mission = Label<MissionObjectiveText>();
		Text challenges = Label<SetValueChallegesCom>();
		Image energy = Add<Image>();
		energy.gameObject.AddComponent<SetEnergyBar>();
		Engine.Step(Engine.FrameTime);
		// Challenges is called directly. It must show the saved CompletedChallenges2 and
		// TotalChallenges2 as 1/3.
		challenges.GetComponent<SetValueChallegesCom>().Challenges();

		// Rank 3 must read Squadron Leader and MissionSelected 2 must read Mission two Objective.
		Assert.Equal(new[] { "40", "900", "Squadron Leader", "Desert", "Destroy the convoy", "Mission two Objective", "1/3" },
			new[] { coins.text, money.text, rank.text, name.text, objective.text, mission.text, challenges.text });
		Assert.Equal(0.5f, energy.fillAmount);

		PlayerPrefs.SetInt("Coins", 55);
		PlayerPrefs.SetInt("Money", 1000);
		PlayerPrefs.SetFloat("Energy", 7f);
		// Coins and money labels refresh later, between 1.9 s and 3.1 s. Energy 7 ends as a full
		// bar because Image.fillAmount clamps to 0..1.
		Engine.Run(1.9f);
		Assert.Equal("40", coins.text);
		Engine.Run(1.2f);
		Assert.Equal(new[] { "55", "1000" }, new[] { coins.text, money.text });
		Assert.Equal(1f, energy.fillAmount);
	}

	[Fact]
	public void LabelsFallBackOutsideTheirRanges()
	{
		// Rank 6 must still show Air Chief Marshal. Mission 13 must leave the label's own text in
		// place.
		PlayerPrefs.SetInt("Rank", 6);
		PlayerPrefs.SetInt("MissionSelected", 13);
		Text rank = Label<SetRankText>(), mission = Label<MissionObjectiveText>();
		mission.text = "Briefing";
		Engine.Step(Engine.FrameTime);
		Assert.Equal("Air Chief Marshal", rank.text);
		Assert.Equal("Briefing", mission.text);
	}

	[Fact]
	public void SplashLoadsTheNextSceneAfterFiveSeconds()
	{
		Add<TaptoContinue>();
		// Scene index 1 must be loaded between 4.9 s and 5.1 s.
		Engine.Run(4.9f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}

	static Typing Briefing()
	{
		// Text and AudioSource are added before Typing, on one object. One frame is stepped before
		// returning.
		Typing typing = Add<Text>().gameObject.AddComponent<AudioSource>().gameObject.AddComponent<Typing>();
		Engine.Step(Engine.FrameTime);
		return typing;
	}

	[Fact]
	public void BriefingTypesTheObjectiveWithItsSoundAndRepeats()
	{
		PlayerPrefs.SetString("LevelObjective", "Go");
		Typing typing = Briefing();
		Text text = typing.GetComponent<Text>();
		AudioSource sound = typing.GetComponent<AudioSource>();
		// After the first frame one letter shows and the typing sound plays.
		Assert.Equal("G", text.text);
		Assert.True(sound.isPlaying);

		// "Go" is done within 0.1 s and the sound stops. The text then holds until between 5.9 s
		// and 6.1 s, when typing restarts from one letter with sound.
		Engine.Run(0.1f);
		Assert.Equal("Go", text.text);
		Assert.False(sound.isPlaying);

		Engine.Run(5.8f);
		Assert.Equal("Go", text.text);
		Engine.Run(0.2f);
		Assert.Equal("G", text.text);
		Assert.True(sound.isPlaying);

		Engine.Run(0.1f);
		// A direct startTyping call restarts from the first letter after one frame and again
		// finishes within 0.1 s.
		typing.startTyping();
		Engine.Step(Engine.FrameTime);
		Assert.Equal("G", text.text);
		Engine.Run(0.1f);
		Assert.Equal("Go", text.text);
		Assert.False(sound.isPlaying);
	}

	[Fact]
	public void BriefingWithNoObjectiveTypesNothing()
	{
		// With no LevelObjective saved, GetString gives an empty string, so seven seconds must
		// still leave the label empty.
		Typing typing = Briefing();
		Engine.Run(7f);
		Assert.Equal("", typing.GetComponent<Text>().text);
	}
}

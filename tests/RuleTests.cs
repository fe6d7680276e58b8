/*
 * Pins each rule by moving a spike, wall, coin or player with Move, or by writing a saved int or
 * the distance field straight in, and then checks both sides of the threshold.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The rules the jobs rest on: cooldowns, ground checks, deaths and restarts, finish progress,
/// distance speed bands, languages and the menu toggles.
/// </summary>
public class RuleTests
{
	[Fact]
	public void JumpAndThrowWaitOutTheirCooldowns()
	{
		Start(2);
		// At 3.1 s neither key acts; 0.4 s later a knife flies, one 0.2 s after it is refused, and
		// 0.4 s after the first both a knife and a jump go through.
		Do("wait 3.1", "key LeftArrow", "key RightArrow");
		Assert.Equal(0.5f, At("limi").y, 1);
		Assert.Equal(0, Count("bullet(Clone)"));
		Do("wait 0.4", "key RightArrow", "wait 0.2", "key RightArrow");
		Assert.Equal(1, Count("bullet(Clone)"));
		Do("wait 0.2", "key RightArrow", "key LeftArrow", "wait 0.2");
		Assert.Equal(2, Count("bullet(Clone)"));
		Assert.True(At("limi").y > 1);
	}

	[Fact]
	public void JumpsOnlyFromTheGround()
	{
		Start(2);
		// A second jump in the air, by key or button, adds no lift.
		Do("wait 3.5", "key LeftArrow", "wait 0.5");
		float rising = Get<Rigidbody2D>("limi").velocity.y;
		Do("key LeftArrow", "tap but1");
		Assert.True(Get<Rigidbody2D>("limi").velocity.y < rising);
		Start(15);
		Do("wait 3", "hold LeftArrow 1");
		Assert.True(Get<Rigidbody2D>("limi2").velocity.y < 2);
	}

	[Fact]
	public void NoCoinIsScoredOnceDead()
	{
		Start(2);
		// A spike at x 3 kills before 3.5 s; a coin then put on the dead player is neither scored
		// nor removed.
		Move("spike", 3, 0.25f);
		Do("wait 3.5");
		Assert.False(Get<CharacterControllerScript>("limi").Life);
		Move("coin6", At("limi").x, 0.5f);
		Do("wait 0.1");
		Assert.Equal(0, Get<CharacterControllerScript>("limi").ochki);
		Assert.Equal(1, Count("coin6"));
	}

	[Fact]
	public void RestartComesTwoSecondsAfterDeath()
	{
		Start(2);
		Move("spike", 3, 0.25f);
		while (Get<CharacterControllerScript>("limi").Life) Do("wait 0.0167");
		// After death, only Start's load is logged for 1.9 s, and the reload follows within 0.2 s.
		Do("wait 1.9");
		Assert.Single(Printed.FindAll(p => p == "load 2"));
		Do("wait 0.2");
		Assert.Equal(2, Printed.FindAll(p => p == "load 2").Count);
	}

	[Fact]
	public void StandingStillKillsInWorldOneAndFallsAndMonstersKillEverywhere()
	{
		Start(2);
		// A wall at x 5 kills in scene 2 but not in scene 15; in scene 15, a player put at x 96
		// lives at 5 s and is dead by 6 s.
		Move("wall", 5, 0.5f);
		Do("wait 4");
		Assert.False(Get<CharacterControllerScript>("limi").Life);
		Start(15);
		Move("wall", 5, 0.5f);
		Do("wait 4");
		Assert.True(Get<CharacterControllerScript2>("limi2").Life);
		Start(15);
		Move("limi2", 96, 0.5f);
		Do("wait 5");
		Assert.True(Get<CharacterControllerScript2>("limi2").Life);
		Do("wait 1");
		Assert.False(Get<CharacterControllerScript2>("limi2").Life);
		Start(15);
		Do("wait 5", "wait 2");
		Assert.Equal(2, Printed.FindAll(p => p == "load 15").Count);
	}

	[Fact]
	public void FinishUnlocksOnlyBelowTheLevelAndSavesTheScoreOnce()
	{
		// Scene 3's finish raises a saved level of 1 to 2 but keeps 2, and adds the 10 points only
		// once.
		foreach ((int saved, int unlocked) in new[] { (2, 2), (1, 2) })
		{
			Start(3);
			PlayerPrefs.SetInt("World1Level", saved);
			PlayerPrefs.SetInt("TotalMoney", 100);
			Do("wait 4.5");
			Move("limi", 121, 0.5f);
			Do("wait 10");
			Assert.Equal(unlocked, PlayerPrefs.GetInt("World1Level"));
			Assert.Equal(110, PlayerPrefs.GetInt("TotalMoney"));
		}
	}

	[Fact]
	public void DistanceRaisesSpeedByBandsOnlyWhileRunning()
	{
		Start(24);
		Do("wait 0.1");
		Distance distance = Get<Distance>("distance");
		// Distance 150 gives timeScale 1.1 and 850 gives 1.45; 450 set while paused waits for
		// continue, which then applies 1.25.
		distance.dis = 150;
		Do("wait 0.1");
		Assert.Equal(1.1f, Time.timeScale);
		distance.dis = 850;
		Do("wait 0.1");
		Assert.Equal(1.45f, Time.timeScale);
		distance.dis = 450;
		Do("key Escape", "wait 0.1");
		Assert.Equal(0, Time.timeScale);
		Do("tap butcontinue");
		Assert.Equal(1.25f, Time.timeScale);
	}

	[Fact]
	public void OtherLanguageValuesLeaveTextsAlone()
	{
		Start(1);
		// Language 3 matches neither translation, so a hand-set label stays and the distance text
		// stays empty.
		PlayerPrefs.SetInt("Language", 3);
		Get<GUIText>("world1text").text = "scene";
		Do("wait 0.1");
		Assert.Equal("scene", Get<GUIText>("world1text").text);
		Start(24);
		PlayerPrefs.SetInt("Language", 3);
		Do("wait 1");
		Assert.Equal("", Get<GUIText>("distance").text);
	}

	[Fact]
	public void MenuTogglesFlipOncePerTapEitherWay()
	{
		Start(1);
		// Each tap flips its toggle once, and a further tap turns sound back to 0.
		Do("wait 0.1", "tap butsoundOn", "tap butsoundOff", "tap langE", "tap langR");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOnOff"));
		Assert.Equal(2, PlayerPrefs.GetInt("Language"));
		Do("tap butsoundOn");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOnOff"));
	}
}

/*
 * Plays each job as a player would. Every test opens a scene with Start and feeds Do commands:
 * wait seconds, tap a named GUI texture, press or hold a key, set the screen size, or lose focus.
 * It then checks scene objects through Get, Shown, At and Count, the ints in PlayerPrefs, and
 * Printed, where the host logs lines such as sound names, scene loads, opened addresses and quit.
 * The engine state is static, so each test relies on Start to begin its scene and to clear Printed
 * first.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// One test a job of ../shared/jobs.md, in its order.
/// </summary>
public class JobTests
{
	[Fact]
	public void IntroShowsStudioTitleAndPlayThatOpensTheMenu()
	{
		Start(0);
		// The title reads Studio at 2.5 s and Present at 6.5 s, and it is hidden by 10 s, when the
		// main text shows but the play button is not yet up.
		Do("wait 2.5");
		Assert.Equal("Studio", Get<GUIText>("text2").text);
		Assert.True(Get<GUIText>("text2").enabled);
		Do("wait 4");
		Assert.Equal("Present", Get<GUIText>("text2").text);
		Do("wait 3.5");
		Assert.False(Get<GUIText>("text2").enabled);
		Assert.True(Get<GUIText>("text").enabled);
		Assert.False(Shown("butplay"));
		Do("wait 1", "tap butplay");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void IntroSkipsOnATouch()
	{
		Start(0);
		// A tap at 1 s ends the intro at once: the music stops, the camera Animator turns off, the
		// camera sits at y 24, and the play button appears within a second.
		Do("wait 1", "tap butplay", "wait 0.1");
		Assert.False(Get<AudioSource>("music").isPlaying);
		Assert.False(Get<Animator>("cam").enabled);
		Assert.Equal(24, At("cam").y);
		Assert.True(Get<GUIText>("text").enabled);
		Do("wait 1");
		Assert.True(Shown("butplay"));
	}

	[Fact]
	public void MusicToggleIsSavedAndFollowedByLevels()
	{
		Start(1);
		// Music off saves MusicOnOff as 0, and scenes 2 and 15 then keep their pause music silent;
		// music on saves 1 and restarts the menu music.
		Do("wait 0.1", "tap butmusicOn");
		Assert.Equal(0, PlayerPrefs.GetInt("MusicOnOff"));
		Assert.True(Shown("butmusicOff"));
		Assert.False(Get<AudioSource>("music").isPlaying);
		Do("tap butworld1", "wait 0.1");
		Assert.False(Get<AudioSource>("pause").isPlaying);
		Host.Load(15);
		Do("wait 0.1");
		Assert.False(Get<AudioSource>("pause").isPlaying);
		Host.Load(1);
		Do("wait 0.1", "tap butmusicOff");
		Assert.Equal(1, PlayerPrefs.GetInt("MusicOnOff"));
		Assert.True(Get<AudioSource>("music").isPlaying);
	}

	[Fact]
	public void SoundOffSilencesThePlayerAndTheFinish()
	{
		Start(1);
		// With sound off, the first 4.5 s of scene 2 still score two coins at 5 points each, but
		// print no coin sound, and the finish AudioSource is disabled.
		Do("wait 0.1", "tap butsoundOn", "tap butworld1", "wait 4.5");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOnOff"));
		Assert.Equal(10, Get<CharacterControllerScript>("limi").ochki);
		Assert.DoesNotContain("sound coinsound", Printed);
		Assert.False(Get<AudioSource>("finish").enabled);
	}

	[Fact]
	public void LanguageToggleSwitchesLabelsAndIsFollowedByDistance()
	{
		Start(1);
		// langE saves Language 1, switches the labels to Cyrillic and shows langR; scene 24 then
		// words its distance the same way.
		Do("wait 0.1", "tap langE", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("Language"));
		Assert.Equal("Мир - 1", Get<GUIText>("world1text").text);
		Assert.True(Shown("langR"));
		Do("tap butworld3", "wait 1");
		Assert.StartsWith("Пройденное расстояние:", Get<GUIText>("distance").text);
	}

	[Fact]
	public void HelpOpensTheManualAndATapClosesIt()
	{
		Start(1);
		Do("wait 0.1", "tap buthelp", "wait 0.1");
		Assert.True(Shown("manual"));
		Assert.False(Shown("butworld1"));
		Assert.False(Get<Menu1Button>("scriptsmenu").enabled);
		Do("tap manual");
		Assert.False(Shown("manual"));
		Assert.True(Shown("butworld1"));
		Assert.True(Get<Menu1Button>("scriptsmenu").enabled);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LikeAndSiteOpenTheirAddressesAndQuitQuits()
	{
		Start(1);
		Do("wait 0.1", "tap butlike", "tap butweb", "tap butquit");
		// Reading from index 1 skips the first line logged after Start, so the three taps give two
		// opened addresses and quit, in tap order.
		Assert.Equal(new[] { "open https://play.google.com/store/apps/details?id=com.example.limirun", "open http://studio.example/", "quit" }, Printed.GetRange(1, 3));
		Assert.True(Host.QuitAsked);
	}

	[Fact]
	public void WorldButtonsOpenTheirScenes()
	{
		// Each button gets a fresh menu, so worlds 1, 2 and 3 are checked alone against scenes 2,
		// 15 and 24.
		foreach ((string button, int level) in new[] { ("butworld1", 2), ("butworld2", 15), ("butworld3", 24) })
		{
			Start(1);
			Do("wait 0.1", "tap " + button);
			Assert.Equal(level, Application.loadedLevel);
		}
	}

	[Fact]
	public void ProgressKeysSetAndClearTheSavedLevel()
	{
		Start(1);
		Do("key H");
		Assert.Equal(30, PlayerPrefs.GetInt("World1Level"));
		Do("key Delete");
		Assert.Equal(0, PlayerPrefs.GetInt("World1Level"));
		Assert.Equal(new[] { "SaveLevel Full Complete", "SaveLevel Clear" }, Printed.GetRange(1, 2));
	}

	[Fact]
	public void GuiScalesFromTheLayoutAndWhenTheScreenChanges()
	{
		Start(1);
		// Laid-out values scale with the screen: at 640x360 each is a third of its 1920x1080
		// value, so the inset goes from 285,600,300,300 to 95,200,100,100 and the font from 45 to
		// 15.
		Do("screen 1920 1080");
		Assert.Equal(new Rect(285, 600, 300, 300), Get<GUITexture>("butworld1").pixelInset);
		Assert.Equal(45, Get<GUIText>("world2text").fontSize);
		Do("screen 640 360");
		Assert.Equal(new Rect(95, 200, 100, 100), Get<GUITexture>("butworld1").pixelInset);
		Assert.Equal(new Rect(270, 200, 100, 100), Get<GUITexture>("butworld2").pixelInset);
		Assert.Equal(new Vector2(275, 190), Get<GUIText>("world2text").pixelOffset);
		Assert.Equal(15, Get<GUIText>("world2text").fontSize);
		Assert.Equal(new Rect(170, 10, 300, 166.66667f), Get<GUITexture>("manual").pixelInset);
	}

	[Fact]
	public void CountdownHoldsThePlayerThenLetsHimRun()
	{
		// In scene 2's countdown the label reads 3 at 1 s and 2 at 2 s, with the player hidden and
		// stopped and no pause button; by 3.5 s all are on and the player has passed x 2.
		Start(2);
		Do("wait 1");
		Assert.Equal("3", Get<GUIText>("intro").text);
		Assert.False(Get<SpriteRenderer>("limi").enabled);
		Assert.False(Get<CharacterControllerScript>("limi").enabled);
		Assert.False(Shown("pausbut"));
		Do("wait 1");
		Assert.Equal("2", Get<GUIText>("intro").text);
		Do("wait 1.5");
		Assert.False(Get<GUIText>("intro").enabled);
		Assert.True(Get<SpriteRenderer>("limi").enabled);
		Assert.True(Get<Paused>("pause").enabled);
		Assert.True(Shown("pausbut"));
		Assert.True(At("limi").x > 2);
		// Scene 15 holds its countdown with timeScale 0 and restores 1 afterwards, with Paused2 in
		// place of Paused.
		Start(15);
		Do("wait 1");
		Assert.Equal(0, Time.timeScale);
		Do("wait 2");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Get<Paused2>("pause").enabled);
	}

	[Fact]
	public void PlayerRunsAndJumpsByButtonOrKey()
	{
		Start(2);
		Do("wait 3.5");
		// The runner holds x speed 8; but1 or LeftArrow lifts it above y 2 within 0.3 s, and a
		// held LeftArrow does the same in scene 15.
		Assert.Equal(8, Get<Rigidbody2D>("limi").velocity.x);
		Do("tap but1", "wait 0.3");
		Assert.True(At("limi").y > 2);
		Do("wait 2", "key LeftArrow", "wait 0.3");
		Assert.True(At("limi").y > 2);
		Start(15);
		Do("wait 3", "hold LeftArrow 2.3");
		Assert.True(At("limi2").y > 0.6f);
	}

	[Fact]
	public void PlayerThrowsKnivesByButtonOrKey()
	{
		Start(2);
		// RightArrow throws a knife with its sound, and but2 throws another 0.5 s later; within
		// 0.1 s a knife is over a unit ahead of the player.
		Do("wait 3.5", "key RightArrow");
		Assert.Equal(1, Count("bullet(Clone)"));
		Assert.Contains("sound knifesound", Printed);
		Do("wait 0.5", "tap but2");
		Assert.Equal(2, Count("bullet(Clone)"));
		Do("wait 0.1");
		Assert.True(At("bullet(Clone)").x > At("limi").x + 1);
	}

	[Fact]
	public void CoinsScoreFiveEachAndSleepOffScreen()
	{
		Start(2);
		Do("wait 0.1");
		// At y 30 the coin stays put, asleep off screen; at y 5 it falls below 4.
		Move("coin10", 10, 30);
		Do("wait 0.5");
		Assert.Equal(30, At("coin10").y, 1);
		Move("coin10", 10, 5);
		Do("wait 0.5");
		Assert.True(At("coin10").y < 4);
		// Both coins are taken: 2 times 5 points make 10, with two pluscoin clones and two coin
		// sounds.
		Do("wait 3.4");
		Assert.Equal(10, Get<CharacterControllerScript>("limi").ochki);
		Assert.Equal(0, Count("coin6") + Count("coin10"));
		Assert.Equal(2, Count("pluscoin(Clone)"));
		Assert.Equal(2, Printed.FindAll(p => p == "sound coinsound").Count);
	}

	[Fact]
	public void SpikeKillsAndTheLevelRestarts()
	{
		Start(2);
		// The spike kills by 8 s, plays gameover and stops the pause music; 2.1 s later the scene
		// reloads, so load 2 is logged twice, counting Start's.
		Do("wait 8");
		Assert.False(Get<CharacterControllerScript>("limi").Life);
		Assert.Contains("sound gameover", Printed);
		Assert.False(Get<AudioSource>("pause").isPlaying);
		Do("wait 2.1");
		Assert.Equal(2, Printed.FindAll(p => p == "load 2").Count);
	}

	[Fact]
	public void PauseFreezesAndTheMenuResumesExitsOrRestarts()
	{
		Start(2);
		// Escape pauses: timeScale 0, pause screen and continue shown, pausbut hidden, music
		// stopped; the player then stays put, and Escape again resumes.
		Do("wait 4", "key Escape");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Get<SpriteRenderer>("pausetex").enabled);
		Assert.True(Shown("butcontinue"));
		Assert.False(Shown("pausbut"));
		Assert.False(Get<AudioSource>("pause").isPlaying);
		float x = At("limi").x;
		Do("wait 1");
		Assert.Equal(x, At("limi").x);
		Do("key Escape", "wait 0.1");
		Assert.True(At("limi").x > x);
		// A Began touch inside pausbut's screen rect is fed for one frame before the tap, and the
		// tap still pauses.
		Rect pausbut = Get<GUITexture>("pausbut").ScreenRect();
		Host.Touch(new Vector2(pausbut.x + 1, pausbut.y + 1), TouchPhase.Began);
		Host.Frame();
		Do("tap pausbut");
		Assert.Equal(0, Time.timeScale);
		Do("tap butcontinue", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("butcontinue"));
		Assert.True(Get<AudioSource>("pause").isPlaying);
		// Exit from a focus-loss pause returns to scene 1 at timeScale 1; in scene 24 focus loss
		// pauses too, and restart logs a second load 24.
		Do("focus off", "tap butexit");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Start(24);
		Do("wait 1", "focus off");
		Assert.Equal(0, Time.timeScale);
		Do("tap butcontinue");
		Assert.Equal(1, Time.timeScale);
		Do("key Escape", "tap butrestart");
		Assert.Equal(2, Printed.FindAll(p => p == "load 24").Count);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FinishSavesTheScoreUnlocksAndOffersTheNextLevel()
	{
		Start(2);
		// Language 2 gives English text. Jumps at 6.85, 11.85 and 14.35 s reach the finish; its 10
		// points join the saved 100, shown as 0000110, and World1Level becomes 1.
		PlayerPrefs.SetInt("Language", 2);
		PlayerPrefs.SetInt("TotalMoney", 100);
		Do("wait 6.85", "key LeftArrow", "wait 5", "key LeftArrow", "wait 2.5", "key LeftArrow", "wait 4");
		Assert.Contains("sound winer", Printed);
		Do("wait 2.1");
		Assert.Equal("Total score: 0000110", Get<GUIText>("totscore").text);
		Assert.Equal(110, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal(1, PlayerPrefs.GetInt("World1Level"));
		Assert.True(Count("salE(Clone)") > 0);
		Assert.False(Shown("butnext"));
		// The next button shows 4 s after exit and restart, and leads to scene 3.
		Do("wait 4");
		Assert.True(Shown("butexit") && Shown("butrestart") && Shown("butnext"));
		Do("tap butnext");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void CameraFollowsCloudsDriftAndTheFinishZooms()
	{
		Start(2);
		Do("wait 5");
		// The camera leads the player by 5, and the clouds sit 1.4 to 1.7 left of it; at x 121 the
		// camera zooms to size 7 and stops following.
		Assert.Equal(5, At("cam").x - At("limi").x, 3);
		Assert.InRange(At("clouds").x - At("cam").x, -1.7f, -1.4f);
		Move("limi", 121, 0.5f);
		Do("wait 0.2");
		Assert.Equal(7, Get<Camera>("cam").orthographicSize);
		float x = At("cam").x;
		Do("wait 1");
		Assert.Equal(x, At("cam").x);
	}

	[Fact]
	public void TwoKnivesKillAMonsterAndWalkersWalkOnlyWhenSeen()
	{
		Start(15);
		// Two knives 0.4 s apart kill the monster, leaving one smoke clone, a death sound and a
		// score of 20; monster2 waits at x 60 until limi2 comes near.
		Do("wait 3", "key RightArrow", "wait 0.4", "key RightArrow", "wait 1");
		Assert.Equal(0, Count("monster"));
		Assert.Equal(1, Count("smoke(Clone)"));
		Assert.Equal(20, Get<CharacterControllerScript2>("limi2").ochki);
		Assert.Contains("sound deadmonster", Printed);
		Assert.Equal(60, At("monster2").x);
		Move("limi2", 48, 0.5f);
		Do("wait 1");
		Assert.True(At("monster2").x < 59.5f);
	}

	[Fact]
	public void EndlessSpawnsSkyCloudsAndPlatformsThatDriftAway()
	{
		Start(24);
		Do("wait 0.1");
		// Scene 24's sky hangs under the camera, and the first cloud starts near x 24.8; after
		// 10.1 s there are two clouds and two platforms, the first is below x 5, and it is later
		// destroyed.
		GameObject sky = Host.Objects.First(o => o.name.StartsWith("sky"));
		Assert.Equal(GameObject.Find("cam").transform, sky.transform.parent);
		GameObject first = GameObject.Find("cloud3(Clone)");
		Assert.Equal(24.8f, first.transform.position.x, 1);
		Do("wait 10.1");
		Assert.Equal(2, Host.Objects.Count(o => o.name.StartsWith("cloud") && o.name.EndsWith("(Clone)")));
		Assert.Equal(2, Host.Objects.Count(o => o.name.StartsWith("platform")));
		Assert.True(first.transform.position.x < 5);
		Do("wait 24");
		Assert.DoesNotContain(first, Host.Objects);
	}

	[Fact]
	public void DistanceCountsAndRaisesTheSpeed()
	{
		Start(24);
		Do("wait 1");
		// After 1 s the distance reads 6 in four digits; by 18 s it has raised timeScale to 1.1.
		Assert.Equal("Traveled distance:0006 М", Get<GUIText>("distance").text);
		Do("wait 17");
		Assert.Equal(1.1f, Time.timeScale);
	}
}

/*
 * Drives the level scene's controller through fail, complete, unlock and go-home paths and checks
 * scores, prefs and panels. xUnit makes a new instance per test but statics persist, so the
 * constructor resets prefs, scores, fail count, keys, reward and the selected level and world,
 * then rebuilds the scene and runs one frame. Parallel runs are turned off because every test
 * shares these statics and the engine's object list.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
	GameController game;

	public LevelTests()
	{
		PlayerPrefs.DeleteAll();
		// Copies in place, undoing score changes left by an earlier test.
		GameController.fixedscores.CopyTo(GameController.levelscores, 0);
		(GameController.totalFails, Menu_BikeMaster.keyCollectedNumber, GameController.WonedReward) = (0, 5, "5");
		(LevelSelection_BikeMaster.SelectedLevel, SelectWorld_BM.selectedWorld) = (3, 0);
		DailyChallangePage_BM.isDailyChalLevelPlaying = Menu_BikeMaster.IsMultiPlayer = false;
		game = Scenes.Level();
		// One frame so Start runs; the start test expects WonedReward "0" and keys 0 after it, not
		// the "5" and 5 set just above.
		Engine.Run(0.02f);
	}

	static int Saved(string key) => PlayerPrefManager.getIntVal(key);

	[Fact]
	public void StartLoadsTheSelectedLevel()
	{
		Assert.Same(game, GameController.Instance);
		Assert.Equal("Level3(Clone)", GameObject.Find("Levels").transform.GetChild(0).name);
		Assert.Equal(InGameState.GamePlay, StaticVariables.eGameState);
		Assert.Equal(("0", 0), (GameController.WonedReward, Menu_BikeMaster.keyCollectedNumber));
	}

	[Fact]
	public void FailTakes100AndShowsThePanel()
	{
		GameController.NotifyLevelFail();
		// Index 2 is level 3, whose score of 2000 loses 100.
		Assert.Equal((1900, 1), (GameController.levelscores[2], GameController.totalFails));
		Assert.True(game.levelFailRef.gameObject.activeSelf);
		var sound = SoundManager.obj;
		Assert.False(sound.musicSource.isPlaying || sound.bikeSource.isPlaying);
		Assert.Same(sound.source1Clips[1], sound.source1.clip);
	}

	[Fact]
	public void CompleteAwardsUnlocksAndShowsTheSummary()
	{
		PlayerPrefManager.setIntVal(PlayerPrefManager.levelsUnlocked, 3);
		GameController.NotifyLevelFail();
		GameController.NotifyLevelComplete(new Vector3(100, 10, 0));
		// After one fail the saved total gains the 1900 earned while levelscores[2] is back at
		// 2000, and unlocked goes from 3 to 4.
		Assert.Equal((2000, 1900, 4), (GameController.levelscores[2], Saved(PlayerPrefManager.totalScore), Saved(PlayerPrefManager.levelsUnlocked)));
		Assert.Equal("2000", GameController.WonedReward);
		Assert.Null(GameObject.Find("Effect2(Clone)"));
		// The summary opens between 2.1 and 2.2 s after completion.
		Engine.Run(2.1f);
		Assert.False(game.lvlCompleteScriptRef.gameObject.activeSelf);
		Engine.Run(0.1f);
		Assert.True(game.lvlCompleteScriptRef.gameObject.activeSelf);
		Assert.Equal("Level Score :   1900", game.summaryTxts[0].text);
		Assert.Equal("Total Score :   1900", game.summaryTxts[2].text);
		Assert.Equal(1900, StoreManager.GetCoins());
		// For a finish at (100, 10, 0) the effects sit 3, 1.5 and 0 to its left, at y 4.
		Assert.Equal(new[] { new Vector3(97, 4, 0), new Vector3(98.5f, 4, 0), new Vector3(100, 4, 0) },
			Enumerable.Range(1, 3).Select(i => GameObject.Find($"Effect{i}(Clone)").transform.position));
	}

	[Fact]
	public void MultiplayerEndsOnGameOver()
	{
		game.LevelFailed();
		Assert.True(game.GameOver.activeSelf);
		Assert.Equal("You Lose", game.summaryTxts[1].text);
		Menu_BikeMaster.IsMultiPlayer = true;
		game = Scenes.Level();
		GameController.NotifyLevelComplete(Vector3.zero);
		Assert.True(game.GameOver.activeSelf);
		Assert.Equal("You Win", game.summaryTxts[1].text);
		Assert.False(PlayerPrefManager.hasKey(PlayerPrefManager.totalScore));
	}

	[Fact]
	public void GoHomeLoadsTheMenuAndKeepsTheDontDestroyObject()
	{
		GameController.NotifyLevelFail();
		game.GoHome();
		Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
		Assert.Equal("MENU_BIKEMASTER", StaticVariables._SceneToLoad);
		Assert.Equal(0, GameController.totalFails);
		Assert.False(game);
		Assert.Null(GameController.Instance);
		Assert.True(Scenes.Keeper);
	}

	[Fact]
	public void FailsStopAtHalfTheScoreAndTotalFailsWraps()
	{
		// At 100 a fail, ten fails reach 1000; the other six leave the score there.
		for (int i = 0; i < 16; i++) GameController.NotifyLevelFail();
		Assert.Equal((1000, 1), (GameController.levelscores[2], GameController.totalFails));
	}

	/// <summary>
	/// Columns: world, unlocked count stored for it, level played, daily flag, expected count,
	/// expected reward; in these rows the count grows only when the highest unlocked level below 30
	/// is finished outside the daily challenge, and for worlds 1 and 2 levelsUnlocked must end
	/// equal to the world's count.
	/// </summary>
	[Theory]
	[InlineData(0, 5, 3, false, 5, "0")]   // replaying an earlier level
	[InlineData(1, 3, 3, false, 4, "2000")]
	[InlineData(2, 3, 3, false, 4, "2000")]
	[InlineData(0, 3, 3, true, 3, "1000")] // daily challenge
	[InlineData(0, 30, 30, false, 30, "0")] // the last level
	public void UnlockNextLevelRules(int world, int unlocked, int level, bool daily, int expected, string reward)
	{
		string key = new[] { PlayerPrefManager.levelsUnlocked, PlayerPrefManager.levels_Wa_Unlocked, PlayerPrefManager.levels_Wb_Unlocked }[world];
		PlayerPrefManager.setIntVal(key, unlocked);
		(SelectWorld_BM.selectedWorld, LevelSelection_BikeMaster.SelectedLevel, DailyChallangePage_BM.isDailyChalLevelPlaying) = (world, level, daily);
		game.UnlockNextLevel();
		Assert.Equal((expected, expected), (Saved(key), Saved(PlayerPrefManager.levelsUnlocked)));
		Assert.Equal(reward, GameController.WonedReward);
	}

	[Fact]
	public void CompletionIsIgnoredAfterCompletion()
	{
		GameController.NotifyLevelComplete(Vector3.zero);
		GameController.NotifyLevelComplete(Vector3.zero);
		GameController.NotifyLevelFail();
		// A total of 2000 shows a single award, and a fail count of 0 shows the later fail was
		// ignored.
		Assert.Equal((2000, 2000, 0), (Saved(PlayerPrefManager.totalScore), GameController.levelscores[2], GameController.totalFails));
	}
}

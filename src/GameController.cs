/*
 * Runs the end of a level: static events carry level-fail and level-complete notices to the
 * enabled controller, which plays sounds, scores the level, unlocks the next one and shows the
 * result panels. A fail costs the current level 100 points, down to half its base score. A
 * completion adds the remaining score to the saved total and resets the level's score to its base.
 * The isLevelCompleted flag is set on the first finish, so later fail or complete calls do nothing
 * until OnEnable clears it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{	
	public static int TotalScore=0;
	/// <summary>
	/// Base score for each level, indexed by level number minus one, so SelectedLevel must be from
	/// 1 to 30; levelscores starts equal to it and changes as the player fails.
	/// </summary>
	public static int[] fixedscores = {1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500,8000,8500,9000,9500,10000,10500,11000,11500,12000,12500,13000,13500,14000,14500,15000,15500};
	public static int[] levelscores = {1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500,8000,8500,9000,9500,10000,10500,11000,11500,12000,12500,13000,13500,14000,14500,15000,15500};
	public static int starsCollected=0;
	public static Vector3 savepoint = Vector3.one;
	public Levelfail levelFailRef;
	public LevelfailWatchVideo watchVideoRef;
	public LevelComplte_BikeMaster lvlCompleteScriptRef;
	public Pause_BikeMaster pauseScriptRef;
	public SkipLevel_BM skipLvlRef;

	public oneTimeShare ShareLevelUnlockRef;

	public GameObject GameOver;		
	public UnityEngine.UI.Text[] summaryTxts;

	public Color saveColor;
	private int flips;
	/// <summary>
	/// Counts fails across levels; it wraps back to 0 at 15 and is reset when the player goes home.
	/// </summary>
	public static int totalFails = 0;
	private int LvlScore;

	#region Level Fail

	public delegate void  LevelFail();
	public static event LevelFail levelFailEvent;

	#endregion

	#region Level Complete

	public delegate void  LevelComplete();
	public static event LevelComplete levelCompleteEvent;

	#endregion

	/// <summary>
	/// Reward text for the last finish: "2000" when a new level opens, "1000" for a daily
	/// challenge, otherwise "0".
	/// </summary>
	public static string WonedReward = "0";
	public static bool isLevelCompleted = false;
	/// <summary>
	/// Where the completion effects appear: the finish position moved 6 units down.
	/// </summary>
	private static Vector3 lcEffectsPos = Vector3.zero;
	/// <summary>
	/// Sideways offsets for the completion effects; showLevelCompAnim reads the first three.
	/// </summary>
	private float[] xOffsets = {3.0f , 1.5f, 0, 3.0f , 1.5f, 0};

	public static GameController Instance;

	void Start()
	{
		WonedReward = "0";
		Menu_BikeMaster.keyCollectedNumber = 0;
	}

	void OnApplicationPause()
	{
	}

	/// <summary>
	/// Only the first enabled controller becomes Instance. The handlers are added here and removed
	/// in OnDisable, so repeated enables don't stack duplicate calls.
	/// </summary>
	void OnEnable(){
		if(Instance==null){
			Instance = this;
		}
 
		print("----------Menu_BikeMaster.keyCollectedNumber-----------");

		levelFailEvent += levelFailed;
		levelCompleteEvent += levelCompleted;

		isLevelCompleted = false;

		// The scene must hold an object named AllLevelsHolder; its first child is switched on and
		// asked to build the levels.
		GameObject levelsHolder=GameObject.Find("AllLevelsHolder");

		levelsHolder.transform.GetChild(0).gameObject.SetActive(true);
		levelsHolder.transform.GetChild(0).GetComponent<LevelsManager>().instantiateLevels();

		StaticVariables.eGameState = InGameState.GamePlay;
	}

	void OnDisable(){
		if(Instance!=null){
			Instance=null;
		}
		levelFailEvent -= levelFailed;
		levelCompleteEvent -= levelCompleted;
	}

	/// <summary>
	/// Penalty example for level 3, base 2000: each fail takes 100 off, so ten fails reach the
	/// floor of 1000 and later fails keep it there.
	/// </summary>
	private void levelFailed()
	{
		Debug.Log("-- level failed "+LevelSelection_BikeMaster.SelectedLevel);
		// The fail panel opens only when both panel references are assigned.
		if ((levelFailRef != null) && (watchVideoRef != null))
		{
			levelFailRef.gameObject.SetActive(true);
		}

		if (SoundManager.obj)
		{
			SoundManager.obj.StopBgM();
			SoundManager.obj.PlaySource1Clip(1, 0.5f);
			SoundManager.obj.stopBikeSound();
		}
		levelscores[LevelSelection_BikeMaster.SelectedLevel - 1] -= 100;
		levelscores[LevelSelection_BikeMaster.SelectedLevel - 1] = Mathf.Clamp(levelscores[LevelSelection_BikeMaster.SelectedLevel - 1], fixedscores[LevelSelection_BikeMaster.SelectedLevel - 1] / 2, fixedscores[LevelSelection_BikeMaster.SelectedLevel - 1]);
		totalFails++;
		if (totalFails >= 15)
		{
			totalFails = 0;
		}
	}

	void failRunActions(){
	}

	/// <summary>
	/// Ends a multiplayer round as a loss, unless the level has already finished.
	/// </summary>
	public void LevelFailed(){
		if (isLevelCompleted)
		{
			return;
		}

		if (SoundManager.obj)
		{
			SoundManager.obj.StopBgM();
			SoundManager.obj.PlaySource1Clip(0, 1);
		}
		if (SoundManager.obj)
		{
			SoundManager.obj.PlaySource3Clip(0, 0, " no char sound");
		}

		StopCamera();
		MultiPlayerFinish(isWin:false);
	}

	void bikeNonKinematic(){
		BikeUpgrade.Instance.Bike.gameObject.GetComponent<Rigidbody2D> ().isKinematic = false;
	}

	/// <summary>
	/// The first call sets isLevelCompleted through StopCamera, so a repeat call returns at the
	/// top. Multiplayer shows a win and skips scoring.
	/// </summary>
	public void levelCompleted()
	{
		if (isLevelCompleted)
		{
			return;
		}

		if (SoundManager.obj)
		{
			SoundManager.obj.StopBgM();
			SoundManager.obj.PlaySource1Clip(0, 1);
		}
		if (SoundManager.obj){
			SoundManager.obj.PlaySource3Clip (0, 0,  " no char sound");
		}

		StopCamera();

		if (Menu_BikeMaster.IsMultiPlayer)
		{
			MultiPlayerFinish (isWin: true);
			return;
		}

		Debug.Log("lvcompleted......");

		// Example for level 2 after three fails: 1500 - 300 = 1200 is added to the saved total,
		// and the level's score returns to 1500 for the next try.
		LvlScore = levelscores[LevelSelection_BikeMaster.SelectedLevel - 1];
		levelscores [LevelSelection_BikeMaster.SelectedLevel - 1] = fixedscores[LevelSelection_BikeMaster.SelectedLevel - 1];
		TotalScore = PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0);
		TotalScore += LvlScore;

		PlayerPrefManager.setIntVal(PlayerPrefManager.totalScore, TotalScore);

		// The completion panel opens 2.15 seconds later, after the effects have started.
		lvlCompleteScriptRef.Invoke ("Open", 2.15f);

		string bikesDone = PlayerPrefs.GetString(PlayerPrefManager.AllbikesDone, "false");

		UnlockNextLevel ();

		StartCoroutine(showLevelCompAnim());
		Debug.Log("--- totalLevelUnlocked"+ PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked, 1));
	}

	/// <summary>
	/// Uses the world-specific unlock key for world 1 or 2, and the general key otherwise. Progress
	/// moves on only when the finished level is the highest one unlocked, is below the level count
	/// and is not a daily challenge. Example: 4 unlocked, level 4 won, 20 levels gives 5 unlocked;
	/// winning level 2 again leaves 4.
	/// </summary>
	public void UnlockNextLevel()
	{
		int recentlyUnlockedLevel = PlayerPrefManager.getIntVal (PlayerPrefManager.levelsUnlocked, 1);
		if (SelectWorld_BM.selectedWorld == 1) {
			recentlyUnlockedLevel = PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wa_Unlocked, 1);
			CreateLevelButtons_BM.totalLevelsInGame = CreateLevelButtons_BM.totalLevelsInGameW1;
		} else if (SelectWorld_BM.selectedWorld == 2) {
			recentlyUnlockedLevel = PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wb_Unlocked, 1);
			CreateLevelButtons_BM.totalLevelsInGame = CreateLevelButtons_BM.totalLevelsInGameW2;
		}

		if (recentlyUnlockedLevel == LevelSelection_BikeMaster.SelectedLevel)
		{
			if (recentlyUnlockedLevel < CreateLevelButtons_BM.totalLevelsInGame)
			{
				if(!DailyChallangePage_BM.isDailyChalLevelPlaying)	 
				{ 
					recentlyUnlockedLevel++;
					WonedReward = "2000";
				}
			}
		}

		Debug.Log ("lvl unlocked" + recentlyUnlockedLevel);
		// The result is always written to the general key, and also to the current world's key.
		PlayerPrefManager.setIntVal(PlayerPrefManager.levelsUnlocked, recentlyUnlockedLevel);

		if (SelectWorld_BM.selectedWorld == 1) {
			PlayerPrefManager.setIntVal (PlayerPrefManager.levels_Wa_Unlocked, recentlyUnlockedLevel);
		} else if (SelectWorld_BM.selectedWorld == 2) {
			PlayerPrefManager.setIntVal (PlayerPrefManager.levels_Wb_Unlocked, recentlyUnlockedLevel);
		}

		if (DailyChallangePage_BM.isDailyChalLevelPlaying) {
			WonedReward = "1000";
		}
	}

	void RunActionsLC(){
	}

	private void DisplaySummary()
	{
		print ("LvlScore :::::::::::::::: " +LvlScore);
		summaryTxts [0].text = "Level Score :   " + LvlScore;
		StoreManager.AddCoins (LvlScore, false);
		summaryTxts[2].text = "Total Score :   " + StoreManager.GetCoins ().ToString();
		// Keeps TotalScore between 0 and 100090.
		TotalScore = Mathf.Clamp (TotalScore, 0, 100090);
	}


	/// <summary>
	/// Only sets the finish flag, which blocks later fail and complete handling.
	/// </summary>
	private void StopCamera()
	{
		isLevelCompleted = true;
	}

	/// <summary>
	/// Fires the fail event only while the level is not finished.
	/// </summary>
	public static void NotifyLevelFail(){
		Debug.Log ("Notifying level fail..");
		if(!isLevelCompleted){
			levelFailEvent();
		}
		
	}

	/// <summary>
	/// Stores the effect position before firing the event, because showLevelCompAnim reads it when
	/// the level is completed.
	/// </summary>
	public static void NotifyLevelComplete(Vector3 position){
		lcEffectsPos = position + new Vector3 (0, -6, 0);
		Debug.Log ("pos to celebrate");
		levelCompleteEvent();
	}

	/// <summary>
	/// Spawns three end effects half a second apart, at 3, 1.5 and 0 units left of the stored
	/// position.
	/// </summary>
	private IEnumerator showLevelCompAnim()
	{
		int i = 0;
		while (i < 3)
		{
			GameObject eff = Instantiate (GameEffectsControler.instance.EndParticleEffects[i]);
			eff.transform.position = lcEffectsPos - new Vector3 (xOffsets[i],0,0);
			yield return new WaitForSeconds (0.5f);
			i++;
		}
	}

	/// <summary>
	/// The target scene name is stored statically so that LoadingScene can open it.
	/// </summary>
	public void GoHome(){
		StaticVariables._SceneToLoad = "MENU_BIKEMASTER";
		SceneManager.LoadScene ("LoadingScene");

		totalFails = 0;
	}

	/// <summary>
	/// The win or lose text goes in summaryTxts[1], so that slot must exist.
	/// </summary>
	public void MultiPlayerFinish(bool isWin){
		GameOver.SetActive(true);
		summaryTxts[1].text = isWin ? "You Win" : "You Lose";
	}

}

// Plays the host's part, since no Unity can be had here: builds the objects that each scene would
// hold, with their references set as the scene would set them before Awake runs.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
	public static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		var go = new GameObject(name);
		go.SetActive(active);
		go.transform.SetParent(parent);
		return go;
	}

	/// <summary>An object with a T on it, kept inactive while wire sets its fields.</summary>
	public static T Make<T>(string name, Action<T> wire = null, Transform parent = null, bool active = true) where T : Component, new()
	{
		var go = Obj(name, parent, false);
		var c = go.AddComponent<T>();
		wire?.Invoke(c);
		// Activating only after wire has run means Awake and OnEnable, run by SetActive here, see
		// the wired fields; with active false, or under an inactive parent, they wait until the
		// object becomes active in the hierarchy.
		go.SetActive(active);
		return c;
	}

	/// <summary>
	/// Set to the level scene's DontDestroy object so callers can check, through its bool
	/// conversion, that it outlives a scene load.
	/// </summary>
	public static GameObject Keeper;

	/// <summary>
	/// Find skips inactive objects and gives null for them, so an inactive or missing name throws
	/// here.
	/// </summary>
	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	/// <summary>
	/// Names count from 1, e.g. Level1 to Level30.
	/// </summary>
	static GameObject[] Blanks(string name, int count, Transform parent) =>
		Enumerable.Range(1, count).Select(i => Obj(name + i, parent)).ToArray();

	public static GameController Level()
	{
		SceneManager.LoadScene("Level");
		// Inactive, so the blanks under it stay out of Find and the frame loop; only their copies
		// take part.
		var prefabs = Obj("Prefabs", null, false).transform;
		var holder = Obj("AllLevelsHolder").transform;
		Make<LevelsManager>("Levels", m => m.levels = Blanks("Level", 30, prefabs), holder, false);
		Make<SoundManager>("SoundManager", s =>
		{
			AudioSource Source() => s.gameObject.AddComponent<AudioSource>();
			(s.musicSource, s.source1, s.source3, s.bikeSource) = (Source(), Source(), Source(), Source());
			s.source1Clips = new[] { new AudioClip(), new AudioClip() };
			s.source3Clips = new[] { new AudioClip() };
			// Playing from the start, so the fail test can see both stopped.
			s.musicSource.Play();
			s.bikeSource.Play();
		});
		Make<GameEffectsControler>("GameEffects", e => e.EndParticleEffects = Blanks("Effect", 3, prefabs));
		Make<BikeUpgrade>("BikeUpgrade", b => b.Bike = Make<Rigidbody2D>("Bike").gameObject);
		Keeper = Make<DontDestroy>("Keeper").gameObject;
		return Make<GameController>("GameController", g =>
		{
			// Every panel is an inactive child of the controller, and all fields are set before
			// the controller's own Awake.
			var t = g.transform;
			g.levelFailRef = Make<Levelfail>("LevelFail", null, t, false);
			g.watchVideoRef = Make<LevelfailWatchVideo>("WatchVideo", null, t, false);
			g.lvlCompleteScriptRef = Make<LevelComplte_BikeMaster>("LevelComplete", null, t, false);
			g.pauseScriptRef = Make<Pause_BikeMaster>("Pause", null, t, false);
			g.skipLvlRef = Make<SkipLevel_BM>("SkipLevel", null, t, false);
			g.ShareLevelUnlockRef = Make<oneTimeShare>("Share", null, t, false);
			g.GameOver = Obj("GameOver", t, false);
			g.summaryTxts = new[] { "LevelScore", "Result", "TotalScore" }.Select(n => Make<Text>(n, null, t)).ToArray();
		});
	}

	public static Tutorialhelp Editor()
	{
		SceneManager.LoadScene("Editor");
		var tutorial = Make<Tutorialhelp>("Tutorialhelp", t =>
		{
			// Every public GameObject field gets a child named after it with a Button, so tests
			// can read Button.enabled on any of them.
			foreach (var f in typeof(Tutorialhelp).GetFields().Where(f => f.FieldType == typeof(GameObject)))
				f.SetValue(t, Make<Button>(f.Name, null, t.transform).gameObject);
			// Two InventoryObj entries and one ThemeObj; the start test expects the two
			// InventoryObj buttons enabled and ThemeObj disabled.
			foreach (var n in new[] { "InventoryObj", "InventoryObj", "ThemeObj" }) Make<Button>(n, null, t.Objlistpar.transform);
			t.okBtn.SetActive(false);
			t.Inventorylist.AddComponent<ScrollRect>();
			t.Help_images.AddComponent<Image>();
			// Seven 1x1 sprites, for help images 1 to 7.
			t.Help_images.AddComponent<TutSprite>().tutImages =
				Enumerable.Range(0, 7).Select(i => Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0, 0))).ToArray();
			t._Inventlist = Make<InventoryList>("InventoryList");
			t._mainview = Make<MainView>("MainView");
		});
		Make<capture>("Camera");
		Make<showphotos>("Photos", s => s.Image[0] = Make<Image>("Photo", null, s.transform));
		Make<Rotateobj>("Spinner", r => (r.Isrotate, r.Value, r.Timetofinish) = (true, 360, 2));
		Make<Rotateobj>("Swinger", r => (r.Value, r.Timetofinish) = (30, 1));
		Make<Rotatobjectto>("Door", r => (r.Anglevalue, r.delayvalue, r.Timetofinish, r.MoveX, r.Xamout) = (90, 0.5f, 1, true, 5));
		var rail = Obj("Rail").transform;
		// Moving the rail to x = 10 makes the platform's world position differ from its local one.
		rail.position = new Vector3(10, 0, 0);
		Make<Simplemove>("Platform", m => (m.Axisname, m.Valuetomove, m.timetofinish) = ("y", 4, 1), rail);
		return tutorial;
	}
}

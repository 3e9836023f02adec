// The start: plays a short session through the project's own classes on the Unity stand-in.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

void Say(string line) => Console.WriteLine("== " + line);

// Level 3 with three levels already unlocked, the case in which the unlock test expects the count
// to reach 4.
LevelSelection_BikeMaster.SelectedLevel = 3;
PlayerPrefManager.setIntVal(PlayerPrefManager.levelsUnlocked, 3);
var game = Scenes.Level();
// Five 0.02 s frames, so Start has run on the new scene's components before the level and state
// are read.
Engine.Run(0.1f);
Say($"level scene: {GameObject.Find("Levels").transform.GetChild(0).name} loaded, state {StaticVariables.eGameState}");

// The tests expect each fail to take 100 from levelscores[2], the entry for level 3.
GameController.NotifyLevelFail();
GameController.NotifyLevelFail();
Say($"two fails: level score {GameController.levelscores[2]}, fails {GameController.totalFails}, fail panel {game.levelFailRef.gameObject.activeSelf}");

GameController.NotifyLevelComplete(new Vector3(100, 10, 0));
// The level test finds the summary panel still shut 2.1 s after completion and open 0.1 s later,
// so 2.2 s reaches the summary.
Engine.Run(2.2f);
// The tests expect these copies at (97, 4, 0), (98.5, 4, 0) and (100, 4, 0) for a finish at (100,
// 10, 0).
var effects = Enumerable.Range(1, 3).Select(i => GameObject.Find($"Effect{i}(Clone)").transform.position);
Say($"finish: '{game.summaryTxts[0].text}', '{game.summaryTxts[2].text}', reward {GameController.WonedReward}, " +
	$"unlocked {PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked)}, effects at {string.Join(" ", effects)}");

game.GoHome();
// The scene load drops every object not kept, so the controller converts to false while Keeper
// still converts to true.
Say($"home: scene {SceneManager.GetActiveScene().name}, next {StaticVariables._SceneToLoad}, controller dropped {!game}, kept object alive {(bool)Scenes.Keeper}");

var tutorial = Scenes.Editor();
// Over 2 s; the tests expect the scroll view, still enabled at 1.1 s, to be disabled 1 s later.
Engine.Run(2.1f);
Say($"tutorial start: help image 1 {tutorial.Help_images.activeSelf}, arrow at {tutorial.Arrow.transform.localPosition} turned {tutorial.Arrow.transform.localEulerAngles.z}, " +
	$"buttons {string.Join(" ", tutorial.Objlistpar.transform.Cast<Transform>().Select(c => c.name + ":" + c.GetComponent<UnityEngine.UI.Button>().enabled))}, " +
	$"scroll {tutorial.Inventorylist.GetComponent<UnityEngine.UI.ScrollRect>().enabled}");
// Helpcount picks the step that Nexthelp shows; for step 2 the tests expect help image 2 at (-401,
// 119, 0).
Tutorialhelp.Helpcount = 2;
tutorial.Nexthelp();
Engine.Run(0.6f);
Say($"tutorial step 2: help image {Tutorialhelp.HelpNum} at {tutorial.Help_images.transform.localPosition}");

var camera = Scenes.Get<capture>("Camera");
camera.StartCoroutine(camera.Capturedata1());
// One frame; the tests find slot 1 empty until it has run.
Engine.Run(0.02f);
Say($"capture: PNG of {capture.Photosarray[1].Length} bytes in slot 1");
var photos = Scenes.Get<showphotos>("Photos");
photos.ShowImage();
var shown = photos.Image[0].overrideSprite;
Say($"show photo: {shown.texture.width}x{shown.texture.height} photo, sprite {shown.rect}, photos cleared {capture.Photosarray[1] == null}");

Scenes.Get<Rotatobjectto>("Door").SendMessage("Startnow");
Scenes.Get<Simplemove>("Platform").Startnow();
foreach (var seconds in new[] { 0.5f, 1f })
{
	// Time.time counts from the first frame of the session, so the printed times include the
	// earlier runs.
	Engine.Run(seconds);
	Say($"after {Time.time:0.##} s: " + string.Join(", ", new[] { "Spinner", "Swinger", "Door", "Platform" }.Select(n => GameObject.Find(n).transform).Select(t =>
		$"{t.name} turned {t.localEulerAngles} at {t.position}")));
}

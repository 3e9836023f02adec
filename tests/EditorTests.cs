/*
 * Checks the editor scene's tutorial steps, help display, button calls, capture and photo display.
 * xUnit builds a new instance per test, so the field initializers rebuild the scene through
 * Scenes.Editor, whose scene load drops the previous test's objects. Statics outlive that, so each
 * test sets Helpcount itself and the capture tests that count photos call Resetcapture first.
 * Engine time also keeps running across tests, so the checks rely only on relative waits from
 * Engine.Run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EditorTests
{
	readonly Tutorialhelp tutorial = Scenes.Editor();
	readonly capture camera = Scenes.Get<capture>("Camera");

	static bool On(GameObject g) => g.GetComponent<Button>().enabled;
	bool[] ListButtons() => tutorial.Objlistpar.transform.Cast<Transform>().Select(c => On(c.gameObject)).ToArray();

	/// <summary>
	/// Help image n is shown when both holders are active, the Image's sprite is the very object
	/// tutImages[n - 1], and the image sits at (x, y, 0) locally.
	/// </summary>
	void Shown(int image, float x, float y)
	{
		Assert.True(tutorial.HelpHolder.activeSelf && tutorial.Help_images.activeSelf);
		Assert.Same(tutorial.Help_images.GetComponent<TutSprite>().tutImages[image - 1], tutorial.Help_images.GetComponent<Image>().sprite);
		Assert.Equal(new Vector3(x, y, 0), tutorial.Help_images.transform.localPosition);
	}

	/// <summary>
	/// Sets the step before Nexthelp reads it, then runs 0.6 s before the caller checks.
	/// </summary>
	void Step(int count)
	{
		Tutorialhelp.Helpcount = count;
		tutorial.Nexthelp();
		Engine.Run(0.6f);
	}

	[Fact]
	public void StartTurnsButtonsOffAndShowsTheFirstHelp()
	{
		Engine.Run(1.1f);
		Assert.DoesNotContain(true, new[] { tutorial.Inventorybtn, tutorial.Snapbtn, tutorial.Themebtn, tutorial.Endpointbtn, tutorial.Testlevelbtn }.Select(On));
		Assert.Equal(new[] { true, true, false }, ListButtons());
		Shown(1, 0, 0);
		Assert.True(tutorial.Arrow.activeSelf);
		Assert.Equal(new Vector3(-579, 72, 0), tutorial.Arrow.transform.localPosition);
		Assert.Equal(new Vector3(0, 0, 180), tutorial.Arrow.transform.localEulerAngles);
		var scroll = tutorial.Inventorylist.GetComponent<ScrollRect>();
		Assert.True(scroll.enabled);
		Engine.Run(1f);
		Assert.False(scroll.enabled);
	}

	[Fact]
	public void NexthelpStepsOneToEight()
	{
		Engine.Run(1.1f);
		Step(1);
		Assert.False(tutorial.HelpHolder.activeSelf);
		Step(2);
		Shown(2, -401, 119);
		Step(3);
		Shown(2, -401, 119);
		Step(4); // reuses the position that step 3 set
		Shown(3, -383, 107);
		Step(5);
		Shown(4, -383, 107);
		Step(6);
		Shown(5, 0, 0);
		Step(7);
		Assert.False(tutorial.HelpHolder.activeSelf);
		Assert.False(tutorial.okBtn.activeSelf);
		Step(8);
		Shown(7, 0, 0);
		Assert.True(tutorial.okBtn.activeSelf);
		Assert.False(tutorial.Arrow.activeSelf);
	}

	[Fact]
	public void NexthelpOutsideOneToEightDoesNothing()
	{
		Engine.Run(1.1f);
		Step(0);
		Step(9);
		Shown(1, 0, 0);
		Assert.True(tutorial.Arrow.activeSelf);
		Assert.False(tutorial.okBtn.activeSelf);
	}

	[Fact]
	public void ShowHelpDirections()
	{
		// From these calls: a fourth argument of 1 puts the arrow at (x, y) turned 90 with the
		// image at the origin, 5 puts the image itself at (x, y) with no arrow, and the image
		// number alone hides the arrow.
		tutorial.ShowHelp(2, 10, 20, 1);
		Shown(2, 0, 0);
		Assert.True(tutorial.Arrow.activeSelf);
		Assert.Equal((new Vector3(10, 20, 0), 90f), (tutorial.Arrow.transform.localPosition, tutorial.Arrow.transform.localEulerAngles.z));
		tutorial.ShowHelp(3);
		Assert.False(tutorial.Arrow.activeSelf);
		tutorial.ShowHelp(4, 30, 40, 5);
		Shown(4, 30, 40);
		Assert.False(tutorial.Arrow.activeSelf);
	}

	[Fact]
	public void ButtonCalls()
	{
		Engine.Run(1.1f);
		tutorial.Disableobjbutton();
		Assert.Equal(new[] { false, false, false }, ListButtons());
		Assert.False(On(tutorial.Inventorybtn));
		tutorial.HideRTController();
		Assert.True(On(tutorial.Endpointbtn));
		tutorial.DisbleStartPoint();
		Assert.False(On(tutorial.Startpointbtn));
	}

	[Fact]
	public void GotoEditorLoadsTheMenuOnPage2()
	{
		tutorial.gotoEditor();
		Assert.Equal((2, "MENU_BIKEMASTER"), (AllMenuController_BikeMaster.startwithPage, StaticVariables._SceneToLoad));
		Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
		// Uses the implicit bool: the scene load dropped the tutorial object.
		Assert.False(tutorial);
	}

	void Capture()
	{
		// One 0.02 s frame follows; the photo is not stored before it.
		camera.StartCoroutine(camera.Capturedata1());
		Engine.Run(0.02f);
	}

	[Fact]
	public void CaptureStoresAPngOfTheStripAfterTheFrame()
	{
		camera.Resetcapture();
		camera.StartCoroutine(camera.Capturedata1());
		Assert.Null(capture.Photosarray[1]);
		Engine.Run(0.02f);
		var photo = new Texture2D(1, 1);
		photo.LoadImage(capture.Photosarray[1]);
		// The height matches the 1080 of the 1920x1080 Screen.
		Assert.Equal((1098, 1080), (photo.width, photo.height));
	}

	[Fact]
	public void AThirdCaptureBeforeResetDoesNothing()
	{
		camera.Resetcapture();
		Capture();
		Capture();
		Capture();
		Assert.NotNull(capture.Photosarray[2]);
		Assert.Null(capture.Photosarray[3]);
	}

	[Fact]
	public void ShowImageShowsTheFirstPhotoAndClearsThem()
	{
		camera.Resetcapture();
		Capture();
		var photos = Scenes.Get<showphotos>("Photos");
		photos.ShowImage();
		var shown = photos.Image[0].overrideSprite;
		Assert.Equal((1098, 1080), (shown.texture.width, shown.texture.height));
		// The rect is half the 1920x1080 screen although the texture is 1098 wide.
		Assert.Equal(new Rect(0, 0, 960, 540), shown.rect);
		Assert.Null(capture.Photosarray[1]);
	}
}

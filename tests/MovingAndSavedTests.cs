/*
 * Tests scene objects that move over simulated seconds passed to Engine.Run, and a saving helper
 * built on PlayerPrefs. xUnit creates a new instance for each test, so every test first calls
 * Scenes.Editor through the constructor, then advances time and checks transforms or saved values.
 */
using UnityEngine;
using Xunit;

public class MovingAndSavedTests
{
	public MovingAndSavedTests() => Scenes.Editor();

	static Transform T(string name) => GameObject.Find(name).transform;

	/// <summary>
	/// Compares the vectors one component at a time, with each pair rounded to two decimal places,
	/// so small float drift from stepped time still passes.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 2);
		Assert.Equal(expected.y, actual.y, 2);
		Assert.Equal(expected.z, actual.z, 2);
	}

	[Fact]
	public void SpinnerTurnsByValueAgainAndAgain()
	{
		Engine.Run(1.02f); // Start on the first frame, the spin from the next
		Near(new Vector3(0, 0, 180), T("Spinner").localEulerAngles);
		Engine.Run(1.5f);
		Near(new Vector3(0, 0, 90), T("Spinner").localEulerAngles);
	}

	[Fact]
	public void SwingerSwingsToPlusAndMinusValue()
	{
		Engine.Run(1.02f);
		Near(new Vector3(0, 0, 30), T("Swinger").localEulerAngles);
		Engine.Run(1.26f); // Rotate2 starts 0.25 s after the swing ends
		Near(new Vector3(0, 0, -30), T("Swinger").localEulerAngles);
	}

	[Fact]
	public void DoorWaitsForStartnowThenTurnsAndMoves()
	{
		Engine.Run(1f);
		Assert.Equal(Vector3.zero, T("Door").localEulerAngles);
		// After a full second the door is still unrotated, so it only starts once Startnow is
		// sent.
		T("Door").SendMessage("Startnow");
		Engine.Run(0.5f);
		// At 0.5 s the door is halfway to x 5 but not yet turned, so it moves first and turns
		// afterwards.
		Near(new Vector3(2.5f, 0, 0), T("Door").position);
		Near(Vector3.zero, T("Door").localEulerAngles);
		Engine.Run(0.5f);
		Near(new Vector3(0, 0, 45), T("Door").localEulerAngles);
		Engine.Run(0.52f);
		// Exact equality here means the move ends on exactly (5, 0, 0) and 90 degrees.
		Assert.Equal((new Vector3(5, 0, 0), new Vector3(0, 0, 90)), (T("Door").position, T("Door").localEulerAngles));
	}

	[Fact]
	public void PlatformMovesOnOneAxisRelativeToItsParent()
	{
		T("Platform").GetComponent<Simplemove>().Startnow();
		Engine.Run(0.5f);
		Near(new Vector3(10, 2, 0), T("Platform").position);
		Engine.Run(0.6f);
		Assert.Equal(new Vector3(0, 4, 0), T("Platform").localPosition);
	}

	[Fact]
	public void SavedValuesReadBack()
	{
		PlayerPrefManager.setIntVal("int", 5);
		PlayerPrefManager.setStrVal("str", "five");
		PlayerPrefManager.setIntArrayVal("array", new[] { 3, 1, 2 });
		Assert.Equal((5, "five"), (PlayerPrefManager.getIntVal("int"), PlayerPrefManager.getStrVal("str")));
		Assert.Equal(new[] { 3, 1, 2 }, PlayerPrefManager.getIntArrayVal("array"));
		Assert.True(PlayerPrefManager.hasKey("array"));
	}

	[Fact]
	public void MissingKeysGiveTheDefaults()
	{
		// Clears every key so that each getter has to fall back to its default: 1 for ints and an
		// empty string for strings.
		PlayerPrefs.DeleteAll();
		Assert.Equal((1, ""), (PlayerPrefManager.getIntVal("int"), PlayerPrefManager.getStrVal("str")));
		// With the key missing, the array is built from the default value 7 repeated for the
		// length 3, giving { 7, 7, 7 }.
		Assert.Equal(new[] { 7, 7, 7 }, PlayerPrefManager.getIntArrayVal("array", 7, 3));
		Assert.False(PlayerPrefManager.hasKey("array"));
	}
}

/*
 * Gives every scene test a fresh world and the lookup, log and distance helpers they share.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with a new player in a release build, as the example's scenes build the game.
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Reset();
		PlayerData.i = new PlayerData();
		ShowRoomManager.focusOnCarPage = null;
		CarUnlockManager.showingCar = false;
		AnalyticsComponent.recorded.Clear();
		Application.isEditor = false;
		AppSettings.TESTING = false;
		Screen.dpi = 0f;
		SolvaRaAudioManager.musicVolume = SolvaRaAudioManager.sfxVolume = 1f;
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static int Logged(string line)
	{
		return Host.log.Count(l => l == line);
	}

	protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
	{
		// Distance within 0.01 by default, with both vectors in the failure message.
		Assert.True(Vector3.Distance(expected, actual) < tolerance, "expected " + expected + ", was " + actual);
	}
}

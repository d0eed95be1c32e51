/*
 * Checks the editor and testing features of the game scene by building it once as a release run
 * and, after Host.Reset, again with AppSettings.TESTING or Application.isEditor set, then
 * comparing what the two builds show. The last test drives the level switch by sending its
 * message.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EditorTests : SceneTest
{
	/// <summary>
	/// Names of the children of the "layers" object, in child order.
	/// </summary>
	private static string[] Layers()
	{
		return GameObject.Find("layers").transform.Cast<Transform>().Select(t => t.name).ToArray();
	}

	[Fact]
	public void EditorSwitchesCountOnlyWhileEditingATestingBuild()
	{
		Scenes.Game();
		// Release pattern: injecting cars and running events on, the three debug views (collisions
		// ignored, road shown, road handles shown) off.
		Assert.Equal(new[] { true, true, false, false, false }, Switches());
		Host.Reset();
		AppSettings.TESTING = true;
		Scenes.Game();
		Assert.Equal(new[] { false, false, true, true, true }, Switches());
		// Leaving edit mode in a testing build restores the release pattern, so the switches
		// follow the editing flag and not the build alone.
		Find<EditorMode>("editor").editing = false;
		Assert.Equal(new[] { true, true, false, false, false }, Switches());
	}

	private static bool[] Switches()
	{
		return new[] { EditorMode.CanInjectCars(), EditorMode.CanRunEvents(), EditorMode.AreCollisionsIgnored(), EditorMode.AreRoadShown(), EditorMode.AreRoadHandleShown() };
	}

	[Fact]
	public void TheTestingPanelHidesAtRelease()
	{
		Scenes.Game();
		Assert.Null(GameObject.Find("testing panel"));
		Host.Reset();
		AppSettings.TESTING = true;
		Scenes.Game();
		Assert.NotNull(GameObject.Find("testing panel"));
	}

	[Fact]
	public void TheTestChallengeIsTheRealOneOrOneBuiltFromItsFakeFields()
	{
		Scenes.Game();
		Assert.Null(GameObject.Find("challenge"));
		Host.Reset();
		Application.isEditor = true;
		Scenes.Game();
		EditorChallengeData editor = Find<EditorChallengeData>("challenge");
		Challenge fake = editor.GetChallenge();
		Assert.Equal("editor data", fake.data.id);
		Assert.Equal(1.1f, fake.data.speedFactor);
		// Each call builds a fresh fake with its own player data, while the real challenge shares
		// the mission data that PlayerData holds.
		Assert.NotSame(fake.playerData, editor.GetChallenge().playerData);
		editor.useRealChallenge = true;
		Challenge real = editor.GetChallenge();
		Assert.Equal("downtown_2", real.data.id);
		Assert.Same(PlayerData.i.GetMissionData("downtown_2"), real.playerData);
	}

	[Fact]
	public void TheLevelSwitchSwapsTheLayersRoundAndClearsTheEffects()
	{
		Scenes.Game();
		GameObject smoke = VisualEffectManager.i.Show(VisualEffectManager.EFFECT_SMOKE, Vector3.zero, Quaternion.identity, VisualEffectManager.LOC_ABOVE);
		GameObject levels = GameObject.Find("levels");
		// Each OnSwitch needs a frame before its layers appear; the first goes from downtown to
		// freeway and hides live effects, the second comes back.
		levels.SendMessage("OnSwitch");
		Host.Frame();
		Assert.Equal(new[] { "freeway_bottom(Clone)", "freeway_middle(Clone)", "freeway_top(Clone)" }, Layers());
		Assert.False(smoke.activeInHierarchy);
		Assert.Null(GameObject.Find("downtown_bottom"));
		levels.SendMessage("OnSwitch");
		Host.Frame();
		Assert.Equal(new[] { "downtown_bottom(Clone)", "downtown_middle(Clone)", "downtown_top(Clone)" }, Layers());
	}
}

using UnityEngine;

/// <summary>
/// Moves between the game's scenes; the store's scene is not part of this code.
/// </summary>
public static class SceneTransitions
{
	public static void ToStore(ISceneRoot from, int tab)
	{
		from.Hide();
		Debug.Log("Opening the store on tab " + tab);
	}

	/// <summary>
	/// Closes the level that was added on top of the game.
	/// </summary>
	public static void DismissAddedLevel()
	{
		Debug.Log("Added level dismissed");
	}
}

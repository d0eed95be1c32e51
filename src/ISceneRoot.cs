/// <summary>
/// The root of a scene that another scene can hide and show again.
/// </summary>
public interface ISceneRoot
{
	void Show();

	void Hide();
}

using UnityEngine;

/// <summary>
/// Shows a text in the showroom's message label for a while.
/// </summary>
public class ShowroomMessage : MonoBehaviour
{
	private const float SHOW_TIME = 2f;

	private static ShowroomMessage ins;

	public UILabel label;

	private void Awake()
	{
		ShowroomMessage.ins = this;
	}

	public static void ShowMessage(string text)
	{
		ShowroomMessage.ins.label.text = text;
		ShowroomMessage.ins.Invoke("Clear", ShowroomMessage.SHOW_TIME);
	}

	private void Clear()
	{
		this.label.text = string.Empty;
	}
}

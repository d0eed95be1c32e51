using UnityEngine;

/// <summary>
/// A button with its label.
/// </summary>
public class NGUIBLabelButton : MonoBehaviour
{
	public UILabel label;
}

/*
 * Keeps a single open dialog and the callback of whoever opened it. Show closes any open dialog
 * first. DismissDialog hides the dialog, clears the state and then runs the callback.
 */
using System;
using UnityEngine;

/// <summary>
/// Shows one dialog at a time; closing it tells whoever opened it.
/// </summary>
public class DialogManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; every static method relies on it being set before it is called.
	/// </summary>
	private static DialogManager ins;

	public GameObject alert;

	public UILabel alertText;

	public UILabel alertButton;

	private GameObject visible;

	private Action onDismissed;

	private void Awake()
	{
		DialogManager.ins = this;
	}

	public static void ShowAlert(string text, string button, Action onDismissed)
	{
		DialogManager.ins.alertText.text = text;
		DialogManager.ins.alertButton.text = button;
		DialogManager.Show(DialogManager.ins.alert, onDismissed);
	}

	/// <summary>
	/// A dialog already open is closed first.
	/// </summary>
	public static void Show(GameObject dialog, Action onDismissed)
	{
		DialogManager.DismissDialog();
		DialogManager.ins.visible = dialog;
		DialogManager.ins.onDismissed = onDismissed;
		dialog.SetActive(true);
	}

	public static bool IsDialogVisible()
	{
		return DialogManager.ins != null && DialogManager.ins.visible != null;
	}

	public static void DismissDialog()
	{
		if (!DialogManager.IsDialogVisible())
		{
			return;
		}
		// The callback is read and the state cleared before it runs, so the callback can open
		// another dialog without that dialog being cleared again.
		Action dismissed = DialogManager.ins.onDismissed;
		DialogManager.ins.visible.SetActive(false);
		DialogManager.ins.visible = null;
		DialogManager.ins.onDismissed = null;
		dismissed();
	}
}

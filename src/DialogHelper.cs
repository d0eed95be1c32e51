public enum DialogType
{
	ALERT
}

public enum DialogResponse
{
	OK,
	CANCEL
}

public delegate void DialogResponseDelegate(DialogResponse response);

public static class DialogHelper
{
	/// <summary>
	/// Shows an alert with texts[0] as its message and texts[1] on its button; callback, when
	/// given, hears OK once the alert is closed.
	/// </summary>
	public static void ShowDialog(string id, string[] texts, DialogType type, DialogResponseDelegate callback, bool queued, float timeout, bool closable)
	{
		DialogManager.ShowAlert(texts[0], texts[1], delegate
		{
			if (callback != null)
			{
				callback(DialogResponse.OK);
			}
		});
	}
}

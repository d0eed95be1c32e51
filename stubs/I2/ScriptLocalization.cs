// Stand-in for I2 Localization: the terms that the game's scripts read, in English.
namespace I2.Loc
{
	/// <summary>
	/// Fixed English strings in settable fields, unlike I2's generated properties, which return the
	/// current language's translation.
	/// </summary>
	public static class ScriptLocalization
	{
		public static string CollectorClub_ShowroomExplanation = "Welcome to the Collectors Club! Tap a car to look at it, and send your favourites to the showroom.";

		public static string CollectorClub_ButtonUpgrade = "Upgrade to level {0}";

		public static string CollectorClub_PostfixInShowroom = "in showroom";

		public static string CollectorClub_ButtonShowroomRemove = "Remove";

		public static string CollectorClub_ButtonSendToShowroom = "Send to showroom";

		public static string CollectorClub_MessageAdded = "Sent to the showroom";

		public static string CollectorClub_MessageRemoved = "Removed from the showroom";

		public static string CollectorClub_MessageReplaced = "Replaced in the showroom";

		public static string Dialog_OK = "OK";
	}
}

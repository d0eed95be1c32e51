public static class AppSettings
{
	// false in a release build
	public static bool TESTING = false;
}

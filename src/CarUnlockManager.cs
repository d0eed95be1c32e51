/// <summary>
/// showingCar is true while a car unlock is on screen; the unlock screen is not part of this code.
/// </summary>
public static class CarUnlockManager
{
	public static bool showingCar;
}

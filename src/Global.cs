using UnityEngine;

/// <summary>
/// Device checks shared by the menus.
/// </summary>
public static class Global
{
	// Kindle Fire devices have no Google Play services, so leaderboard calls and buttons are skipped.
	public static bool isKindle()
	{
		return SystemInfo.deviceModel.Contains("Kindle Fire");
	}
}

// Stand-in for the analytics service: records the events that the game sends, and sends nothing.
using System.Collections.Generic;
using UnityEngine;

public static class AnalyticsComponent
{
	public static readonly List<string> recorded = new List<string>();

	public static void CollectorsClubVisit()
	{
		recorded.Add("CollectorsClubVisit");
		Debug.Log("Analytics: CollectorsClubVisit");
	}
}

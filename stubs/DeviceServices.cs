// Stand-in for the device's services (ads, in-app purchase, leaderboard, rating), not the services: it prints each
// request and answers it. Purchases answer unpaid unless a test's own call sets Paid.
using UnityEngine;

public static class DeviceServices
{
	public static bool Paid;

	public static bool Request(string pType, string pId)
	{
		Debug.Log("[device] " + pType + " " + pId);
		return !pType.StartsWith("InApp") || Paid;
	}
}

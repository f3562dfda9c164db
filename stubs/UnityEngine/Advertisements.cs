// Stand-in for the Unity engine's ad service: it shows nothing and pays or rewards nothing; it only prints
// which placement was asked for.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show(string placementId)
		{
			System.Console.WriteLine("ad asked for: " + placementId + " (stand-in: nothing shown)");
		}
	}
}

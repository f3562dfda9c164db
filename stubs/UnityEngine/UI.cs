// Stand-in for the Unity engine's UI: only the members that the game's scripts and the example call.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill;
		// Stays between 0 and 1: a value set outside is clamped.
		public float fillAmount { get { return fill; } set { fill = value < 0 ? 0 : value > 1 ? 1 : value; } }
	}

	public class Button : Behaviour { }
}

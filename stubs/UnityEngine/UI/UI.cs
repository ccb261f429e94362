// A plain stand-in for the Unity engine's UI: each keeps what it was set to.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}

	public class Text : Behaviour
	{
	}

	public class CanvasGroup : Component
	{
	}
}

// Stand-in for Unity's UI components (UnityEngine.UI): they hold what the scripts set; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = string.Empty;
	}

	public class Image : Component
	{
		public float fillAmount;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}

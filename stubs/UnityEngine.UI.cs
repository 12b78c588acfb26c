/*
 * Stand-in for Unity's UI components (namespace UnityEngine.UI), with only the members that the
 * scripts in src/ use. Each keeps plain values; the host prints them.
 */
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color;
		public TextAnchor alignment;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class ScrollRect : Behaviour
	{
		public Vector2 velocity;
	}

	public class Scrollbar : Behaviour
	{
		public float value;
	}
}

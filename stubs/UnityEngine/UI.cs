// Stand-in for Unity's UI components (UnityEngine.UI), with only the members that are called.
// Nothing is drawn: the example's show command prints what a player would see.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
		public Sprite sprite;
		public Sprite overrideSprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Image image => GetComponent<Image>();
	}
}

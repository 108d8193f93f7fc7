// Stand-in for Unity's UI (UnityEngine.UI): the state of the elements that the game's scripts set.
// Nothing is drawn; the host reads the state to show it.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}

	public class RawImage : Behaviour
	{
		public Texture texture;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

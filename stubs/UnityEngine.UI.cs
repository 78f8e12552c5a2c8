// Stand-in for Unity's UI (namespace UnityEngine.UI): the members that the scripts in src/ and the
// example host call. Nothing is drawn; the host prints what these hold.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public Color color = Color.white;
		public Sprite overrideSprite;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;

		/// <summary>The Image on the button's own object.</summary>
		public Image image { get { return GetComponent<Image> (); } }
	}
}

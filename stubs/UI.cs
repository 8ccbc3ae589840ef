// Stand-in for the game engine's UI components: they hold what the scripts write; the host shows it.
namespace UnityEngine.UI {
	public class Graphic : Behaviour {
		public Color color = Color.white;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}
	public class Text : Graphic { public string text = ""; }
	public class Image : Graphic { public Sprite sprite; }
	public class Selectable : Behaviour { public bool interactable = true; }
	public class Button : Selectable { }
	public class Slider : Selectable { public float value; }
	public class Toggle : Selectable { public bool isOn; }
	public class InputField : Selectable { public string text = ""; }
}

// Stand-in for Unity's UI image (UnityEngine.UI.Image): the sprite that a part slot of the garage shows.
namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
	}
}

// Stands in for Unity's rendering, text, animation and sound components: they keep the state
// the scripts set, and draw and play nothing.
namespace UnityEngine
{
	public class Texture : Object
	{
		// A blank placeholder: only its name says what art it stands for.
		public Texture(string name) { this.name = name; }
	}

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		Material own_material;

		public Material material { get { return own_material ?? (own_material = new Material()); } set { own_material = value; } }

		internal override void copy_state(Component original)
		{
			Material from = ((Renderer)original).material;
			own_material = new Material { color = from.color, mainTexture = from.mainTexture };
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;

		internal override void copy_state(Component original)
		{
			base.copy_state(original);
			text = ((GUIText)original).text;
			fontSize = ((GUIText)original).fontSize;
		}
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
	}

	public class AnimationClip : Object
	{
		public WrapMode wrapMode;

		public AnimationClip(string name) { this.name = name; }
	}

	public class Animation : Behaviour
	{
		public bool Play(string clip) { return true; }

		public void Stop() { }
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;

		public void Play() { }

		internal override void copy_state(Component original)
		{
			base.copy_state(original);
			pitch = ((AudioSource)original).pitch;
		}
	}

	public class Camera : Behaviour
	{
		public float aspect = (float)Screen.width / Screen.height;
		public float orthographicSize = 5;

		// The enabled camera of an active object tagged MainCamera.
		public static Camera main
		{
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.enabled) return camera;
				}
				return null;
			}
		}

		// Orthographic: the screen spans twice the size high and that times the aspect wide.
		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			Vector3 at = transform.position;
			return new Vector3(at.x + (point.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
				at.y + (point.y / Screen.height - 0.5f) * 2 * orthographicSize, at.z + point.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 at = transform.position;
			return new Vector3(((point.x - at.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
				((point.y - at.y) / (2 * orthographicSize) + 0.5f) * Screen.height, point.z - at.z);
		}

		internal override void copy_state(Component original)
		{
			base.copy_state(original);
			aspect = ((Camera)original).aspect;
			orthographicSize = ((Camera)original).orthographicSize;
		}
	}
}

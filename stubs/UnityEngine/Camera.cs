// Part of the plain stand-in for the UnityEngine game engine (no renderer): Camera (main, current,
// perspective rays through the screen) and Screen.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		float? aspectSet;

		/// <summary>Width / height; Screen.width / Screen.height unless set.</summary>
		public float aspect { get { return aspectSet ?? (float)Screen.width / Screen.height; } set { aspectSet = value; } }

		/// <summary>The first enabled camera on an active scene object tagged "MainCamera".</summary>
		public static Camera main
		{
			get {
				foreach (var go in Engine.scene)
					if (go.tag == "MainCamera" && go.Live) {
						var cam = go.GetComponent<Camera>();
						if (cam != null && cam.enabled)
							return cam;
					}
				return null;
			}
		}

		/// <summary>The camera rendering now: the main camera during OnWillRenderObject, else null.</summary>
		public static Camera current { get; internal set; }

		/// <summary>The ray from the near plane through the screen point (pixels, origin bottom left).</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			var local = new Vector3((position.x / Screen.width * 2f - 1f) * tan * aspect, (position.y / Screen.height * 2f - 1f) * tan, 1f);
			Quaternion rot = transform.rotation;
			return new Ray(transform.position + rot * local * 0.3f, rot * local);
		}
	}

	public static class Screen
	{
		static int w = 800, h = 480;

		public static int width { get { return w; } }
		public static int height { get { return h; } }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			w = width;
			h = height;
		}
	}
}

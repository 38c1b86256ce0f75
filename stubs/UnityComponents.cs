// Stand-in for the Unity engine (UnityEngine): GUI, look, sound, animator and physics components.
// Nothing is drawn or heard: each keeps the state the scripts set, for the host to show.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Material : Object { }
	public class AudioClip : Object { }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>The screen rect: transform.position in viewport units plus the pixel inset.</summary>
		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public enum FontStyle { Normal, Bold }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState ();
	}

	/// <summary>Immediate GUI: the labels of the frame are kept for the host to show.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix;
		/// <summary>
		/// DrawTexture, BeginGroup and EndGroup do nothing here, and Label only records its text,
		/// ignoring position and style, whereas Unity draws all of these on screen.
		/// </summary>
		public static void DrawTexture (Rect position, Texture image) { }
		public static void BeginGroup (Rect position) { }
		public static void EndGroup () { }
		public static void Label (Rect position, string text, GUIStyle style) { Engine.Labels.Add (text); }
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Engine.Objects.Where (o => o.tag == "MainCamera").Select (o => o.camera).FirstOrDefault (c => c != null && c.enabled); }
		}
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();
		public float speed = 1f;
		public void SetBool (string name, bool value) { parameters[name] = value; }
		public void SetInteger (string name, int value) { parameters[name] = value; }
		public void SetTrigger (string name) { parameters[name] = "trigger"; }
		public bool GetBool (string name) { object v; return parameters.TryGetValue (name, out v) && v is bool && (bool)v; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public void Play ()
		{
			Engine.Sounds.Add (clip == null ? "" : clip.name);
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			PlayClipAtPoint (clip, position, 1f);
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume)
		{
			// The volume argument is ignored and only the clip's name is recorded, whereas Unity
			// plays the clip at that volume.
			Engine.Sounds.Add (clip == null ? "" : clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled box collider on an active object that the ray meets.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			// Only BoxColliders are tested, and a ray starting inside a box hits it at distance 0.
			// Unity tests every collider type and ignores colliders the ray starts inside.
			foreach (BoxCollider box in Engine.Objects.SelectMany (o => o.components).OfType<BoxCollider> ().Where (b => b.enabled).ToList ())
			{
				Quaternion inverse = Quaternion.Inverse (box.transform.rotation);
				float d = Slabs (inverse * (origin - box.transform.position) - box.center, inverse * direction.normalized, box.size / 2f);
				if (d >= 0f && d < hitInfo.distance)
					hitInfo = new RaycastHit { distance = d, collider = box, point = origin + direction.normalized * d };
			}
			return hitInfo.collider != null;
		}

		static float Slabs (Vector3 o, Vector3 d, Vector3 half)
		{
			float near = 0f, far = float.MaxValue;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { half.x, half.y, half.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs (ds[i]) < 1e-6f)
				{
					if (Math.Abs (os[i]) > hs[i])
						return -1f;
					continue;
				}
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
			}
			return near <= far ? near : -1f;
		}
	}
}

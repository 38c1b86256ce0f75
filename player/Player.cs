/*
 * Drives the game from standard input in place of a device. Main sets the phone flag, Start
 * registers the scenes and loads the first one, and Do turns each typed line into state on Input,
 * followed by one or more Engine frames. Click and Drag spread press, hold and release over
 * successive frames, so components see a down frame before an up frame. Show reports the scene,
 * the reachable buttons, texts, sounds, any open dialog and each character's bearing from the
 * crosshair, and it empties the sound list, so each sound is reported once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: does the host's part that Unity would do. It registers the scene builders, loads the
/// first scene and runs the frames, turning typed lines into mouse, touch, tilt and keys.
/// </summary>
public static class Player
{
	public static void Main (string[] args)
	{
		// This is set before Start, so it holds from the first scene; Drag also reads it to choose
		// touches over the mouse.
		Application.isMobilePlatform = args.Contains ("--phone");
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			Do (line);
	}

	public static void Start ()
	{
		Scenes.Register ();
		Engine.Load (Scenes.First);
	}

	/// <summary>One typed line: click NAME, wait SECONDS, mouse DX DY, drag DX DY, tilt X Y, key K, answer YES|NO, show.</summary>
	public static void Do (string line)
	{
		// The line splits into at most two parts, so "click T 1" keeps "T 1" whole as the button
		// name.
		string[] words = line.Trim ().Split (new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1] : "";
		// An unparsable word becomes 0, and an empty rest still yields one element, so xy[0] is
		// always there.
		float[] xy = arg.Split (' ').Select (w => float.TryParse (w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f).ToArray ();
		switch (words[0])
		{
			case "click": Click (arg); break;
			case "wait": Engine.Run (xy[0]); break;
			case "mouse":
				Input.mouseDelta = new Vector2 (xy[0], xy[1]);
				Engine.Frame ();
				break;
			case "drag": Drag (xy[0], xy.Length > 1 ? xy[1] : 0f); break;
			case "tilt":
				Input.acceleration = new Vector3 (xy[0], xy.Length > 1 ? xy[1] : 0f, 0f);
				Engine.Frame ();
				break;
			case "key":
				// The name is upper-cased first, so "key z" and "key Z" parse to the same KeyCode
				// member.
				Input.keysDown.Add ((KeyCode)Enum.Parse (typeof (KeyCode), arg.ToUpperInvariant ()));
				Engine.Frame ();
				break;
			case "answer": MobileNativeDialog.Answer ((MNDialogResult)Enum.Parse (typeof (MNDialogResult), arg.ToUpperInvariant ())); break;
			case "show": Console.Write (Show ()); break;
			case "": break;
			default: Console.WriteLine ("Commands: click NAME, wait SECONDS, mouse DX DY, drag DX DY, tilt X Y, key Z|S, answer YES|NO, show"); break;
		}
	}

	/// <summary>Presses and releases the mouse over the centre of the visible button of that name.</summary>
	static void Click (string name)
	{
		GUITexture button = Buttons ().FirstOrDefault (b => b.name == name);
		if (button == null)
		{
			Console.WriteLine ("No visible button " + name);
			return;
		}
		Input.mousePosition = button.GetScreenRect ().center;
		// The first frame sees the press with the button held; the second sees only the release.
		Input.mouseDown = Input.mouseHeld = true;
		Engine.Frame ();
		Input.mouseHeld = false;
		Input.mouseUp = true;
		Engine.Frame ();
	}

	/// <summary>A finger with --phone, the mouse otherwise: pressed at the centre, moved over five frames, released.</summary>
	static void Drag (float dx, float dy)
	{
		// Each of the five middle frames moves by a fifth: "drag 100 0" goes 20 right per frame
		// and ends 100 right of the centre.
		Vector2 at = new Vector2 (Screen.width / 2f, Screen.height / 2f), step = new Vector2 (dx / 5f, dy / 5f);
		// This makes seven frames in all: 0 is Began, 1 to 5 are Moved and 6 is Ended.
		for (int i = 0; i <= 6; i++)
		{
			TouchPhase phase = i == 0 ? TouchPhase.Began : i == 6 ? TouchPhase.Ended : TouchPhase.Moved;
			if (phase == TouchPhase.Moved)
				at = at + step;
			if (Application.isMobilePlatform)
				Input.touches = new[] { new Touch { phase = phase, position = at, deltaPosition = phase == TouchPhase.Moved ? step : new Vector2 () } };
			else
			{
				Input.mousePosition = at;
				Input.mouseDown = i == 0;
				Input.mouseHeld = i < 6;
				Input.mouseUp = i == 6;
				Input.mouseDelta = phase == TouchPhase.Moved ? step : new Vector2 ();
			}
			Engine.Frame ();
		}
	}

	/// <summary>The enabled GUI textures with an area whose centre is on the screen.</summary>
	public static List<GUITexture> Buttons ()
	{
		// A zero inset width means the texture has no area and cannot be pressed.
		return Engine.Objects.Select (o => o.guiTexture).Where (g => g != null && g.enabled && g.pixelInset.width > 0f && OnScreen (g.GetScreenRect ().center)).ToList ();
	}

	static bool OnScreen (Vector2 p)
	{
		return p.x >= 0f && p.x < Screen.width && p.y >= 0f && p.y < Screen.height;
	}

	/// <summary>Where a character stands from the crosshair: degrees right and up, and its distance.</summary>
	public static Vector3 FromCrosshair (CharacterController character)
	{
		Transform camera = Camera.main.transform;
		// The offset to one unit above the character is turned into camera space, so x is right, y
		// is up and z is forward.
		Vector3 d = Quaternion.Inverse (camera.rotation) * (character.transform.position + Vector3.up - camera.position);
		// For example, d = (1, 0, 1) gives 45 right, 0 up and a distance of about 1.41.
		return new Vector3 (Mathf.Atan2 (d.x, d.z) * Mathf.Rad2Deg, Mathf.Atan2 (d.y, Mathf.Sqrt (d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, d.magnitude);
	}

	/// <summary>What the screen would show.</summary>
	public static string Show ()
	{
		StringBuilder s = new StringBuilder ();
		s.AppendLine ("Scene: " + Application.loadedLevelName + "   Page: " + StaticVariables.mGamePage + "   Score: " + StaticVariables._scoreVal + (Time.timeScale == 0f ? "   (frozen)" : ""));
		// A button is listed only if the hit test at its own centre returns it, so covered buttons
		// drop out; Distinct merges repeated names.
		s.AppendLine ("Buttons: " + string.Join (", ", Buttons ().Where (b => Engine.HitTest (b.GetScreenRect ().center) == b.gameObject).Select (b => b.name).Distinct ()));
		// GUIText positions count as fractions of the screen, while TextMesh texts are listed
		// without any on-screen check.
		IEnumerable<string> texts = Engine.Objects.Select (o => o.GetComponent<GUIText> ()).Where (t => t != null && t.enabled && t.text != "" && OnScreen (new Vector2 (t.transform.position.x * Screen.width, t.transform.position.y * Screen.height)))
			.Select (t => t.name + ": " + t.text.Replace ("\n", " / ")).Concat (Engine.Objects.Select (o => o.GetComponent<TextMesh> ()).Where (t => t != null).Select (t => t.name + ": " + t.text));
		s.AppendLine ("Texts: " + string.Join ("; ", texts));
		if (Engine.Labels.Count > 0)
			s.AppendLine ("Labels: " + string.Join ("; ", Engine.Labels));
		if (Engine.Sounds.Count > 0)
			s.AppendLine ("Sounds: " + string.Join (", ", Engine.Sounds));
		Engine.Sounds.Clear ();
		if (MobileNativeDialog.current != null)
			s.AppendLine ("Dialog: " + MobileNativeDialog.current.title + " - " + MobileNativeDialog.current.message + " (answer YES or NO)");
		CameraController aim = Camera.main == null ? null : Camera.main.GetComponent<CameraController> ();
		if (aim != null)
		{
			Vector3 e = aim.transform.localEulerAngles;
			// Pitch is negated so that looking up reads positive.
			s.AppendLine (string.Format (CultureInfo.InvariantCulture, "Camera: up {0:F1} right {1:F1} field of view {2:F1}", -Signed (e.x), Signed (e.y), aim.camera.fieldOfView));
			foreach (CharacterController c in Engine.Objects.Select (o => o.GetComponent<CharacterController> ()).Where (c => c != null))
			{
				Vector3 at = FromCrosshair (c);
				// Reflection lists each public bool field of ChatracterAnimations that is true on
				// the character's _animationToPlay.
				IEnumerable<string> state = typeof (ChatracterAnimations).GetFields ().Where (f => f.FieldType == typeof (bool) && (bool)f.GetValue (c._animationToPlay)).Select (f => f.Name);
				s.AppendLine (string.Format (CultureInfo.InvariantCulture, "  {0} [{1}]: right {2:F1} up {3:F1} at {4:F0}", c.name, string.Join (" ", state), at.x, at.y, at.z));
			}
		}
		return s.ToString ();
	}

	static float Signed (float angle)
	{
		// An angle above 180 maps into the negative range: 350 becomes -10.
		return angle > 180f ? angle - 360f : angle;
	}
}

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// A fresh start of the app for each test (the engine and the game's statics are static), driven
/// through the player's scenes and typed lines.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter _log = new StringWriter ();

	protected GameTest ()
	{
		Console.SetOut (_log);
		Engine.Reset ();
		GoogleIAB.Reset ();
		MobileNativeDialog.current = null;
		foreach (Type type in typeof (MainMenu).Assembly.GetTypes ())
		{
			foreach (FieldInfo f in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where (f => !f.IsLiteral && !f.IsInitOnly))
				f.SetValue (null, f.FieldType.IsValueType ? Activator.CreateInstance (f.FieldType) : null);
		}
		Scenes.Register ();
	}

	protected string Log { get { return _log.ToString (); } }

	protected static void Do (params string[] lines)
	{
		foreach (string line in lines)
			Player.Do (line);
	}

	protected static void Load (string scene)
	{
		Engine.Load (scene);
		Engine.Run (1f);
	}

	protected int Count (string text)
	{
		return Log.Split (text).Length - 1;
	}

	protected static GameObject Find (string name)
	{
		return Engine.Objects.First (o => o.name == name);
	}

	protected static CharacterController Character (string name)
	{
		return Find (name).GetComponent<CharacterController> ();
	}

	protected static bool OnScreen (Component page)
	{
		return page.gameObject.activeInHierarchy && page.transform.position.y == 0f;
	}

	/// <summary>Opens the theme's missions in the menu, with levels up to this one unlocked, and starts the level by its number.</summary>
	protected static void Play (int theme, int level, bool start = true)
	{
		PlayerPrefs.SetInt ("UnlockedLevels" + theme, Math.Max (level, PlayerPrefs.GetInt ("UnlockedLevels" + theme)));
		Load ("Menu");
		Do ("click PLAY", "wait 1");
		for (int i = 1; i < theme; i++)
			Do ("click THEME_NEXT");
		Do ("click T " + theme, "wait 1", "click " + level, "wait 4");
		Assert.Equal ("Theme" + theme, Application.loadedLevelName);
		if (!start)
			return;
		if (GameManager._manager._helpOk.enabled)
			Do ("click HELPOK");
		Do ("click START");
	}

	/// <summary>Turns the scope onto the character, two pixels of mouse a degree, and lets it ease there.</summary>
	protected static void Aim (string name)
	{
		Vector3 at = Player.FromCrosshair (Character (name));
		Do (FormattableString.Invariant ($"mouse {at.x * 2f} {at.y * 2f}"), "wait 3");
	}
}

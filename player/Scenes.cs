/*
 * Builds each named scene in code for the Engine host. Register puts one builder per scene name
 * into Engine.Scenes, and Engine.Load runs the chosen builder after unloading the previous scene.
 * Builders create objects with Obj, attach scripts with Add (which fills each script's still-null
 * public reference fields), and wire the results into those scripts' fields. GUI layout goes
 * through the shared _tops map: Container records a top row for an object, Button places each new
 * child in the next grid slot below that row, and Text puts a label just above it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the scenes that the game loads by name, wired as an inspector would: serialized strings
/// empty, lists and serializable fields created, blank textures, clips and materials named after
/// their field. Buttons are laid out in rows from the top of their page.
/// </summary>
public static class Scenes
{
	public const string First = "LoadingGame";

	/// <summary>The per-level scripted elements: theme, level, who carries the flag, the flag.</summary>
	static readonly string[] Scripted = {
		"1 23 Man level23", "1 11 Man level11", "1 20 Man level20", "1 21 Man level21", "1 14 Woman theme1Level14Char3",
		"2 2 Man theme2Level2Char1", "2 2 Woman theme2Level2Char2", "2 3 Man theme2Level3Char1", "2 3 Woman theme2Level3Char2",
		"2 5 Man theme2Level5Char", "2 12 Man theme2Level12Char", "2 13 Man theme2Level13Char", "2 13 Woman theme2Level13Char1",
		"2 15 Man theme2Level15char", "2 9 Level theme2Level9", "3 9 Level level9", "3 10 Level level10", "3 12 Level level12" };

	/// <summary>
	/// Top row, in viewport units, of each object made by Container. Button indexes this map by its
	/// parent, so that parent must have come from Container; Text falls back to 0.5 when its parent
	/// is absent.
	/// </summary>
	static readonly Dictionary<GameObject, float> _tops = new Dictionary<GameObject, float> ();

	/// <summary>
	/// Must run before Engine.Load, which looks the name up in this map. The Theme entries fix the
	/// counts: Theme1 has 3 spots for 25 levels, and Theme2 and Theme3 have 5 spots for 15 levels
	/// each.
	/// </summary>
	public static void Register ()
	{
		// Engine.Load runs these builders with its loading flag set. Scripts added here therefore
		// get Awake and OnEnable only after the whole scene exists, and objects left inactive get
		// neither until activated.
		Engine.Scenes[First] = LoadingGameScene;
		Engine.Scenes["Menu"] = Menu;
		Engine.Scenes["Loading"] = Loading;
		Engine.Scenes["Theme1"] = () => Theme (1, 3, 25);
		Engine.Scenes["Theme2"] = () => Theme (2, 5, 15);
		Engine.Scenes["Theme3"] = () => Theme (3, 5, 15);
		Engine.Scenes["GunSelectAfterLevelComplete"] = GunSelect;
	}

	static void LoadingGameScene ()
	{
		GameObject loading = Obj ("LoadingGame");
		// LoadingGame is not a container, so the label lands at viewport (0.5, 0.55).
		Add<LoadingGame> (loading)._loadingText = Text (loading, "Loading Text");
		GameObject rotater = Obj ("Rotater");
		loadRotater rotate = Add<loadRotater> (rotater);
		// Background is not named "bg", so Mark creates a child "bg" that carries the texture, and
		// the rotater gets that child rather than Background itself.
		rotate.bg = Mark (Obj ("Background"), "bg").gameObject;
		rotate.loadingTxt = Add<TextMesh> (Obj ("Loading Mesh", rotater));
	}

	static void Menu ()
	{
		GameObject camera = MainCamera ();
		MainMenu menu = Add<MainMenu> (camera);
		// The unlocker's lock, equip, availability and cost arrays are filled later, by Missions
		// and GunShop.
		GunsandLevelsUnlocker unlocker = Add<GunsandLevelsUnlocker> (camera);
		Add<UnlockSetter> (camera);
		Sound ();
		Add<OBMENOInAppManager> (InApps ());
		// Seven buttons fill slots 0 to 6 of one row at y 0.15, with x stepping by 0.14 from 0.08
		// to 0.92.
		menu._mainTitlePage = Page ("Title Page", "PLAY", "SETTINGS", "STORE", "MOREGAMES", "TILT", "RemoveAds", "Rateus");
		menu._setingsPage = Page ("Settings Page", "MOREGAMES", "SETTINGS_HOME", "SOUND", "PROMO CODE");
		menu._storePage = Page ("Store Page", "MOREGAMES", "STOREHOME");
		menu._themeSelectionPage = Page ("Theme Page", "THEME_BACK", "T 1", "MOREGAMES", "THEME_NEXT", "THEME_PRE");
		menu._missionSelctPage = Page ("Missions Page", "MISSIONS_BACK", "GUN SHOP", "unlockAllMissions");
		menu._gunshopPage = Page ("Gun Shop Page", "GUNSHOPSETTINGS", "STORE", "GUNS_BACK", "UnlockAllGuns");
		menu._missionPageParent = Missions (unlocker);
		menu._gunShopPageParent = GunShop (unlocker);
		// Each array holds blank textures named after the field plus an index, for example
		// _themeImages0 to _themeImages2.
		menu._themeImages = Textures ("_themeImages", 3);
		menu._themenames = Textures ("_themenames", 3);
		menu._tiltTexture = Textures ("_tiltTexture", 2);
		// Get searches the page's descendants by name; a name that Page did not create gives null.
		menu._targetForThemeImage = Get (menu._themeSelectionPage, "T 1");
		menu._themeNext = Get (menu._themeSelectionPage, "THEME_NEXT");
		menu._themePre = Get (menu._themeSelectionPage, "THEME_PRE");
		// The theme page is not named "Theme Name", so this creates a child of that name at the
		// page's centre and returns its texture.
		menu._targetForThemeName = Mark (menu._themeSelectionPage.gameObject, "Theme Name");
		menu._tilt = Get (menu._mainTitlePage, "TILT");
		menu._scoreVal = Text (menu._mainTitlePage.gameObject, "Score");
		Store_Integer store = Add<Store_Integer> (Obj ("Store"));
		// Passing false leaves these store buttons without a ClickEventManager. They follow the
		// page's two buttons, so they take slots 2 to 4.
		store.Btn_Buy_NoAds = Button (menu._storePage.gameObject, "Btn_Buy_NoAds", false);
		store.Btn_Buy_UnLckAllLevels = Button (menu._storePage.gameObject, "Btn_Buy_UnLckAllLevels", false);
		store.Btn_Buy_UnLckLvlnTrucks = Button (menu._storePage.gameObject, "Btn_Buy_UnLckLvlnTrucks", false);
		// The tagged click prefab's SoundTextureChanger targets the settings page's SOUND button.
		ClickEventPrefab (Get (menu._setingsPage, "SOUND"));
	}

	static void Loading ()
	{
		GameObject loading = Obj ("Loading");
		Add<LoadingScript> (loading)._loadingText = Text (loading, "Loading Text");
		Add<LoadingHandler> (loading).LoadingBar = Textures ("LoadingBar", 2);
	}

	static void GunSelect ()
	{
		// This rebuilds the menu's gun and mission pages on a fresh camera, because Engine.Load
		// has already unloaded everything the menu scene made.
		GunsandLevelsUnlocker unlocker = Add<GunsandLevelsUnlocker> (MainCamera ());
		GunSelectionAfterLevelComplete select = Add<GunSelectionAfterLevelComplete> (Obj ("Gun Selection"));
		// This page is empty; here only the mission page carries a GUN SHOP button.
		select._gunshopPage = Page ("Gun Shop Page");
		select._missionSelctPage = Page ("Missions Page", "GUN SHOP");
		select._missionPageParent = Missions (unlocker);
		select._gunShopPageParent = GunShop (unlocker);
		// Gun Selection is not a container, so the score label sits at (0.5, 0.55).
		select._scoreVal = Text (select.gameObject, "Score");
		Sound ();
		// Unlike Menu, the InApps object here gets no OBMENOInAppManager.
		InApps ();
	}

	static void Theme (int theme, int spotCount, int levelCount)
	{
		GameObject camera = MainCamera ();
		CameraController aim = Add<CameraController> (camera);
		aim._minXAngle = aim._minYAngle = -30f;
		aim._maxXAngle = aim._maxYAngle = 30f;
		aim.sensitivityX = aim.sensitivityY = 5f;
		aim._targetZoomVal = 20;
		Add<GunController> (camera);
		GameObject[] spots = new GameObject[spotCount], levels = new GameObject[levelCount];
		// Spots stand 200 apart along x at height 2. Each is named "Camera Spot i" because Level
		// parses i back out of that name.
		for (int i = 0; i < spotCount; i++)
			spots[i] = Obj ("Camera Spot " + i, null, new Vector3 (i * 200f, 2f, 0f));
		// Levels cycle through the spots: level n uses spot (n - 1) % spotCount. In Theme2, for
		// example, level 12 uses spot 11 % 5 = 1, at x 200.
		for (int n = 1; n <= levelCount; n++)
			levels[n - 1] = Level (theme, n, spots[(n - 1) % spotCount]);
		GameObject settings = Obj ("Theme" + theme + "Settings");
		// Any theme other than 1 or 2 gets Theme3Settings.
		if (theme == 1)
		{
			Theme1Settings one = Add<Theme1Settings> (settings);
			one._train = Add<Animator> (Obj ("Train"));
			one._cameraPos = spots;
			one._levels = levels;
		}
		else if (theme == 2)
		{
			Theme2Settings two = Add<Theme2Settings> (settings);
			two._dayModeLights = Obj ("Day Lights");
			two._nightModeLights = Obj ("Night Lights");
			two._cameraPos = spots;
			two._levels = levels;
		}
		else
		{
			Theme3Settings three = Add<Theme3Settings> (settings);
			three._cameraPos = spots;
			three._levels = levels;
		}
		GameManager manager = Add<GameManager> (Obj ("GameManager"));
		// In this row at y 0.1, ZOOM, BULLET and PAUSE take slots 0 to 2. The marks and texts
		// added after them are children as well, so they also count toward later slots.
		GameObject play = Container ("Play Area", 0.1f);
		manager._zoomBtn = Button (play, "ZOOM");
		manager._shootBtn = Button (play, "BULLET");
		manager._pause = Button (play, "PAUSE");
		manager._scope = Mark (play, "Scope");
		manager._hintTexture = Mark (play, "Hint");
		manager._hint = Text (play, "Hint Text");
		manager._wind = Text (play, "Wind");
		manager._dis = Text (play, "Distance");
		manager._pauseScreen = Container ("Pause Screen", 0.5f);
		// These pause-screen buttons are only created and routed to ClickEventManager. SOUND, in
		// slot 3, sits at (0.5, 0.5) and becomes the target of the click prefab below.
		Button (manager._pauseScreen, "PAUSE");
		Button (manager._pauseScreen, "HOME");
		Button (manager._pauseScreen, "RETRY");
		GUITexture sound = Button (manager._pauseScreen, "SOUND");
		manager._missionInfo = Container ("Mission Info", 0.3f);
		Button (manager._missionInfo, "START");
		manager._description = Text (manager._missionInfo, "Description");
		manager._LevelNo = Text (manager._missionInfo, "Level No");
		GameObject help = Container ("Help", 0.7f);
		manager._helpBoad = Mark (help, "Help Board");
		manager._helpOk = Button (help, "HELPOK");
		manager._bg = Mark (help, "Help Background");
		// Win and fail pages hold their buttons in the row at 0.15, and then get a text label at y
		// 0.2, just above that row.
		manager._levelWin = Page ("Level Win", "N MISSION", "SHARE", "HOME");
		manager._missionReward = Text (manager._levelWin.gameObject, "Reward");
		manager._levelFail = Page ("Level Fail", "RETRY", "HOME");
		manager._levelFailText = Text (manager._levelFail.gameObject, "Fail Text");
		manager._rateMe = Page ("Rate Me", "OkBtn", "CloseBtn");
		// One reload time per gun, indexed by StaticVariables._selectedGunNumber in GunController.
		// Gun 3, for example, waits 1.6 seconds between shots. The ten entries match the ten guns
		// that GunShop builds.
		manager._gunReloadTimes = new float[] { 1f, 1.2f, 1.4f, 1.6f, 1.8f, 2f, 2f, 2f, 2f, 2f };
		// GunController clones this object at each hit point. The original is kept at y -100.
		manager._bloodEffect = Obj ("Blood", null, new Vector3 (0f, -100f, 0f));
		Sound ();
		ClickEventPrefab (sound);
		Obj ("EndPoint", null, new Vector3 (0f, 0f, -60f));
	}

	/// <summary>A level at its camera spot: a Target in a hat, a walking man beside it and a talking woman further off.</summary>
	static GameObject Level (int theme, int n, GameObject spot)
	{
		GameObject level = Obj ("Level " + n);
		LevelTextandtarget text = Add<LevelTextandtarget> (level);
		text._levelDescriptionText = "Find the man in the hat-Shoot only him";
		// Even levels get font size 28 and odd levels 0.
		text._fontSize = n % 2 == 0 ? 28 : 0;
		// Substring(12) strips "Camera Spot ", so spot "Camera Spot 2" gives camera number 2.
		text._cameraNumber = int.Parse (spot.name.Substring (12));
		text._levelTargetCount = 1;
		// Every fifth level shows an extra distance: level 15 gives "400m" (100 + 15 * 20). Other
		// levels get the empty string, and wind works the same way on every tenth level.
		text._extraDis = n % 5 == 0 ? (100 + n * 20) + "m" : "";
		text._extraWind = n % 10 == 0 ? "3" : "";
		text.dayMode = n % 2 == 1;
		// Spots stand at height 2, so characters stand at y 0. The level is a root object at the
		// origin, so these local positions are also world positions.
		Vector3 at = spot.transform.position + new Vector3 (0f, -2f, 0f);
		// Only theme 1 level 5 hides the target. It sits at the Hiding Place's origin, which is
		// the spot where it would otherwise stand.
		GameObject hiding = theme == 1 && n == 5 ? Obj ("Hiding Place", level, at + new Vector3 (-4f, 0f, 40f)) : null;
		CharacterController target = Character (hiding ?? level, "Target", hiding ? Vector3.zero : at + new Vector3 (-4f, 0f, 40f));
		target._animationToPlay.idle = true;
		// Object's implicit bool conversion makes hide true only when a Hiding Place was created.
		target._animationToPlay.hide = hiding;
		target._characterWearing.hat = true;
		CharacterController man = Character (level, "Man", at + new Vector3 (4f, 0f, 40f));
		// Theme 1 level 4 swaps the man's walk for rope climbing, and theme 1 level 2 fails the
		// level if he is found.
		man._animationToPlay.walk = !(theme == 1 && n == 4);
		man._animationToPlay.climbingRope = theme == 1 && n == 4;
		man.levelFailifFind = theme == 1 && n == 2;
		man._characterWearing.bag = true;
		CharacterController woman = Character (level, "Woman", at + new Vector3 (0f, 0f, 60f));
		woman._animationToPlay.idle = woman._animationToPlay.girlTalking = true;
		woman._characterWearing.girlHair = true;
		// Each Scripted entry reads "theme level holder field". Every entry that matches this
		// theme and level adds its own component, so theme 2 level 2 gets one component on the man
		// and one on the woman, each with its own suitcase.
		foreach (string line in Scripted)
		{
			string[] part = line.Split (' ');
			if (part[0] != theme.ToString () || part[1] != n.ToString ())
				continue;
			// Level entries go on the level itself and act on both the man and the woman. The
			// fourth word must name a public bool field of ExtraGamePlayElementTheme3, because
			// GetField returns null for any other name.
			if (part[2] == "Level")
			{
				ExtraGamePlayElementTheme3 extra = Add<ExtraGamePlayElementTheme3> (level);
				extra._characters = new CharacterController[] { man, woman };
				typeof (ExtraGamePlayElementTheme3).GetField (part[3]).SetValue (extra, true);
				continue;
			}
			// Any holder word other than "Man" puts the component on the woman.
			ExtraGamePlayElements element = Add<ExtraGamePlayElements> ((part[2] == "Man" ? man : woman).gameObject);
			element._suitCase = Obj ("Suitcase", level, at + new Vector3 (2f, 0f, 40f));
			// The suitcase exists from the start but with its renderer off, so it begins unseen.
			Add<Renderer> (element._suitCase).enabled = false;
			typeof (ExtraGamePlayElements).GetField (part[3]).SetValue (element, true);
		}
		// Levels are built inactive, so Engine.Load's wake-up pass skips them. Their scripts first
		// wake, and their colliders first count for Physics.Raycast, only when something activates
		// the level.
		level.SetActive (false);
		return level;
	}

	/// <summary>A character with its collider, its end point 25 further on, an animator and its fourteen accessories.</summary>
	static CharacterController Character (GameObject parent, string name, Vector3 localPosition)
	{
		GameObject body = Obj (name, parent, localPosition);
		CharacterController character = Add<CharacterController> (body);
		// The collider sits on the same object as the CharacterController, so GunController's
		// raycast hit finds the character through GetComponentInParent. A centre of 1 and a height
		// of 2 make it span y 0 to 2 above the body's origin.
		BoxCollider box = Add<BoxCollider> (body);
		box.center = new Vector3 (0f, 1f, 0f);
		box.size = new Vector3 (1f, 2f, 1f);
		character.walkspeed = 2f;
		// The end point is a sibling under parent, 25 further along z. For the hidden target it
		// lands at (0, 0, 25) inside the Hiding Place.
		character._endPoint = Obj (name + " End Point", parent, localPosition + new Vector3 (0f, 0f, 25f)).transform;
		GameObject model = Obj ("Model", body);
		Add<Animator> (model);
		ChracterElements elements = Add<ChracterElements> (model);
		// One accessory child is created per public field of ChracterElements and named after that
		// field; each field must accept a GameObject.
		foreach (FieldInfo field in typeof (ChracterElements).GetFields ())
		{
			GameObject accessory = Obj (field.Name, model);
			Add<Renderer> (accessory);
			field.SetValue (elements, accessory);
		}
		return character;
	}

	/// <summary>The level buttons "1".."15", each under its lock, on the scrolling mission parent.</summary>
	static GameObject Missions (GunsandLevelsUnlocker unlocker)
	{
		GameObject parent = Container ("Missions", 0.9f);
		Add<SwipeScript> (parent)._max = 0.3f;
		unlocker._levelLocks = new GameObject[15];
		// Each Lock is also a child of the container, so the buttons take every other slot. "1" is
		// slot 0, "4" slot 6, and "5" slot 8, which puts it at x 0.22 on the second row, y 0.8.
		for (int i = 1; i <= 15; i++)
			unlocker._levelLocks[i - 1] = Lock (Button (parent, i.ToString ()), "LOCK " + i);
		return parent;
	}

	/// <summary>The gun shop parent: BUY1..BUY4, and for each gun its EQUIP button under its lock and its available mark.</summary>
	static GameObject GunShop (GunsandLevelsUnlocker unlocker)
	{
		GameObject parent = Container ("Gun Shop", 0.9f);
		// BUY1 to BUY4 take slots 0 to 3. Each gun then adds three children (its EQUIP button, its
		// lock and its AVAILABLE mark), so EQUIP0 is slot 4 and EQUIP1 is slot 7, the first slot
		// of the second row, at (0.08, 0.8).
		for (int i = 1; i <= 4; i++)
			Button (parent, "BUY" + i);
		unlocker._equip = new GameObject[10];
		unlocker._gunLocks = new GameObject[10];
		unlocker._avialable = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			unlocker._equip[i] = Button (parent, "EQUIP" + i).gameObject;
			unlocker._gunLocks[i] = Lock (unlocker._equip[i].guiTexture, "GUN LOCK " + i);
			// The Gun Shop object is not named "AVAILABLE i", so Mark makes a child at the
			// container's centre to carry the mark.
			unlocker._avialable[i] = Mark (parent, "AVAILABLE " + i).gameObject;
		}
		// Costs rise by 3000 per gun, and gun 0 is free.
		unlocker._gunCosts = new int[] { 0, 3000, 6000, 9000, 12000, 15000, 18000, 21000, 24000, 27000 };
		return parent;
	}

	static GameObject MainCamera ()
	{
		GameObject camera = Obj ("Main Camera");
		// The tag is what lets Camera.main and FindGameObjectWithTag find this camera.
		camera.tag = "MainCamera";
		Add<Camera> (camera);
		return camera;
	}

	static void Sound ()
	{
		GameObject sound = Obj ("SoundManager");
		Add<AudioSource> (sound);
		Add<SoundManager> (sound);
	}

	static GameObject InApps ()
	{
		GameObject store = Obj ("InApps");
		OBMENOInApps inApps = Add<OBMENOInApps> (store);
		inApps.allSkus = new string[] { "noads", "unlockallguns", "unlockallmissions", "unlockall", "sku4", "sku5", "sku6", "sku7", "sku8" };
		inApps.key = "billing key";
		return store;
	}

	static void ClickEventPrefab (GUITexture sound)
	{
		GameObject prefab = Obj ("ClickEventPrefab");
		prefab.tag = "ClickEventPrefab";
		Add<SoundTextureChanger> (prefab)._target = sound;
	}

	static GameObject Obj (string name, GameObject parent = null, Vector3 localPosition = default (Vector3))
	{
		GameObject o = new GameObject (name);
		// Setting transform.parent keeps the world position, so localPosition is assigned
		// afterwards. The given value therefore ends up relative to the parent whether or not
		// there is one.
		if (parent != null)
			o.transform.parent = parent.transform;
		o.transform.localPosition = localPosition;
		return o;
	}

	/// <summary>Adds the component and fills its empty serialized fields as the inspector would.</summary>
	static T Add<T> (GameObject o) where T : Component, new()
	{
		// During Engine.Load this call runs no Awake, so the fields below are filled before the
		// script's Awake sees them.
		T c = o.AddComponent<T> ();
		// Only scripts get their fields filled; Renderer, Camera and other built-in components
		// come back exactly as created.
		if (!(c is MonoBehaviour))
			return c;
		foreach (FieldInfo f in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType;
			// Fields already set by an initializer are kept. Value types, and any type not matched
			// below such as arrays, are left as they are, which leaves arrays null.
			if (f.GetValue (c) != null || t.IsValueType)
				continue;
			if (t == typeof (string))
				f.SetValue (c, "");
			else if (t == typeof (Texture) || t == typeof (AudioClip) || t == typeof (Material))
				f.SetValue (c, Named ((UnityEngine.Object)Activator.CreateInstance (t), f.Name));
			else if (t == typeof (GUIStyle) || (!t.IsArray && t.IsDefined (typeof (SerializableAttribute), false) && !typeof (UnityEngine.Object).IsAssignableFrom (t)))
				f.SetValue (c, Activator.CreateInstance (t));
		}
		return c;
	}

	static T Named<T> (T o, string name) where T : UnityEngine.Object
	{
		o.name = name;
		return o;
	}

	static Texture[] Textures (string name, int count)
	{
		Texture[] textures = new Texture[count];
		// Textures("LoadingBar", 2), for example, gives LoadingBar0 and LoadingBar1.
		for (int i = 0; i < count; i++)
			textures[i] = Named (new Texture (), name + i);
		return textures;
	}

	static GameObject Container (string name, float top)
	{
		GameObject o = Obj (name);
		// Registering the top is what lets Button, and Text at the right height, place children of
		// this object.
		_tops[o] = top;
		return o;
	}

	/// <summary>A page of buttons (ButtonAnims) at the bottom rows of the screen, off it until called.</summary>
	static ButtonAnims Page (string name, params string[] buttons)
	{
		// Every page uses the row at y 0.15. An eighth button would start a second row at 0.05.
		GameObject page = Container (name, 0.15f);
		foreach (string button in buttons)
			Button (page, button);
		return Add<ButtonAnims> (page);
	}

	/// <summary>A button in the next slot of its container, routed to ClickEventManager unless told otherwise.</summary>
	static GUITexture Button (GameObject parent, string name, bool routed = true)
	{
		// The slot is the number of children already under parent, of any kind, so locks, marks
		// and texts added earlier also use up slots.
		int slot = parent.transform.childCount;
		// Rows hold seven slots 0.14 apart from x 0.08, and each row sits 0.1 below the one
		// before, starting at the container's top, all at z 1. Slot 9 under top 0.9, for example,
		// lands at (0.36, 0.8). Passing the object's own name makes Mark put the texture on the
		// button object rather than on a child.
		GUITexture button = Mark (Obj (name, parent, new Vector3 (0.08f + slot % 7 * 0.14f, _tops[parent] - slot / 7 * 0.1f, 1f)), name);
		// This gives a 120 by 40 pixel area centred on the position. That area is what makes the
		// button clickable, since Mark leaves the inset empty.
		button.pixelInset = new Rect (-60f, -20f, 120f, 40f);
		if (routed)
			Add<ClickEventManager> (button.gameObject);
		return button;
	}

	/// <summary>A lock on top of a button, so a click meets the lock while it is there.</summary>
	static GameObject Lock (GUITexture button, string name)
	{
		// The lock shares the button's parent and rect but sits one unit higher in z. HitTest
		// prefers the highest z, so it picks the lock over the button at the same spot.
		GameObject o = Obj (name, button.transform.parent.gameObject, button.transform.localPosition + new Vector3 (0f, 0f, 1f));
		Mark (o, name).pixelInset = button.pixelInset;
		return o;
	}

	/// <summary>A GUITexture that shows but takes no clicks (no pixel area).</summary>
	static GUITexture Mark (GameObject o, string name)
	{
		// When the names differ, a child named name is created at the object's centre (0.5, 0.5)
		// to carry the texture.
		if (o.name != name)
			o = Obj (name, o, new Vector3 (0.5f, 0.5f, 0f));
		GUITexture texture = o.AddComponent<GUITexture> ();
		texture.texture = Named (new Texture (), name);
		return texture;
	}

	static GUIText Text (GameObject parent, string name)
	{
		// The label sits 0.05 above its parent's top row, for example at 0.35 for Mission Info,
		// whose top is 0.3. A parent with no top row puts it at 0.55.
		return Obj (name, parent, new Vector3 (0.5f, (_tops.ContainsKey (parent) ? _tops[parent] : 0.5f) + 0.05f, 0f)).AddComponent<GUIText> ();
	}

	static GUITexture Get (ButtonAnims page, string name)
	{
		// The search covers the page and all its descendants, inactive ones included; List.Find
		// gives null when no texture has that name.
		return page.transform.GetComponentsInChildren<GUITexture> ().Find (g => g.name == name);
	}
}

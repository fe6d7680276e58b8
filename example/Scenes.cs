/*
 * Rebuilds one scene into the host. Build empties the name table and the script list, then calls
 * Intro, Menu or Level. Those builders create objects through Make, which registers each under its
 * lower-cased name, and components through Add, which collects each script. Only after that does
 * Build wire every collected script. Wiring reads public fields by reflection, so the builders
 * must create an object for every reference field of every script they add.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scenes by build index, built as the scene files would set them: 0 intro, 1 menu, 2-14 a
/// world-1 level, 15-23 a world-2 level, 24 endless. Objects are named after the fields that hold
/// them, and each script's object, prefab and clip fields are set from those names. Art, sounds and
/// particles are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// A later Make with the same lower-cased name replaces the earlier entry, so the last object
	/// made under a name is the one wired.
	/// </summary>
	static Dictionary<string, GameObject> parts = new Dictionary<string, GameObject>();
	static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
	/// <summary>
	/// Maps a lower-cased field name to its part key where the two differ; a field named player,
	/// for instance, gets the limi part.
	/// </summary>
	static readonly Dictionary<string, string> aliases = new Dictionary<string, string> {
		{ "paus", "pause" }, { "player", "limi" }, { "pausegui", "pausetex" }, { "butex", "butexit" },
		{ "butrep", "butrestart" }, { "butcon", "butcontinue" }, { "scrm", "scriptsmenu" }, { "camera", "cam" } };

	public static void Build(int index)
	{
		parts.Clear();
		scripts.Clear();
		if (index == 0) Intro();
		else if (index == 1) Menu();
		else Level(index);
		foreach (MonoBehaviour script in scripts) Wire(script);
	}

	static void Wire(MonoBehaviour script)
	{
		// Only public instance fields declared by the script's own class; inherited fields are not
		// set.
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			// Every AudioClip field gets a new clip named after the field; because it is then
			// non-null, the next check skips it.
			if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip(f.Name));
			// Fields that are not engine objects, or that already hold a value, are left as they
			// are.
			if (!typeof(Object).IsAssignableFrom(f.FieldType) || f.GetValue(script) != null) continue;
			string key = f.Name.ToLower();
			// A reference field with no matching part throws KeyNotFoundException and stops the
			// build; Paused2.butcon, for example, resolves through the alias to butcontinue.
			GameObject o = parts[aliases.TryGetValue(key, out string to) ? to : key];
			// Component-typed fields get the first component of that type on the part, or null if
			// it has none.
			f.SetValue(script, f.FieldType == typeof(GameObject) ? o : o.GetComponent(f.FieldType));
		}
	}

	static GameObject Make(string name, float x, float y, bool inScene = true)
	{
		GameObject o = inScene ? new GameObject(name) : Host.Prefab(name);
		o.transform.position = new Vector3(x, y, 0);
		return parts[name.ToLower()] = o;
	}

	static GameObject Prefab(string name) { return Make(name, 0, 0, false); }

	static T Add<T>(GameObject o, bool enabled = true) where T : Component, new()
	{
		T c = o.AddComponent<T>();
		if (c is Behaviour b) b.enabled = enabled;
		if (c is MonoBehaviour script) scripts.Add(script);
		return c;
	}

	static GameObject Button(string name, float x, float y, float w, float h, bool shown = true)
	{
		// Made at the origin, so the GUITexture's screen rect is the inset itself: (540, 100, 200,
		// 100) stays in pixels whatever the screen size.
		GameObject o = Make(name, 0, 0);
		Add<GUITexture>(o, shown).pixelInset = new Rect(x, y, w, h);
		return o;
	}

	static GameObject Text(string name, string text, float x, float y, bool shown = true)
	{
		GameObject o = Make(name, 0, 0);
		GUIText t = Add<GUIText>(o, shown);
		t.text = text;
		t.pixelOffset = new Vector2(x, y);
		t.fontSize = 30;
		return o;
	}

	static GameObject Box(string name, float x, float y, float w, float h, bool inScene = true)
	{
		GameObject o = Make(name, x, y, inScene);
		Add<BoxCollider2D>(o).size = new Vector2(w, h);
		return o;
	}

	static void Music(GameObject o, string clip) { Add<AudioSource>(o).clip = new AudioClip(clip); }

	static void Intro()
	{
		Add<CatScene1>(Make("catscene", 0, 0));
		Text("text2", "Studio", 640, 420, false);
		Text("text", "Title", 640, 500, false);
		Add<ButtonPlayMenu>(Button("butplay", 540, 100, 200, 100, false), false);
		GameObject cam = Make("cam", 0, 0);
		cam.transform.position = new Vector3(0, 0, -10);
		Add<Animator>(cam);
		Music(Make("music", 0, 0), "intro");
	}

	// Menu buttons on a 1280x720 layout, scaled by GUI2D.
	static void Menu()
	{
		string[] names = { "butmusicOn", "butmusicOff", "butsoundOn", "butsoundOff", "langR", "langE", "butweb", "butlike", "buthelp", "butquit", "butworld1", "butworld2", "butworld3" };
		float[] x = { 20, 20, 140, 140, 260, 260, 920, 1040, 1160, 1160, 190, 540, 890 };
		float[] y = { 20, 20, 20, 20, 20, 20, 20, 20, 20, 600, 400, 400, 400 };
		for (int i = 0; i < names.Length; i++)
		{
			float size = i < 10 ? 100 : 200;
			// Hidden when the name ends in Off or is langR, so butmusicOn starts shown and
			// butmusicOff hidden; myRect repeats the inset.
			Add<GUI2D>(Button(names[i], x[i], y[i], size, size, !names[i].EndsWith("Off") && names[i] != "langR")).myRect = new Rect(x[i], y[i], size, size);
		}
		Add<GUIText2D>(Text("world1text", "World - 1", 200, 380));
		Add<GUIText2D>(Text("world2text", "World - 2", 550, 380));
		Add<GUIText2D>(Text("world3text", "Endless mode", 900, 380));
		Add<GUIText2D>(Text("score", "Score", 20, 700));
		Add<Menu1Button>(Make("scriptsmenu", 0, 0));
		GameObject manual = Button("manual", 340, 20, 600, 333, false);
		Add<Manual>(manual).myRect = new Rect(340, 20, 600, 333);
		GameObject music = Make("music", 0, 0);
		Music(music, "menu");
		Add<MusicMenuOnOff>(music);
	}

	// One layout for every level of a kind: ground on layer 8 with a gap, two coins, a spike, a low
	// wall, the finish in world 1 and two monsters in world 2; endless holds the player by a wall
	// while the ground drifts left.
	static void Level(int index)
	{
		// Scenes 2 to 14 are world 1; 24 is endless, and every other index from 15 up builds world
		// 2.
		bool world1 = index < 15, endless = index == 24;
		GameObject intro = Text("intro", "3", 640, 360, !endless);
		GameObject limi = Make(world1 ? "limi" : "limi2", 0, 0.5f);
		// Also stored as limi, so in world 2 the player answers to both limi2 and limi.
		parts["limi"] = limi;
		Add<Rigidbody2D>(limi);
		Add<BoxCollider2D>(limi);
		Add<SpriteRenderer>(limi);
		Add<Animator>(limi);
		Add<AudioSource>(limi);
		// Positions are set before parenting, and the parent setter keeps the world position, so
		// bulletpoint stays at (1, 0.5) and then moves with limi.
		Make("groundCheck", 0, 0).transform.parent = limi.transform;
		Make("bulletpoint", 1, 0.5f).transform.parent = limi.transform;
		GameObject pause = Make("pause", 0, 0);
		Music(pause, "level");
		GameObject pausbut = Button("pausbut", 1180, 620, 80, 80);
		Add<ButtonContinue>(Button("butcontinue", 540, 400, 200, 100, false), false);
		Add<ButtonExit>(Button("butexit", 540, 280, 200, 100, false), false);
		Add<ButtonRestart>(Button("butrestart", 540, 160, 200, 100, false), false);
		Button("but1", 20, 20, 150, 150);
		Button("but2", 1110, 20, 150, 150);
		GameObject cam = Make("cam", 5, 3);
		cam.transform.position = new Vector3(5, 3, -10);
		Add<Camera>(cam);
		Add<camera>(cam);
		Make("pausetex", 5, 3).transform.parent = cam.transform;
		Add<SpriteRenderer>(parts["pausetex"], false);
		GameObject clouds = Make("clouds", 5, 3);
		clouds.transform.parent = cam.transform;
		Add<SpriteRenderer>(clouds);
		// The knife template lives outside the scene, so it has no physics or collisions until
		// copied.
		Add<Rigidbody2D>(Box("bullet", 0, 0, 0.5f, 0.2f, false));
		Add<Bullet>(parts["bullet"]);
		Prefab("pluscoin");
		if (world1)
		{
			// 1 << 8 = 256 selects layer 8, the layer given to the ground and the platforms.
			Add<CharacterControllerScript>(limi).whatIsGround = 1 << 8;
			Add<Intro>(intro);
			Add<Paused>(pause).RestartLevel = index;
			Add<PauseBut>(pausbut);
			Add<Cloud>(clouds);
		}
		else
		{
			Add<CharacterControllerScript2>(limi).whatIsGround = 1 << 8;
			Add<Intro2>(intro, !endless);
			Add<Paused2>(pause).RestartLevel = index;
			Add<Cloud2>(clouds);
		}
		if (endless)
		{
			// The player's default box spans x -0.5 to 0.5 and this wall spans 0.5 to 0.7, so
			// their sides touch.
			Box("wall", 0.6f, 0, 0.2f, 40);
			Add<CloudMove>(Box("ground", 10, -0.5f, 60, 1));
			parts["ground"].layer = 8;
			Add<Distance>(Text("distance", "", 640, 680));
			Add<GameInfinite>(Make("game", 0, 0));
			for (int i = 1; i <= 14; i++)
			{
				GameObject platform = Box("platform" + i, 0, 0, 8, 1, false);
				platform.layer = 8;
				Add<CloudMove>(platform);
				Add<SpriteRenderer>(platform);
			}
			for (int i = 1; i <= 6; i++)
			{
				Add<CloudMove>(Prefab("cloud" + i));
				Add<SpriteRenderer>(parts["cloud" + i]);
			}
			for (int i = 1; i <= 5; i++) Add<SpriteRenderer>(Prefab("sky" + i));
			return;
		}
		// ground covers x -10 to 95 and ground2 covers 103 to 170, leaving an 8-unit gap; both
		// tops are at y 0.
		Box("ground", 42.5f, -0.5f, 105, 1).layer = 8;
		Box("ground2", 136.5f, -0.5f, 67, 1).layer = 8;
		foreach (float x in new float[] { 6, 10 })
		{
			// Named coin6 and coin10; the 0.5 box centred at 0.25 rests on the ground's top.
			GameObject coin = Box("coin" + x, x, 0.25f, 0.5f, 0.5f);
			coin.tag = "coin";
			Add<Rigidbody2D>(coin);
			Add<SpriteRenderer>(coin);
			Add<Coin>(coin);
		}
		Box("spike", 40, 0.25f, 1, 0.5f).tag = "trdead";
		Box("wall", 80, 0.5f, 1, 1);
		if (world1)
		{
			Add<ButtonLevel>(Button("butnext", 540, 40, 200, 100, false), false);
			Text("totscore", "", 640, 500, false);
			GameObject finish = Make("finish", 125, 0.5f);
			Add<AudioSource>(finish);
			Add<Finish>(finish).numbLevel = index - 1;
			Make("salutEmit", 125, 5);
			foreach (string name in new[] { "salE", "salR", "salG", "salP" }) Prefab(name);
			return;
		}
		// The tags let Bullet find MonsterMoving or MonsterMoving2 on what it hits.
		GameObject monster = Box("monster", 20, 0.5f, 1, 1);
		monster.tag = "monster";
		Add<MonsterMoving>(monster);
		GameObject monster2 = Box("monster2", 60, 0.5f, 1, 1);
		monster2.tag = "monster2";
		Add<SpriteRenderer>(monster2);
		Add<MonsterMoving2>(monster2);
		Prefab("smoke");
		Prefab("coin");
	}
}

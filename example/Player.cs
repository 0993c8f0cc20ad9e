// Stand-in for the Unity player, not the engine: builds each scene's objects from the real scripts,
// wired as the scene would wire them, runs their frames, and hands a player's acts to them.
// Standard input, one act a line, each followed by one second of frames: Escape; OnTriggerEnter TAG
// or OnCollisionEnter TAG, from an object tagged TAG; Name [number], a click on every active object.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player {

	static readonly string[] clips = { "ride", "break", "death", "left", "right" };

	static void Main () {
		Load ("Menu");
		// An empty act only runs a second of frames, so the first scene starts before it is
		// printed.
		Act ("");
		Print ();
		string line;
		// Stops once a script asks to quit or input ends.
		while (!Application.quitting && (line = Console.ReadLine ()) != null) {
			Act (line);
			Print ();
		}
	}

	public static void Load (string scene) {
		Application.LoadLevel (scene);
		Build ();
	}

	/// <summary>
	/// One act, then frames of 0.1 s, building whatever scene a script has loaded.
	/// </summary>
	public static void Act (string line, int frames = 10) {
		// The second word must be a tag for the two collision acts, and otherwise an integer.
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (line == "Escape")
			Input.Press (KeyCode.Escape);
		else if (words.Length > 0) {
			object value = null;
			if (words [0] == "OnTriggerEnter" || words [0] == "OnCollisionEnter") {
				var from = new GameObject (words [1]);
				from.tag = words [1];
				// Kept out of the scene so the sender is neither printed nor messaged; it serves
				// only as the source of the trigger or collision.
				GameObject.scene.Remove (from);
				value = words [0] == "OnTriggerEnter" ? from.AddComponent<Collider> () : new Collision { gameObject = from };
			} else if (words.Length > 1)
				value = int.Parse (words [1]);
			// A snapshot, since a handler may load a scene and empty the live list midway;
			// Contains then skips objects that an earlier load in this loop removed.
			foreach (var o in GameObject.scene.ToArray ())
				if (o.activeInHierarchy && GameObject.scene.Contains (o))
					o.SendMessage (words [0], value);
		}
		Build ();
		for (int i = 0; i < frames; i++) {
			Time.Frame (0.1f);
			// A script may load a scene during any frame, so the new scene is built before the
			// next frame runs.
			Build ();
		}
	}

	static void Build () {
		// A non-empty scene counts as already built, so only an emptied one, as after a load, is
		// filled.
		if (GameObject.scene.Count > 0)
			return;
		switch (Application.loadedLevelName) {
		case "Menu":
			var ui = Add<MenuUI> ("MenuUI");
			ui.menuPnl = Obj ("menuPnl", true);
			ui.settingPnl = Obj ("settingPnl", false);
			ui.quitPnl = Obj ("quitPnl", false);
			ui.soundbtn = Add<Image> ("soundbtn").gameObject;
			ui.musicbtn = Add<Image> ("musicbtn").gameObject;
			ui.sound_on = new Sprite { name = "sound_on" };
			ui.sound_off = new Sprite { name = "sound_off" };
			ui.music_on = new Sprite { name = "music_on" };
			ui.music_off = new Sprite { name = "music_off" };
			ui.SoundController = Add<AudioSource> ("SoundController").gameObject;
			ui.MusicController = Add<AudioSource> ("MusicController").gameObject;
			var button = Add<ButtonClickSound> ("button");
			button.gameObject.AddComponent<AudioSource> ();
			button.btnclickSound = new AudioClip { name = "click" };
			var camera = Add<Camera_Rotate> ("camera");
			camera.transform.position = new Vector3 (0, 0, -10);
			camera.target = Obj ("target", true);
			break;
		case "Store":
			var store = Add<StoreManager> ("StoreManager");
			store.Character = new List<GameObject> { Obj ("Character0", true), Obj ("Character1", false), Obj ("Character2", false) };
			store.BuyBtn = Obj ("BuyBtn", false);
			store.notificationPanel = Obj ("notificationPanel", false);
			store.priceTag = Obj ("priceTag", true);
			store.priceTxt = Add<Text> ("priceTxt");
			store.currentCash = Add<Text> ("currentCash");
			store.btnNext = Obj ("btnNext", true);
			break;
		case "LevelSelection":
			var levels = Add<lvlSelection> ("lvlSelection");
			var loading = Add<loading> ("loadingPnl");
			loading.lvl = levels;
			levels.loadingPnl = loading.gameObject;
			levels.loadingPnl.SetActive (false);
			break;
		// Any scene name not listed above is built as a level.
		default:
			var bike = Obj ("byecycle", true);
			// Starts at height 3000, above the checkpoints at 2950.
			bike.transform.position = new Vector3 (0, 3000, 0);
			bike.AddComponent<Animation> ();
			var play = bike.AddComponent<GamePlay> ();
			bike.AddComponent<DeathAnimationStart> ().byecycle = play.byecycle = bike;
			play.counter = 60;
			play.totalCash = 500;
			play.gamePnl = Obj ("gamePnl", false);
			play.failPnl = Obj ("failPnl", false);
			play.completePnl = Obj ("completePnl", false);
			play.pausePnl = Obj ("pausePnl", false);
			play.objectivePnl = Obj ("objectivePnl", true);
			play.canvasMusic = Add<AudioSource> ("canvasMusic").gameObject;
			play.time = Add<Text> ("time");
			play.cashtext = Add<Text> ("cashtext");
			var opponents = Add<HoMoveStart> ("HoMoveStart");
			opponents.car1 = Add<hoMove> ("car1").gameObject;
			opponents.car2 = Add<hoMove> ("car2").gameObject;
			// Both opponents stay disabled until their tag enters a trigger.
			opponents.car1.GetComponent<hoMove> ().enabled = opponents.car2.GetComponent<hoMove> ().enabled = false;
			var respawn = Add<Playerrespawn> ("Playerrespawn");
			respawn.playerCar = bike;
			respawn.spawnPoints = new [] { Checkpoint ("Respawn1", 10, 0, 90), Checkpoint ("Respawn2", 0, 50, 180) };
			Add<Respon> ("Respon").car = bike;
			break;
		}
	}

	static GameObject Obj (string name, bool active) {
		var o = new GameObject (name);
		o.SetActive (active);
		return o;
	}

	static T Add<T> (string name) where T : Component, new () {
		return new GameObject (name).AddComponent<T> ();
	}

	static GameObject Checkpoint (string name, float x, float z, float turn) {
		var point = Obj (name, true);
		point.tag = "Respawn";
		point.transform.position = new Vector3 (x, 2950, z);
		point.transform.localRotation = Quaternion.Euler (0, turn, 0);
		return point;
	}

	static void Print () {
		Console.WriteLine ("== " + Application.loadedLevelName);
		foreach (var o in GameObject.scene)
			if (o.activeInHierarchy) {
				var p = o.transform.position;
				Console.WriteLine ("  {0} ({1:0.##}, {2:0.##}, {3:0.##}){4}", o.name, p.x, p.y, p.z, string.Concat (o.GetComponents<Component> ().Select (Show)));
			}
	}

	static string Show (Component c) {
		if (c is Text t)
			return " text " + t.text;
		if (c is Image i)
			return " sprite " + i.sprite?.name;
		if (c is Animation a)
			return " playing " + clips.FirstOrDefault (a.IsPlaying);
		// Enabled behaviours print "on" and disabled ones "off"; other components print nothing.
		if (c is Behaviour b)
			return " " + c.GetType ().Name + (b.enabled ? " on" : " off");
		return "";
	}
}

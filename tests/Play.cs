using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays from the start, through the scenes that the example builds.
public class Play {
	readonly StringWriter log = new StringWriter ();

	public Play () {
		PlayerPrefs.DeleteAll ();
		ADManager.showInterstitial = false;
		Time.timeScale = 1;
		Console.SetOut (log);
	}

	protected static GameObject Find (string name) {
		return GameObject.scene.Single (o => o.name == name);
	}

	protected static T Get<T> (string name) {
		return Find (name).GetComponent<T> ();
	}

	protected static bool Shown (string name) {
		return Find (name).activeSelf;
	}

	protected static bool Playing (string clip) {
		return Get<Animation> ("byecycle").IsPlaying (clip);
	}

	protected static void Acts (params string[] lines) {
		foreach (var line in lines)
			Player.Act (line);
	}

	protected static void Open (string name) {
		Player.Load (name);
		Player.Act ("");
	}

	// How many lines the game wrote that read just so.
	protected int Logged (string line) {
		return log.ToString ().Split ('\n').Count (l => l.TrimEnd () == line);
	}
}

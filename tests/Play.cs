using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scene from a fresh start, with a PlayerPrefs file written anew.
public class Play
{
	protected StringWriter log = new StringWriter();
	protected GameController game;
	protected PlayerController player;

	protected void Begin (int savedLevel, int highScore)
	{
		string prefs = Path.Combine(Path.GetTempPath(), "apache-test-prefs.txt");
		File.WriteAllText(prefs, "SavedLevel=" + savedLevel + "\nPlayerScore=" + highScore + "\n");
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Console.SetOut(log);
		Engine.Begin(Scene.Load);
		game = Find<GameController>("GameController");
		player = Find<PlayerController>("Apache");
	}

	// Holds the keys, buttons and axes (Horizontal=1) for the frames; they are pressed in the first.
	protected void Run (int frames, params string[] held)
	{
		Engine.Hold(held);
		for (int i = 0; i < frames; i++)
		{
			Engine.Frame();
		}
	}

	protected void Until (Func<bool> done, int most, params string[] held)
	{
		for (int i = 0; i < most && !done(); i++)
		{
			Run(1, held);
		}
		Assert.True(done());
	}

	// How many objects of that name were seen while the input was held.
	protected int Seen (string name, int frames, params string[] held)
	{
		HashSet<GameObject> seen = new HashSet<GameObject>();
		Run(0, held);
		for (int i = 0; i < frames; i++)
		{
			Engine.Frame();
			seen.UnionWith(Engine.objects.FindAll(g => g.name == name));
		}
		return seen.Count;
	}

	protected static T Find<T> (string tag) where T : Component
	{
		return GameObject.FindWithTag(tag).GetComponent<T>();
	}

	protected Transform Child (string name)
	{
		GameObject child = Engine.objects.Find(g => g.name == name && g.transform.parent == player.transform);
		return child ? child.transform : null;
	}

	protected static int Count (string name)
	{
		return Engine.objects.FindAll(g => g.name == name).Count;
	}

	protected static GameObject Spawn (string folder, float x, float z, int index = 0)
	{
		UnityEngine.Object prefab = Resources.LoadAll(folder, typeof(GameObject))[index];
		return (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, 0.0f, z), Quaternion.identity);
	}

	protected static void Near (float expected, float actual)
	{
		Assert.True(Math.Abs(expected - actual) < 0.01f, "expected " + expected + ", was " + actual);
	}

	protected static void Near (Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", was " + actual);
	}

	protected static Vector3 CameraState (int state)
	{
		return new Vector3(Constants.CAMERA_TRS[0, state, 0], Constants.CAMERA_TRS[0, state, 1], Constants.CAMERA_TRS[0, state, 2]);
	}
}

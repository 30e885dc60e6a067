// Runs the scenes that example/ builds, frame by frame, and keeps what they print.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	static StringWriter output;

	public static void Load(string scene)
	{
		Scenes.Register();
		output = new StringWriter();
		Console.SetOut(output);
		SceneManager.LoadScene(scene);
	}

	/// <summary>
	/// Steps that many seconds of frames, Mouse X held at mouse, the keys down on the first frame.
	/// </summary>
	public static void Run(float seconds, float mouse = 0, params string[] keys)
	{
		Host.MouseX = mouse;
		Host.KeysDown.UnionWith(keys);
		for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
		{
			Host.Step();
		}
		Host.MouseX = 0;
	}

	/// <summary>
	/// Right, left and right for 0.4 s each, then still: the moves 1, 1, 1, 0.
	/// </summary>
	public static void Imitate()
	{
		Run(0.4f, 1);
		Run(0.4f, -1);
		Run(0.4f, 1);
		Run(0.4f);
	}

	public static IEnumerable<string> Lines()
	{
		return output.ToString().Split(Environment.NewLine);
	}

	public static int Count(string line)
	{
		return Lines().Count(l => l == line);
	}

	public static T Get<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static GameObject Spider
	{
		get { return GameObject.FindGameObjectWithTag("BadSpider"); }
	}
}

using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scenes as a player would, through its typed commands.
/// </summary>
static class Play
{
	public static List<string> Printed = new List<string>();

	public static void Start(int level)
	{
		Printed.Clear();
		Host.Print = Printed.Add;
		Program.Start(level);
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Command(command);
	}

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static bool Shown(string name) { return Get<GUITexture>(name).enabled; }

	public static int Count(string name) { return Host.Objects.Count(o => o.name == name); }

	public static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

	public static void Move(string name, float x, float y) { GameObject.Find(name).transform.position = new Vector3(x, y, 0); }
}

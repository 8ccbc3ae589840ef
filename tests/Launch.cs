// Starts the game as a new launch of the host would, for one test: the scripts' static state as at
// program start, the engine emptied, and PlayerPrefs in a file of the test's own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GameHost;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Launch {
	static readonly Dictionary<FieldInfo, object> start = typeof(game_manager).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => Copy(f.GetValue(null)));

	static object Copy(object v) { return v is Array a ? a.Clone() : v; }

	/// <summary>A fresh save file for a test.</summary>
	public static string NewSave() { return Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json"); }

	/// <summary>A new launch of the host with the given save file (a fresh one by default).</summary>
	public static Player Game(string save = null) {
		foreach (var f in start) f.Key.SetValue(null, Copy(f.Value));
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", save ?? NewSave());
		Environment.SetEnvironmentVariable("GAME_QUIET_LOG", "1");
		PlayerPrefs.Reload();
		Engine.Reset();
		return new Player();
	}

	public static T Script<T>(string objectName) where T : Component { return GameObject.Find(objectName).GetComponent<T>(); }
}

using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, at time 0, with empty PlayerPrefs kept in a file of its own.</summary>
public abstract class SceneTest
{
	protected SceneTest ()
	{
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", Path.Combine (Path.GetTempPath (), "prefs-" + Guid.NewGuid ()));
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
	}

	/// <summary>A scene object under parent carrying the components in order; an inactive one wakes when it is activated.</summary>
	protected static GameObject Obj (string name, GameObject parent = null, bool active = true, params Type[] components)
	{
		var g = new GameObject (name);
		g.transform.parent = parent ? parent.transform : null;
		g.SetActive (active);
		foreach (var t in components) g.AddComponent (t);
		return g;
	}

	/// <summary>Frames until done, for the jobs that wait on real HTTP.</summary>
	protected static void RunUntil (Func<bool> done)
	{
		for (var end = DateTime.Now.AddSeconds (20); !done () && DateTime.Now < end; Thread.Sleep (1)) Engine.Frame ();
		Assert.True (done ());
	}
}

using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Gives each test a clean engine and a PlayerPrefs file of its own.
public static class TestPrefs {
	static string last;

	static TestPrefs() { AppDomain.CurrentDomain.ProcessExit += (s, e) => { if (last != null) File.Delete(last); }; }

	public static void Fresh() {
		if (last != null) File.Delete(last);
		Engine.Reset();
		Engine.SetScreen(640, 960);
		last = Path.Combine(Path.GetTempPath(), "vegtest-" + Guid.NewGuid() + ".prefs");
		Engine.prefsPath = last;
	}
}

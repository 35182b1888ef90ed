/*
 * Starts the example's scene for a test, on a fresh save or on the one left by the run before,
 * and keeps what the game logs.
 */
using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Host {
	public static StringWriter log;

	public static void start(bool aKeepSave = false) {
		if (!aKeepSave) { File.Delete(PlayerPrefs.FILE); }
		log = new StringWriter();
		Console.SetOut(log);
		ExampleScene.build();
	}

	public static T find<T>(string aName) { return ExampleScene.objects[aName].GetComponent<T>(); }

	public static void run(params string[] aLines) {
		foreach (string line in aLines) { ExampleScene.execute(line); }
	}
}

using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays a scene as the example does: its Scenes, its commands and the stand-in's frame loop.
// What the game prints (ads, sound, animation, scenes, URLs) is read from Log.
public abstract class Play : IDisposable {
	StringWriter log = new StringWriter();
	TextWriter console = Console.Out;

	protected Play () {
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Engine.Touches();
		Engine.Pointer(Vector3.zero, false);
	}

	public void Dispose () { Console.SetOut(console); }

	protected string Log { get { return log.ToString(); } }
	protected void ClearLog () { log.GetStringBuilder().Clear(); }

	protected void Start (string scene, int level = 3) {
		PlayerPrefs.SetInt("Level", level);
		Program.Start(scene);
	}

	protected void Do (params string[] commands) {
		foreach (string command in commands)
			Program.Run(command);
	}

	protected static GameObject Obj (string name) { return Engine.objects.First(o => o.name == name); }
	protected static string Clip (string name) { return Obj(name).animation.playing; }
}

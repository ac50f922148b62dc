// Runs PastelGirl through the player's own scene, over a device root of its own.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds one Game in a using block, so Dispose quits its Player and deletes its Root.
/// Tests read static state such as Engine.Logs and Singleton.instance, so the assembly attribute
/// runs them one at a time.
/// </summary>
public sealed class Game : IDisposable {
	/// <summary>
	/// The "N" format gives 32 hex digits with no hyphens, so each Game gets a fresh directory
	/// name. The directory is not created here.
	/// </summary>
	public readonly string Root = Path.Combine(Path.GetTempPath(), "pastelgirl-" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// Kept so that Restart starts the new Player with the same language and reachability.
	/// </summary>
	readonly SystemLanguage language;
	readonly bool bReachable;
	public Player P;

	public Game(SystemLanguage language = SystemLanguage.English, bool bReachable = true, bool bTutorial = false) {
		this.language = language;
		this.bReachable = bReachable;
		P = Player.Start(Root, language, bReachable);
		// Unless bTutorial is true, the first-run tutorial is closed at once, so tests start on
		// the game screen.
		if(!bTutorial) Run("TutorialController.OnClickClose");
	}

	// 같은 기기에서 다시 시작
	public void Restart() {
		// The old Player quits before a new one starts over the same Root, so files and prefs
		// written there survive the restart.
		P.Quit();
		P = Player.Start(Root, language, bReachable);
	}

	public void Run(params string[] lines) {
		foreach(string s in lines) P.Run(s);
		// Checked once after the whole batch of lines. Engine.Logs is not cleared here, so an
		// exception logged earlier in a test also fails every later Run.
		Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("Exception"));
	}

	/// <summary>
	/// Keys may be paths, as in "GO_WindowInfo/Txt_Info".
	/// </summary>
	public GameObject this[string sKey] { get { return P[sKey]; } }
	/// <summary>
	/// Uses activeInHierarchy, so this is false when any parent is inactive.
	/// </summary>
	public bool Shown(string sKey) { return P[sKey].activeInHierarchy; }
	/// <summary>
	/// Returns null when the Image has no sprite, instead of throwing.
	/// </summary>
	public string Sprite(string sKey) { return P[sKey].GetComponent<Image>().sprite?.name; }
	public string Text(string sKey) { return P[sKey].GetComponent<Text>().text; }
	public string Info { get { return Text("GO_WindowInfo/Txt_Info"); } }
	public GameController GC { get { return P["GameController"].GetComponent<GameController>(); } }
	/// <summary>
	/// Returns an empty array when the directory is missing, so Assert.Single reports a count
	/// instead of an IO error.
	/// </summary>
	public string[] Files(string sDir) { string s = Path.Combine(Root, sDir); return Directory.Exists(s) ? Directory.GetFiles(s) : new string[0]; }
	public bool Logged(string sStart) { return Engine.Logs.Any(l => l.StartsWith(sStart)); }

	public void Dispose() {
		P.Quit();
		if(Directory.Exists(Root)) Directory.Delete(Root, true);
	}
}

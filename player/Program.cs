// Starts PastelGirl on the stand-in engine and plays the lines of standard input (see README.md).
// Settings: PASTELGIRL_DEVICE (the device root, ./device), PASTELGIRL_LANGUAGE (English, Japanese, Korean),
// PASTELGIRL_OFFLINE=1 (no network).
using System;
using UnityEngine;

public static class Program {
	public static void Main() {
		Player p = Player.Start(Environment.GetEnvironmentVariable("PASTELGIRL_DEVICE") ?? "device",
			(SystemLanguage)Enum.Parse(typeof(SystemLanguage), Environment.GetEnvironmentVariable("PASTELGIRL_LANGUAGE") ?? "English"),
			Environment.GetEnvironmentVariable("PASTELGIRL_OFFLINE") != "1");
		string sLine;
		while((sLine = Console.ReadLine()) != null) {
			Console.WriteLine("> " + sLine);
			p.Run(sLine);
		}
		p.Quit();
	}
}

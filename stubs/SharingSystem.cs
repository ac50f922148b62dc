// Stand-in for the VSSHARE sharing system (AppAdvisory.SharingSystem): DOTakeScreenShot hands a Texture2D
// of the screen to OnScreenshotTaken at the frame's end; DOShareScreenshot stands in for the phone's share
// sheet: it logs the text and writes the picture beside it.
using System;
using System.IO;
using SixLabors.ImageSharp;
using UnityEngine;

namespace AppAdvisory.SharingSystem {
	public enum ShareType { Native }

	public static class VSSHARE {
		static Texture2D T2_Screenshot;
		public static event Action<Texture2D> OnScreenshotTaken;

		static VSSHARE() { Engine.Reset += () => { OnScreenshotTaken = null; T2_Screenshot = null; }; }

		public static void DOTakeScreenShot() {
			Engine.EndOfFrame(() => {
				T2_Screenshot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
				T2_Screenshot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
				OnScreenshotTaken?.Invoke(T2_Screenshot);
			});
		}

		public static void DOShareScreenshot(string text, ShareType shareType) {
			string sFile = Application.persistentDataPath + "/share.png";
			Directory.CreateDirectory(Application.persistentDataPath);
			T2_Screenshot.I_Pixels.SaveAsPng(sFile);
			Engine.Log("share: " + text.Replace("\n", "\\n") + " [" + sFile + "]");
		}
	}
}

// Stand-in for the VSGIF recorder (AppAdvisory.VSGIF): the Recorder on the camera takes frames of the screen
// (small, 10 a second) while it is enabled and recording; Record.DOSave encodes them as a GIF with ImageSharp
// into PastelGirl/Movies, hands the file's name to GameController.SetMovieFileName and raises OnSavedGIFEvent.
using System;
using System.Collections.Generic;
using System.IO;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Gif;
using SixLabors.ImageSharp.PixelFormats;
using UnityEngine;

namespace AppAdvisory.VSGIF {
	public enum SaveState { Done }

	public class Recorder : MonoBehaviour {
		float fNext;

		void Update() {
			if(!Record.bRecording) return;
			fNext -= Time.deltaTime;
			if(fNext > 0f) return;
			fNext += 0.1f;
			Record.L_Frames.Add(new Image<Rgba32>(Screen.width / 4, Screen.height / 4, new Rgba32(255, 255, 255, 255)));
		}
	}

	public static class Record {
		internal static readonly List<Image<Rgba32>> L_Frames = new List<Image<Rgba32>>();
		internal static bool bRecording;
		public static event Action<SaveState> OnSavedGIFEvent;

		static Record() { Engine.Reset += () => { DOReset(); OnSavedGIFEvent = null; }; }

		public static void DOReset() {
			bRecording = false;
			foreach(Image<Rgba32> frame in L_Frames) frame.Dispose();
			L_Frames.Clear();
		}

		public static void DORec() { bRecording = true; }

		public static void DOSave() {
			bRecording = false;
			if(L_Frames.Count == 0) throw new InvalidOperationException("no frame recorded");
			string sDir = Application.persistentDataPath.Substring(0, Application.persistentDataPath.IndexOf("/Android")) + "/PastelGirl/Movies";
			Directory.CreateDirectory(sDir);
			string sName = DateTime.Now.ToString("yyyyMMddHHmmss");
			using(Image<Rgba32> gif = new Image<Rgba32>(L_Frames[0].Width, L_Frames[0].Height)) {
				foreach(Image<Rgba32> frame in L_Frames) {
					gif.Frames.AddFrame(frame.Frames.RootFrame).Metadata.GetGifMetadata().FrameDelay = 10;
				}
				gif.Frames.RemoveFrame(0);
				gif.SaveAsGif(sDir + "/" + sName + ".gif");
			}
			Engine.Log("gif: " + sDir + "/" + sName + ".gif (" + L_Frames.Count + " frames)");
			DOReset();
			GameObject.Find("GameController").SendMessage("SetMovieFileName", sName);
			OnSavedGIFEvent?.Invoke(SaveState.Done);
		}
	}
}

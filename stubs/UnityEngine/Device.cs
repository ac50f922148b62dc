// Stand-in for the Unity player on an Android phone: Application, Screen, Input, Time, QualitySettings,
// SceneManager. The device root, the system language and the network come from Engine.Start.
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public enum RuntimePlatform { Android = 11 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage { English = 10, Japanese = 22, Korean = 23 }
	public enum KeyCode { Escape = 27 }

	public static class Application {
		public static int targetFrameRate { get; set; } = -1;
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static string persistentDataPath { get { return Engine.DeviceRoot + "/Android/data/" + Engine.AppId + "/files"; } }
		public static string dataPath { get { return Engine.DeviceRoot + "/data/app/" + Engine.AppId + "/base.apk"; } }
		public static SystemLanguage systemLanguage { get { return Engine.Language; } }
		public static NetworkReachability internetReachability {
			get { return Engine.Reachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}
		/// <summary>
		/// Only logs the URL; Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Engine.Log("OpenURL: " + url); }
	}

	public static class Screen {
		/// <summary>
		/// Width, height and dpi are fixed at 720 by 1280 and 320 here, where Unity reports the
		/// device's own screen.
		/// </summary>
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
		public static float dpi { get { return 320f; } }
		public static int sleepTimeout { get; set; }
	}

	public sealed class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class QualitySettings {
		public static int vSyncCount { get; set; }
	}

	public static class Time {
		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
	}

	public static class Input {
		public static bool multiTouchEnabled { get; set; } = true;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKeyDown(KeyCode key) { return Engine.H_KeysDown.Contains(key); }
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name { get; internal set; }
	}

	public static class SceneManager {
		internal static string sActive = string.Empty;
		public static Scene GetActiveScene() { return new Scene { name = sActive }; }
		// 다음 프레임 끝에 현재 씬의 오브젝트를 지움 (DontDestroyOnLoad 제외)
		public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
	}
}

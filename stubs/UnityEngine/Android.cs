// Stand-in for Unity's Android bridge (AndroidJNI, AndroidJavaClass, AndroidJavaObject) and the Java side
// the game reaches through it: UnityPlayer.currentActivity, android.net.Uri.parse, Intent, sendBroadcast
// (the media scan: logged) and the storage plug-in com.syveria.plugin.PermissionCheck, which grants
// the permission and answers the PermissionCheck object (CallbackPicture, CallbackMoive, CallbackShare).
namespace UnityEngine {
	public static class AndroidJNI {
		public static int AttachCurrentThread() { return 0; }
	}

	public class AndroidJavaObject {
		internal readonly string sClass;
		internal readonly object[] oArgs;

		public AndroidJavaObject(string className, params object[] args) {
			sClass = className;
			oArgs = args;
		}

		public void Call(string methodName, params object[] args) {
			if(sClass == "com.syveria.plugin.PermissionCheck" && methodName == "CheckWriteExternalStorage") {
				int iFlag = (int)args[0];
				string sCallback = new[] { "CallbackPicture", "CallbackMoive", "CallbackShare" }[iFlag];
				Engine.Log("permission: WRITE_EXTERNAL_STORAGE granted");
				// UnitySendMessage 는 다음 프레임에 도착한다
				Engine.Post(() => GameObject.Find("PermissionCheck")?.SendMessage(sCallback, iFlag.ToString()));
			} else if(methodName == "sendBroadcast") {
				AndroidJavaObject intent = (AndroidJavaObject)args[0];
				Engine.Log("sendBroadcast: " + intent.oArgs[0] + " " + ((AndroidJavaObject)intent.oArgs[1]).oArgs[0]);
			}
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }

		public FieldType GetStatic<FieldType>(string fieldName) {
			return (FieldType)(object)new AndroidJavaObject(sClass + "." + fieldName);
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) {
			return (ReturnType)(object)new AndroidJavaObject(sClass, args);
		}
	}
}

// Stand-in for Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): the obscured types hold their value
// with implicit conversions both ways; ObscuredPrefs keeps values by key and Save writes them to the
// device's storage, where the next run reads them back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes {
	[Serializable]
	public struct ObscuredInt {
		int iValue;
		public static implicit operator ObscuredInt(int value) { return new ObscuredInt { iValue = value }; }
		public static implicit operator int(ObscuredInt value) { return value.iValue; }
		public override string ToString() { return iValue.ToString(); }
	}

	[Serializable]
	public struct ObscuredFloat {
		float fValue;
		public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat { fValue = value }; }
		public static implicit operator float(ObscuredFloat value) { return value.fValue; }
		public override string ToString() { return fValue.ToString(CultureInfo.InvariantCulture); }
	}

	[Serializable]
	public struct ObscuredBool {
		bool bValue;
		public static implicit operator ObscuredBool(bool value) { return new ObscuredBool { bValue = value }; }
		public static implicit operator bool(ObscuredBool value) { return value.bValue; }
		public override string ToString() { return bValue.ToString(); }
	}

	[Serializable]
	public sealed class ObscuredString {
		string sValue;
		public static implicit operator ObscuredString(string value) { return value == null ? null : new ObscuredString { sValue = value }; }
		public static implicit operator string(ObscuredString value) { return value?.sValue; }
		public override string ToString() { return sValue; }
	}

	public static class ObscuredPrefs {
		static Dictionary<string, string> D_Prefs;
		static ObscuredPrefs() { Engine.Reset += () => D_Prefs = null; }

		// 기기 저장소 : /data/data/<앱>/shared_prefs
		static string sFile { get { return Engine.DeviceRoot + "/data/data/" + Engine.AppId + "/shared_prefs/" + Engine.AppId + ".v2.playerprefs.json"; } }

		static Dictionary<string, string> Prefs {
			get {
				if(D_Prefs == null) {
					D_Prefs = File.Exists(sFile) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(sFile)) : new Dictionary<string, string>();
				}
				return D_Prefs;
			}
		}

		static string Get(string key) { return Prefs.TryGetValue(key, out string s) ? s : null; }

		public static int GetInt(string key, int defaultValue) { string s = Get(key); return s == null ? defaultValue : int.Parse(s); }
		public static float GetFloat(string key, float defaultValue) { string s = Get(key); return s == null ? defaultValue : float.Parse(s, CultureInfo.InvariantCulture); }
		public static bool GetBool(string key, bool defaultValue) { string s = Get(key); return s == null ? defaultValue : bool.Parse(s); }
		public static string GetString(string key, string defaultValue) { return Get(key) ?? defaultValue; }

		public static void SetInt(string key, int value) { Prefs[key] = value.ToString(); }
		public static void SetFloat(string key, float value) { Prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetBool(string key, bool value) { Prefs[key] = value.ToString(); }
		public static void SetString(string key, string value) { Prefs[key] = value; }

		public static void Save() {
			Directory.CreateDirectory(Path.GetDirectoryName(sFile));
			File.WriteAllText(sFile, JsonSerializer.Serialize(Prefs));
		}
	}
}

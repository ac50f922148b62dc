// Stand-in for Unity's Resources and its assets (Sprite, AudioClip, RuntimeAnimatorController,
// ScriptableObject, prefabs, Texture2D). Assets are files under Resources/ beside the program:
// .png a Sprite, .wav an AudioClip, .controller an animation, .asset a ScriptableObject as JSON,
// .prefab a GameObject as JSON (name, tag, components); a folder is a sprite sheet for LoadAll.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace UnityEngine {
	public class ScriptableObject : Object { }
	public sealed class Sprite : Object { }
	public sealed class AudioClip : Object { }
	public class RuntimeAnimatorController : Object { }

	public static class Resources {
		static readonly string sRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, Object> D_Assets = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T[] LoadAll<T>(string path) where T : Object {
			string sDir = Path.Combine(sRoot, path);
			if(!Directory.Exists(sDir)) return Load<T>(path) is T one ? new[] { one } : new T[0];
			return Directory.GetFiles(sDir).OrderBy(f => f, StringComparer.Ordinal).Select(f => Asset(f, typeof(T)) as T).Where(a => a != null).ToArray();
		}

		static Object Load(string path, Type type) {
			string sDir = Path.GetDirectoryName(Path.Combine(sRoot, path));
			if(!Directory.Exists(sDir)) return null;
			return Directory.GetFiles(sDir, Path.GetFileName(path) + ".*").Select(f => Asset(f, type)).FirstOrDefault(a => a != null);
		}

		static Object Asset(string sFile, Type type) {
			if(!D_Assets.TryGetValue(sFile, out Object asset)) {
				switch(Path.GetExtension(sFile)) {
					case ".png": asset = new Sprite(); break;
					case ".wav": asset = new AudioClip(); break;
					case ".controller": asset = new RuntimeAnimatorController(); break;
					case ".prefab": asset = Prefab(sFile); break;
					case ".asset":
						if(!typeof(ScriptableObject).IsAssignableFrom(type)) return null;
						asset = (Object)JsonSerializer.Deserialize(File.ReadAllText(sFile), type, new JsonSerializerOptions { IncludeFields = true });
						break;
					default: return null;
				}
				asset.name = Path.GetFileNameWithoutExtension(sFile);
				D_Assets[sFile] = asset;
			}
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		static GameObject Prefab(string sFile) {
			JsonElement json = JsonDocument.Parse(File.ReadAllText(sFile)).RootElement;
			GameObject go = new GameObject(json.GetProperty("name").GetString(), false) { tag = json.GetProperty("tag").GetString() };
			// Each component keeps its default field values, as only type names are read; a Unity
			// prefab also restores saved serialized fields and child objects.
			foreach(JsonElement c in json.GetProperty("components").EnumerateArray()) {
				go.AddComponent(typeof(Object).Assembly.GetTypes().First(t => t.Name == c.GetString() && typeof(Component).IsAssignableFrom(t)));
			}
			return go;
		}
	}

	public enum TextureFormat { RGB24 = 3 }

	// 렌더러가 없으므로 화면은 빈 픽셀
	public class Texture2D : Object {
		internal Image<Rgba32> I_Pixels;
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) {
			I_Pixels = new Image<Rgba32>(width, height);
		}
		/// <summary>
		/// The whole texture turns white whatever rect and offset are passed; Unity copies that
		/// screen rectangle into the texture at destX, destY.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) {
			for(int y = 0; y < I_Pixels.Height; y++) {
				for(int x = 0; x < I_Pixels.Width; x++) I_Pixels[x, y] = new Rgba32(255, 255, 255, 255);
			}
		}
		public void Apply() { }
		public byte[] EncodeToJPG() {
			using(MemoryStream ms = new MemoryStream()) {
				I_Pixels.SaveAsJpeg(ms);
				return ms.ToArray();
			}
		}
	}
}

// Stand-in for Unity's Animator, audio, Camera and 2D physics (BoxCollider2D, Physics2D.RaycastAll):
// only the members PastelGirl calls.
using System;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine {
	// 컨트롤러가 있는 동안 Image 는 그 프레임 (컨트롤러 이름의 빈 스프라이트) 을 보여준다
	public class Animator : Behaviour {
		RuntimeAnimatorController RAC_Controller;
		public RuntimeAnimatorController runtimeAnimatorController {
			get { return RAC_Controller; }
			set {
				RAC_Controller = value;
				Image img = GetComponent<Image>();
				if(value != null && img != null) img.sprite = new Sprite { name = value.name };
			}
		}
	}

	public class AudioSource : Behaviour {
		bool bPlaying;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool ignoreListenerVolume { get; set; }
		public bool isPlaying { get { return bPlaying; } }
		/// <summary>
		/// isPlaying stays true until Stop, as no clip length is kept; in Unity it turns false when
		/// a non-looping clip ends.
		/// </summary>
		public void Play() { bPlaying = clip != null; }
		public void Stop() { bPlaying = false; }
	}

	public static class AudioListener {
		public static float volume { get; set; } = 1f;
	}

	// 직교 카메라 : 화면 중앙이 원점, 1 픽셀 = 1 단위
	public class Camera : Behaviour {
		public static Camera main {
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			return new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0f);
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger { get; set; }
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size { get; set; }
		public Vector2 offset { get; set; }
		internal bool Contains(Vector2 p) { return Engine.Within(p, transform.position + (Vector3)offset, size); }
		internal bool Overlaps(BoxCollider2D other) {
			Vector3 a = transform.position + (Vector3)offset, b = other.transform.position + (Vector3)other.offset;
			return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2f && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2f;
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider { get; internal set; }
	}

	public static class Physics2D {
		// 그려지는 순서대로 (마지막이 맨 위)
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction) {
			// Only colliders holding origin are hit; direction is ignored, unlike Unity's ray.
			return Engine.Colliders().Where(c => c.Contains(origin)).Select(c => new RaycastHit2D { collider = c }).ToArray();
		}
	}
}

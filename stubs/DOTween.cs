// Stand-in for DOTween (DG.Tweening): DOLocalMoveY, DOScale and DOFade move their value over the duration
// along the Ease, OnComplete calls back at the end, SetUpdate(true) runs on unscaled time.
// DOTweenAnimation plays the popup's opening (scale and fade in) when it turns on; DOPause stops it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {
	public enum Ease { Linear, InBack, InOutBack }

	public delegate void TweenCallback();

	public class Tween {
		internal Action<float> A_Apply;
		internal float fDuration, fElapsed;
		/// <summary>
		/// A new tween keeps Ease.Linear until SetEase is called, while DOTween's default ease is
		/// OutQuad.
		/// </summary>
		internal Ease eEase;
		internal bool bUnscaled;
		internal TweenCallback onComplete;

		internal float Eased(float t) {
			const float s = 1.70158f, s2 = s * 1.525f;
			switch(eEase) {
				case Ease.InBack: return t * t * ((s + 1f) * t - s);
				case Ease.InOutBack:
					t *= 2f;
					if(t < 1f) return 0.5f * (t * t * ((s2 + 1f) * t - s2));
					t -= 2f;
					return 0.5f * (t * t * ((s2 + 1f) * t + s2) + 2f);
				default: return t;
			}
		}
	}

	public class Tweener : Tween { }

	internal static class DOTween {
		static readonly List<Tween> L_Tweens = new List<Tween>();
		static DOTween() { Engine.Reset += L_Tweens.Clear; }

		internal static bool Busy { get { return L_Tweens.Count > 0; } }

		// 멈춘 트윈은 다시 돌지 않는다
		internal static void Pause(Tween t) { L_Tweens.Remove(t); }

		internal static Tweener To(float fFrom, float fTo, float fDuration, Action<float> A_Set) {
			Tweener t = new Tweener { fDuration = fDuration, A_Apply = p => A_Set(fFrom + (fTo - fFrom) * p) };
			L_Tweens.Add(t);
			return t;
		}

		internal static void Update(float fDelta, float fUnscaledDelta) {
			foreach(Tween t in L_Tweens.ToList()) {
				t.fElapsed += t.bUnscaled ? fUnscaledDelta : fDelta;
				float p = t.fDuration <= 0f ? 1f : Math.Min(1f, t.fElapsed / t.fDuration);
				t.A_Apply(t.Eased(p));
				if(p >= 1f) {
					L_Tweens.Remove(t);
					try {
						t.onComplete?.Invoke();
					} catch(Exception e) {
						Engine.Log("Exception: " + e);
					}
				}
			}
		}
	}

	public static class TweenSettingsExtensions {
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.eEase = ease; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.bUnscaled = isIndependentUpdate; return t; }
	}

	public static class ShortcutExtensions {
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) {
			return DOTween.To(target.localPosition.y, endValue, duration, y => { Vector3 v = target.localPosition; v.y = y; target.localPosition = v; });
		}
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) {
			Vector3 V_From = target.localScale;
			return DOTween.To(0f, 1f, duration, p => target.localScale = V_From + new Vector3((endValue.x - V_From.x) * p, (endValue.y - V_From.y) * p, (endValue.z - V_From.z) * p));
		}
		public static Tweener DOFade(this Image target, float endValue, float duration) {
			return DOTween.To(target.color.a, endValue, duration, a => { UnityEngine.Color c = target.color; c.a = a; target.color = c; });
		}
	}

	public class DOTweenAnimation : MonoBehaviour {
		Vector3 V_Scale;
		float fAlpha;
		readonly List<Tween> L_Own = new List<Tween>();

		void Awake() {
			V_Scale = transform.localScale;
			fAlpha = GetComponent<Image>().color.a;
		}

		void OnEnable() {
			Image img = GetComponent<Image>();
			// Unlike DOTween's component, which plays the tweens set in the inspector, this one
			// always scales up from zero and fades in from clear over 0.3 seconds, with linear
			// ease on unscaled time.
			transform.localScale = Vector3.zero;
			img.color = new UnityEngine.Color(img.color.r, img.color.g, img.color.b, 0f);
			L_Own.Clear();
			L_Own.Add(transform.DOScale(V_Scale, 0.3f).SetUpdate(true));
			L_Own.Add(img.DOFade(fAlpha, 0.3f).SetUpdate(true));
		}

		public void DOPause() {
			foreach(Tween t in L_Own) DOTween.Pause(t);
		}
	}
}

// Stand-in for Unity's object model (Object, GameObject, Component, Transform, RectTransform, Behaviour,
// MonoBehaviour, coroutines): only the members PastelGirl calls, with the lifecycle Unity documents.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string sName;
		public virtual string name { get { return sName; } set { sName = value; } }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>
		/// Only a GameObject is destroyed; a component passed here stays, where Unity removes that
		/// component from its object.
		/// </summary>
		public static void Destroy(Object obj) { if(obj is GameObject go) Engine.L_Destroy.Add(go); }
		public static void DestroyImmediate(Object obj) { if(obj is GameObject go) Engine.DestroyNow(go); }
		public static void DontDestroyOnLoad(Object obj) { ((obj as Component)?.gameObject ?? (GameObject)obj).bKeep = true; }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject go = ((GameObject)original).Clone(null);
			go.name = original.name + "(Clone)";
			go.transform.localPosition = position;
			if(go.activeSelf) go.Activate(true);
			return go;
		}
	}

	public sealed class GameObject : Object {
		internal bool bActive = true, bKeep, bInScene;
		internal readonly List<Component> L_Components = new List<Component>();
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool bScene) {
			this.name = name;
			bInScene = bScene;
			// Every object gets a RectTransform here; in Unity, new GameObject gets a plain
			// Transform.
			AddComponent<RectTransform>();
			if(bScene) Engine.L_Roots.Add(transform);
		}

		public bool activeSelf { get { return bActive; } }
		public bool activeInHierarchy { get { return bActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			if(bActive == value) return;
			bool bBefore = activeInHierarchy;
			bActive = value;
			if(bBefore != activeInHierarchy) Activate(value);
		}

		// Awake (once) and OnEnable when an object turns on, OnDisable when it turns off, children included
		internal void Activate(bool bOn) {
			if(!bInScene) return;
			foreach(Behaviour b in L_Components.OfType<Behaviour>().ToList()) Turn(b, bOn);
			foreach(Transform t in transform.L_Children.ToList()) {
				if(t.gameObject.bActive && t.parent == transform) t.gameObject.Activate(bOn);
			}
		}

		void Turn(Behaviour b, bool bOn) {
			if(bOn && !b.bAwoken) { b.bAwoken = true; b.Call("Awake"); }
			if(b.enabled && activeInHierarchy == bOn) b.Call(bOn ? "OnEnable" : "OnDisable");
		}

		public T GetComponent<T>() { return L_Components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return L_Components.OfType<T>().ToArray(); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			if(type == typeof(RectTransform) && transform != null) return transform;
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if(activeInHierarchy && c is Behaviour b) Turn(b, true);
			return c;
		}
		void Attach(Component c) {
			c.gameObject = this;
			L_Components.Add(c);
			if(c is Transform t) transform = t;
			if(c is Behaviour b && bInScene) Engine.L_Behaviours.Add(b);
		}

		// 깊은 복사 (Instantiate)
		internal GameObject Clone(Transform tParent) {
			GameObject go = new GameObject(name, false) { tag = tag, bActive = bActive, bInScene = true };
			go.L_Components.Clear();
			foreach(Component c in L_Components) go.Attach(c.Clone());
			if(tParent == null) Engine.L_Roots.Add(go.transform); else go.transform.Place(tParent);
			foreach(Transform t in transform.L_Children) t.gameObject.Clone(go.transform);
			return go;
		}

		public void SendMessage(string methodName, object value) {
			foreach(MonoBehaviour mb in GetComponents<MonoBehaviour>()) mb.Call(methodName, value);
		}

		public static GameObject Find(string name) {
			// A name holding '/' is matched whole, where Unity reads it as a path through the
			// hierarchy.
			return Engine.Objects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			// A tag no object carries gives an empty array, unlike Unity, which throws for a tag
			// that is not defined.
			return Engine.Objects().Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		/// <summary>
		/// The copy is shallow: reference fields such as lists stay shared with the source, and
		/// references into the copied hierarchy are not remapped as Unity's Instantiate does.
		/// </summary>
		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component {
		internal Transform tParent;
		internal List<Transform> L_Children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Transform parent { get { return tParent; } }
		public Vector3 position {
			// World position is the sum of local positions up the chain; Unity also applies each
			// parent's scale and rotation.
			get { return tParent == null ? localPosition : tParent.position + localPosition; }
			set { localPosition = tParent == null ? value : value - tParent.position; }
		}

		List<Transform> Siblings { get { return tParent == null ? Engine.L_Roots : tParent.L_Children; } }

		public void SetParent(Transform p, bool worldPositionStays) {
			Vector3 V_World = position;
			bool bBefore = gameObject.activeInHierarchy;
			Siblings.Remove(this);
			Place(p);
			if(worldPositionStays) position = V_World;
			if(bBefore != gameObject.activeInHierarchy) gameObject.Activate(!bBefore);
		}
		internal void Place(Transform p) {
			tParent = p;
			Siblings.Add(this);
		}

		public int GetSiblingIndex() { return Siblings.IndexOf(this); }
		public void SetSiblingIndex(int index) {
			List<Transform> L_Siblings = Siblings;
			L_Siblings.Remove(this);
			L_Siblings.Insert(Math.Max(0, Math.Min(index, L_Siblings.Count)), this);
		}
		public void SetAsLastSibling() { SetSiblingIndex(Siblings.Count); }

		internal override Component Clone() {
			Transform t = (Transform)base.Clone();
			t.tParent = null;
			t.L_Children = new List<Transform>();
			return t;
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta { get; set; }
	}

	public class Behaviour : Component {
		internal bool bAwoken, bStarted, bEnabled = true;
		public bool enabled {
			get { return bEnabled; }
			set {
				if(bEnabled == value) return;
				bEnabled = value;
				if(bAwoken && gameObject.activeInHierarchy) Call(value ? "OnEnable" : "OnDisable");
			}
		}
		internal bool isActiveAndEnabled { get { return bEnabled && bAwoken && gameObject.activeInHierarchy && !Engine.IsDestroyed(gameObject); } }

		// 이름으로 찾은 메시지 (private 포함) 호출
		internal void Call(string sMethod, params object[] args) { Engine.Invoke(this, sMethod, args); }

		internal override Component Clone() {
			Behaviour b = (Behaviour)base.Clone();
			b.bAwoken = b.bStarted = false;
			return b;
		}
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value) {
			IEnumerator e = (IEnumerator)Engine.Invoke(this, methodName, value == null ? new object[0] : new[] { value });
			return Engine.StartRoutine(this, e);
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour MB_Owner;
		internal IEnumerator E_Routine;
		internal object oWait;
		internal float fUntil;
		internal int iFrame;
	}

	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal float fSeconds;
		public WaitForSeconds(float seconds) { fSeconds = seconds; }
	}
}

// The host's part, as Unity does it for PastelGirl: makes the Singleton as the intro scene would, builds the
// 04.Game scene in code (engine scenes are not written), runs the frames, takes the input lines and prints
// what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using AppAdvisory.VSGIF;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player {
	/// <summary>
	/// One simulated frame at 60 fps; "wait" and Settle advance time only in these steps.
	/// </summary>
	const float fFrame = 1f / 60f;
	// 컴포넌트와 그것이 붙는 오브젝트 (Update 순서)
	static readonly (Type, string)[] T_Hosts = {
		(typeof(GameController), "GameController"), (typeof(SaveLoadController), "SaveLoadController"),
		(typeof(InfoController), "GO_WindowInfo"), (typeof(TutorialController), "GO_WindowTutorial"),
		(typeof(InAppController), "GO_WindowInApp"), (typeof(DragDropController), "DragDropController"),
		(typeof(Trash), "GO_TrashArea"), (typeof(PermissionCheck), "PermissionCheck"),
		(typeof(SoundsController), "SoundsController"), (typeof(EventSystem), "EventSystem"), (typeof(Recorder), "Main Camera"),
	};
	/// <summary>
	/// Parents for objects that do not sit directly under Canvas. A key naming an array field
	/// applies to every element. Chains resolve upward, so GO_Clothes3 goes in SR_Clothes, then
	/// GO_MenuClothes, then Canvas.
	/// </summary>
	static readonly Dictionary<string, string> D_Parents = new Dictionary<string, string> {
		["Txt_Recording"] = "GO_Recording", ["GO_ButtonSave"] = "GO_SaveLoad", ["GO_ButtonLoad"] = "GO_SaveLoad",
		["GO_ButtonDeleteData"] = "GO_SaveLoad", ["GO_ButtonExit"] = "GO_SaveLoad", ["Txt_Page"] = "GO_SaveLoad",
		["Img_Category"] = "GO_MenuCategory", ["GO_Clothes"] = "SR_Clothes", ["SR_Clothes"] = "GO_MenuClothes",
	};
	static readonly Dictionary<string, Vector3> D_Positions = new Dictionary<string, Vector3> {
		["GO_GameObjects"] = new Vector3(0, 155, 0), ["GO_ButtonToggle"] = new Vector3(-310, -185, 0), ["GO_ButtonDelete"] = new Vector3(310, -185, 0),
		["GO_TrashArea"] = new Vector3(0, -290, 0), ["GO_MenuCategory"] = new Vector3(0, -290, 0), ["GO_MenuClothes"] = new Vector3(0, -495, 0),
		["GO_ButtonMenu"] = new Vector3(310, 480, 0), ["GO_ButtonInapp"] = new Vector3(-310, 480, 0), ["GO_ButtonSave"] = new Vector3(-240, 480, 0),
		["GO_ButtonLoad"] = new Vector3(-80, 480, 0), ["GO_ButtonDeleteData"] = new Vector3(80, 480, 0), ["GO_ButtonExit"] = new Vector3(240, 480, 0),
	};
	// AppliedClothes 가 콜라이더를 주는 레이어
	static readonly string[] S_Colliders = { "GO_Shirt", "GO_Pants", "GO_Onepiece", "GO_Pose", "GO_Socks", "GO_Shoes", "GO_AccGlass", "GO_AccHairband", "GO_AccBag" };
	/// <summary>
	/// Public GameController fields from GO_HairBack up to, but not including, DD, in the order
	/// GetFields returns them. This is the layer order used below and by the save slots. Without
	/// GO_HairBack the list is empty.
	/// </summary>
	static readonly List<string> L_Layers = typeof(GameController).GetFields().Select(f => f.Name)
		.SkipWhile(s => s != "GO_HairBack").TakeWhile(s => s != "DD").ToList();

	/// <summary>
	/// Keyed by field name, so same-named fields on different hosts share one object: GO_Face of
	/// GameController and of SaveLoadController are the same. Window children are keyed
	/// "host/field".
	/// </summary>
	readonly Dictionary<string, GameObject> D_Objects = new Dictionary<string, GameObject>();
	readonly Dictionary<Type, Component> D_Components = new Dictionary<Type, Component>();

	public GameObject this[string sKey] { get { return D_Objects[sKey]; } }

	// 새 실행 : 인트로 씬의 Singleton, 그 다음 04.Game
	public static Player Start(string sDeviceRoot, SystemLanguage language, bool bReachable) {
		Engine.Start(sDeviceRoot, language, bReachable);
		// Cleared so the Singleton made below becomes the instance.
		Singleton.instance = null;
		SceneManager.LoadScene("01.Intro");
		Engine.Frame(fFrame);
		// Made after the intro scene loads, as that scene would make it, and before the game scene
		// is loaded.
		GameObject GO_Singleton = new GameObject("Singleton");
		GO_Singleton.AddComponent<AudioSource>();
		GO_Singleton.AddComponent<Singleton>();
		SceneManager.LoadScene("04.Game");
		Engine.Frame(fFrame);
		Player p = new Player();
		// Settle runs Start methods, and any tweens they begin, before the first input line.
		p.Build();
		p.Settle();
		return p;
	}

	void Build() {
		GameObject GO_Canvas = new GameObject("Canvas");
		// Kept inactive while fields are wired, so no component under it wakes with empty
		// references. It is switched on only after Dress.
		GO_Canvas.SetActive(false);
		D_Objects["Canvas"] = GO_Canvas;
		Obj("GO_Background", null);
		Obj("GO_GameObjects", null);
		// Every host exists before any field is filled, so a field of a host type finds its
		// instance whatever the order.
		foreach((Type type, string sHost) in T_Hosts) D_Components[type] = Obj(sHost, null).AddComponent(type);
		foreach((Type type, string sHost) in T_Hosts) {
			bool bWindow = sHost.StartsWith("GO_Window");
			IEnumerable<FieldInfo> fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			// 세이브 슬롯의 미니 캐릭터는 레이어 순서대로, 그 외 배열은 그 뒤에
			if(type == typeof(SaveLoadController)) fields = fields.OrderBy(f => !f.FieldType.IsArray ? -1 : L_Layers.Contains(f.Name.Replace("GO_Data", "GO_")) ? L_Layers.IndexOf(f.Name.Replace("GO_Data", "GO_")) : L_Layers.Count);
			foreach(FieldInfo f in fields) {
				Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
				if(t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t)) continue;
				if(f.FieldType.IsArray) {
					// 20 for the category icons and clothes lists, 3 for the save slots.
					Array a = Array.CreateInstance(t, f.Name == "Img_Category" || f.Name == "GO_Clothes" ? 20 : 3);
					for(int i = 0; i < a.Length; i++) {
						// Elements without a listed parent go to Slot0..Slot2 under GO_SaveLoad,
						// so slot i gathers element i of every array.
						string sParent = D_Parents.TryGetValue(f.Name, out string s) ? s : "Slot" + i;
						if(sParent.StartsWith("Slot")) Obj(sParent, "GO_SaveLoad");
						a.SetValue(Part(f.Name + i, t, sParent), i);
					}
					f.SetValue(D_Components[type], a);
				} else if(D_Components.TryGetValue(t, out Component c)) {
					f.SetValue(D_Components[type], c);
				} else {
					string sKey = bWindow ? sHost + "/" + f.Name : f.Name;
					// Window children go under their window and layers under GO_GameObjects.
					// GameController's Txt_ fields, except Txt_Recording, go under GO_SubMenu. A
					// null parent falls back to D_Parents, else Canvas.
					string sParent = bWindow ? sHost : L_Layers.Contains(f.Name) ? "GO_GameObjects"
						: type == typeof(GameController) && f.Name.StartsWith("Txt_") && f.Name != "Txt_Recording" ? "GO_SubMenu" : null;
					f.SetValue(D_Components[type], f.Name == "GO_Window" ? Obj(sHost, null) : Part(sKey, t, sParent));
				}
			}
		}
		Dress(GO_Canvas);
		GO_Canvas.SetActive(true);
	}

	// 씬의 초기 상태
	void Dress(GameObject GO_Canvas) {
		foreach(string s in L_Layers) {
			D_Objects[s].AddComponent<Animator>();
			// Each layer gets an Animator; only these six start visible.
			if(s != "GO_Body" && s != "GO_Face" && s != "GO_HairFront" && s != "GO_Etc" && s != "GO_SpeechBubble" && s != "GO_Font") D_Objects[s].SetActive(false);
		}
		DragDropController DD = (DragDropController)D_Components[typeof(DragDropController)];
		foreach(string s in S_Colliders) {
			D_Objects[s].AddComponent<BoxCollider2D>();
			// Pointer events on these layers go to DragDropController. Each listener keeps its own
			// action, since the foreach variable is fresh on each pass.
			EventTrigger et = D_Objects[s].AddComponent<EventTrigger>();
			foreach((EventTriggerType type, Action a) in new (EventTriggerType, Action)[] {
				(EventTriggerType.PointerDown, DD.OnPointerDown), (EventTriggerType.PointerUp, DD.OnPointerUp),
				(EventTriggerType.BeginDrag, DD.OnDragBegin), (EventTriggerType.Drag, DD.OnDrag) }) {
				EventTrigger.Entry entry = new EventTrigger.Entry { eventID = type };
				entry.callback.AddListener(eventData => a());
				et.triggers.Add(entry);
			}
		}
		D_Objects["GO_Face"].GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/A/A0000");
		D_Objects["GO_HairFront"].GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/C/C0000");
		// Icons take every other sprite of the sheet: 0, 2, … 38. The sheet needs at least 45
		// sprites, because index 44 is read below.
		Sprite[] Spr_UI = Resources.LoadAll<Sprite>("UI/UI");
		for(int i = 0; i < 20; i++) {
			D_Objects["Img_Category" + i].GetComponent<Image>().sprite = Spr_UI[i * 2];
			D_Objects["GO_Clothes" + i].SetActive(i == 0);
		}
		for(int i = 0; i < 3; i++) D_Objects["GO_DataSelected" + i].SetActive(false);
		D_Objects["SR_Clothes"].GetComponent<ScrollRect>().content = D_Objects["GO_Clothes0"].GetComponent<RectTransform>();
		D_Objects["GO_ButtonToggle"].GetComponent<Image>().sprite = Spr_UI[44];
		foreach(string s in new[] { "GO_SubMenu", "GO_ButtonPicture", "GO_ButtonMovie", "GO_Flash", "GO_RecordingBackground", "GO_Recording", "GO_SaveLoad" }) {
			D_Objects[s].SetActive(false);
		}
		foreach(string s in D_Objects.Keys.Where(s => s.StartsWith("GO_Window") && !s.Contains("/")).ToList()) D_Objects[s].AddComponent<DOTweenAnimation>();
		GameObject GO_Trash = D_Objects["GO_TrashArea"];
		// The string is #RRGGBBAA; alpha C8 is 200/255, about 0.78. Screen prints this back as
		// #781919C8.
		ColorUtility.TryParseHtmlString("#781919C8", out Color C_Trash);
		GO_Trash.GetComponent<Image>().color = C_Trash;
		GO_Trash.GetComponent<RectTransform>().sizeDelta = new Vector2(720, 120);
		GO_Trash.AddComponent<BoxCollider2D>().size = new Vector2(720, 120);
		GO_Trash.GetComponent<BoxCollider2D>().isTrigger = true;
		GO_Trash.AddComponent<DOTweenAnimation>();
		// Tagged so Camera.main finds it; DragDropController converts pointer positions through
		// it.
		D_Objects["Main Camera"].tag = "MainCamera";
		D_Objects["Main Camera"].AddComponent<Camera>();
		for(int i = 0; i < 5; i++) D_Objects["SoundsController"].AddComponent<AudioSource>();
		foreach(KeyValuePair<string, Vector3> kv in D_Positions) D_Objects[kv.Key].transform.localPosition = kv.Value;
	}

	GameObject Obj(string sKey, string sParent, bool bImage = true) {
		if(D_Objects.TryGetValue(sKey, out GameObject go)) return go;
		go = new GameObject(sKey.Substring(sKey.LastIndexOf('/') + 1));
		// The parent is the given one, else the listed one, else Canvas. Canvas is registered
		// first, so the recursion stops there.
		go.transform.SetParent(Obj(sParent ?? (D_Parents.TryGetValue(sKey, out string s) ? s : "Canvas"), null).transform, false);
		// Images are added only for GameObject and Image fields.
		if(bImage) go.AddComponent<Image>();
		return D_Objects[sKey] = go;
	}

	// 필드 하나 : 오브젝트, 또는 그 위의 컴포넌트
	object Part(string sKey, Type type, string sParent) {
		GameObject go = Obj(sKey, sParent, type == typeof(GameObject) || type == typeof(Image));
		if(type == typeof(GameObject)) return go;
		// Reuses a matching component, such as the Image just added, rather than adding a second.
		return go.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType) ?? go.AddComponent(type);
	}

	// 한 줄 입력 후 그 줄이 시작한 트윈과 코루틴이 끝날 때까지 프레임을 돌린다
	public void Run(string sLine) {
		// An empty line does nothing and does not settle.
		string[] s = sLine.Trim().Split(' ');
		// Invariant culture, so "0.5" parses the same on every locale. A missing word throws.
		float F(int i) { return float.Parse(s[i], CultureInfo.InvariantCulture); }
		switch(s[0]) {
			case "": return;
			case "screen": Console.Write(Screen()); return;
			// Runs frames without settling; "wait 1" runs about 60 frames.
			case "wait": for(float t = 0f; t < F(1); t += fFrame) Engine.Frame(fFrame); return;
			case "key": Engine.KeyDown((KeyCode)Enum.Parse(typeof(KeyCode), s[1])); break;
			case "touch": Engine.Touch(F(1), F(2)); break;
			case "move": Engine.Move(F(1), F(2)); break;
			case "release": Engine.Release(); break;
			default: Press(s[0], s.Length > 1 ? string.Join(" ", s.Skip(1)) : null); break;
		}
		Settle();
	}

	public void Quit() { Engine.Quit(); }

	void Settle() {
		float t = 0f;
		// Always runs at least one frame. Gives up after 30 simulated seconds (1800 frames), so a
		// looping tween cannot hang the run.
		do { Engine.Frame(fFrame); t += fFrame; } while(Engine.Busy && t < 30f);
	}

	// 버튼의 OnClick 처럼 컴포넌트의 public 메서드를 부른다
	void Press(string sButton, string sArgument) {
		string[] s = sButton.Split('.');
		// Takes the first component with that type name among all objects. The method is picked by
		// name and by 0 or 1 parameters.
		MonoBehaviour mb = Engine.Objects().SelectMany(go => go.GetComponents<MonoBehaviour>()).FirstOrDefault(c => c.GetType().Name == s[0]);
		MethodInfo mi = mb?.GetType().GetMethods().FirstOrDefault(m => m.Name == s[s.Length - 1] && m.GetParameters().Length == (sArgument == null ? 0 : 1));
		if(s.Length != 2 || mi == null) { Console.WriteLine("unknown: " + sButton); return; }
		// A hidden button cannot be clicked, so OnClick methods need their object active in the
		// hierarchy.
		if(s[1].StartsWith("OnClick") && !mb.gameObject.activeInHierarchy) { Console.WriteLine("not on screen: " + sButton); return; }
		// 상점과 쿠폰 서버가 없다 : 구매와 쿠폰 아이템은 주지 않는다
		if(sButton == "Singleton.SetNoAds" || sButton == "InfoController.CouponSuccess" || sButton == "InAppController.SetInApp") { Console.WriteLine("not paid: " + sButton); return; }
		object[] args = null;
		if(sArgument != null) {
			Type p = mi.GetParameters()[0].ParameterType;
			// A parameter type with an implicit conversion is filled by parsing the conversion's
			// source type, then converting.
			MethodInfo op = p.GetMethods().FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == p);
			Type t = op == null ? p : op.GetParameters()[0].ParameterType;
			object o;
			try { o = t.IsEnum ? Enum.Parse(t, sArgument) : Convert.ChangeType(sArgument, t, CultureInfo.InvariantCulture); }
			catch(Exception e) when(e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException) { Console.WriteLine("bad argument: " + sButton + " " + sArgument); return; }
			args = new[] { op == null ? o : op.Invoke(null, new[] { o }) };
		}
		try {
			mi.Invoke(mb, args);
		} catch(TargetInvocationException e) {
			// Exceptions from the called method are logged and the run goes on.
			Engine.Log("Exception: " + e.InnerException);
		}
	}

	// 켜져 있는 모든 오브젝트 : 경로, 스프라이트 또는 애니메이션, 글자, 색, 위치, 음악
	public string Screen() {
		StringBuilder sb = new StringBuilder();
		foreach(GameObject go in Engine.Objects().Where(go => go.activeInHierarchy)) {
			List<string> L_Path = new List<string>();
			for(Transform t = go.transform; t != null; t = t.parent) L_Path.Insert(0, t.gameObject.name);
			sb.Append(string.Join("/", L_Path));
			Image img = go.GetComponent<Image>();
			RuntimeAnimatorController rac = go.GetComponent<Animator>()?.runtimeAnimatorController;
			// An animated object shows its controller name instead of its sprite.
			if(rac != null) sb.Append(" anim=" + rac.name);
			else if(img?.sprite != null) sb.Append(" sprite=" + img.sprite.name);
			// Printed only when not white, each channel rounded to 0–255.
			if(img != null && !img.color.Equals(Color.white)) {
				sb.Append(string.Format(" color=#{0:X2}{1:X2}{2:X2}{3:X2}", (int)Math.Round(img.color.r * 255), (int)Math.Round(img.color.g * 255), (int)Math.Round(img.color.b * 255), (int)Math.Round(img.color.a * 255)));
			}
			string sText = go.GetComponent<Text>()?.text;
			// Newlines are escaped so each object stays on one line.
			if(!string.IsNullOrEmpty(sText)) sb.Append(" text=\"" + sText.Replace("\n", "\\n") + "\"");
			Vector3 v = go.transform.localPosition;
			// Only x and y are printed, and only when either is nonzero.
			if(v.x != 0f || v.y != 0f) sb.Append(" pos=" + (Vector2)v);
			foreach(AudioSource a in go.GetComponents<AudioSource>().Where(a => a.isPlaying)) sb.Append(" playing=" + a.clip.name);
			sb.AppendLine();
		}
		return sb.ToString();
	}
}

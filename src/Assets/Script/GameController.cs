/*
 * Runs the dress-up scene. Start loads the UI sprites and one data asset per category. Category
 * buttons then set iCurrentCategory, and the item, multi-item and delete handlers act on whatever
 * category it holds. Every chosen item goes through AppliedClothes, or through LoadClothes for
 * saved outfits, which sizes, places, layers and skins a fixed layer object or a newly spawned
 * one. The Etc, speech bubble and font objects are tracked in three lists whose order sets their
 * names and z values, and deletes and the 300-item limit rely on those lists. A separate path
 * hides the editing UI for full screen, saves a picture or GIF, or shares a screenshot, using the
 * flags bFullScreen, bPicture, bMovie and bShare to block input until each step finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using AppAdvisory.VSGIF;
using AppAdvisory.SharingSystem;
using DG.Tweening;

/// <summary>
/// Start uses almost every inspector-assigned field without a null check, so all of them must be
/// wired in the scene before it runs.
/// </summary>
public class GameController : MonoBehaviour {
	// --- Game Controller ---
	private Singleton S_Singleton;
	public SoundsController SC_Sounds;
	public EventSystem eventSystem;
	/// <summary>
	/// Indexed by category as i*2 for the unselected tab and i*2+1 for the selected tab. Indices 44
	/// and 45 are the open and closed toggle sprites, so the sheet's sprite order must keep that
	/// layout.
	/// </summary>
	private Sprite[] Spr_ImagesUI;				// UI 이미지 리소스 불러오기
	/// <summary>
	/// Both sheets are loaded whole in Start so AppliedClothes and LoadClothes can find a sprite by
	/// comparing names instead of loading one file per item.
	/// </summary>
	private Sprite[] Spr_ImagesQ;
	private Sprite[] Spr_ImagesS;
	public GameObject GO_ButtonDelete;			// 삭제 버튼
	public GameObject GO_ButtonMenu;			// 메뉴 버튼
	public GameObject GO_ButtonToggle;			// 토글 버튼
	public GameObject GO_ButtonInapp;			// 인 앱 버튼
	public GameObject GO_SubMenu;				// 서브 메뉴
	public GameObject GO_ButtonOtherGames;		// 다른 게임들 버튼
	public GameObject GO_TrashArea;				// 휴지통 버튼
	public GameObject GO_MenuCategory;			// 카테고리 메뉴
	public GameObject GO_MenuClothes;			// 옷 카테고리 메뉴
	public GameObject GO_ButtonFullScreenCancel;// 전체 화면 취소 버튼
	public GameObject GO_GameObjects;			// 옷 오브젝트 컨테이너
	public GameObject GO_WindowSetting;			// 셋팅창
	public GameObject GO_WindowSetting2;		// 셋팅창 2
	public GameObject GO_WindowTutorial;		// 튜토리얼창
	public GameObject GO_WindowInfo;			// 알림창
	public GameObject GO_WindowInApp;			// 인 앱 알림창
	public Text Txt_FullScreen;					// 서브 메뉴 Full Screen 문자열
	public Text Txt_Share;						// 서브 메뉴 Share 문자열
	public Text Txt_Init;						// 서브 메뉴 Initialize 문자열
	public Text Txt_SaveLoad;					// 서브 메뉴 Save / Load 문자열
	public Text Txt_Settings;					// 서브 메뉴 Settings 문자열
	public Text Txt_Tutorial;					// 서브 메뉴 Tutorial 문자열
	public Text Txt_OtherGames;					// 서브 메뉴 Other Games 문자열
	public Text Txt_Exit;						// 서브 메뉴 Exit 문자열
	// --- Background Controller ---
	public GameObject GO_Background;			// 배경 색
	/// <summary>
	/// Receives the out value of ColorUtility.TryParseHtmlString in AppliedBackground, then is
	/// copied to the background Image's color.
	/// </summary>
	private Color C_Background;					// 임시 저장용 배경 색
	/// <summary>
	/// Written only by AppliedBackground and read back through GetBackgroundIndex, so it always
	/// names the last background applied, including the reset to 0 in Init.
	/// </summary>
	private int iBackgroundIndex;				// 배경 인덱스
	// --- Sorting Order TOP ---
	public GameObject GO_HairBack;				// 레이어 : 10 헤어 뒤
	public GameObject GO_Body;					// 레이어 : 20 바디
	public GameObject GO_FaceAdorment;			// 레이어 : 22 얼굴장식(D)
	public GameObject GO_Face;					// 레이어 : 23 얼굴
	public GameObject GO_Shirt;					// 레이어 : 25 셔츠(I), 개별옷(D)
	public GameObject GO_Pants;					// 레이어 : 26 바지
	public GameObject GO_Onepiece;				// 레이어 : 26 원피스
	public GameObject GO_Pose;					// 레이어 : 26 포즈
	public GameObject GO_HairFront;				// 레이어 : 28 헤어 앞
	public GameObject GO_Socks;					// 레이어 : 28 양말
	public GameObject GO_Shoes;					// 레이어 : 30 신발
	public GameObject GO_AccGlass;				// 레이어 : 35 액세서리 안경
	public GameObject GO_AccHairband;			// 레이어 : 35 액세서리 머리띠
	public GameObject GO_AccNecklace;			// 레이어 : 35 액세서리 목걸이
	public GameObject GO_AccEarring;			// 레이어 : 35 액세서리 귀걸이
	public GameObject GO_AccBag;				// 레이어 : 35 액세서리 가방
	public GameObject GO_Etc;					// 레이어 : 100 기타 (맨 나중에 붙임)
	public GameObject GO_SpeechBubble;			// 레이어 : 101 말풍선 (맨 나중에 붙임)
	public GameObject GO_Font;					// 레이어 : 102 글자 (맨 나중에 붙임)
	/// <summary>
	/// Target of the PointerDown, PointerUp, BeginDrag and Drag listeners that AppliedClothes and
	/// LoadClothes attach to Etc, speech bubble and font objects.
	/// </summary>
	public DragDropController DD;				// 드래그 & 드롭 컨트롤러
	// --- Category Controller ---
	public Image[] Img_Category;				// 카테고리 이미지 컨테이너
	/// <summary>
	/// One item panel per category. OnClickCategory and Init keep only the current category's panel
	/// active and point SR_Clothes at it.
	/// </summary>
	public GameObject[] GO_Clothes;				// 20가지 카테고리를 대상으로 contentSize 조절해야함.
	public ScrollRect SR_Clothes;
	/// <summary>
	/// Shared index into PD_Data, Img_Category and GO_Clothes, compared against PastelsIndex
	/// values. AppliedClothes reads it for its data row and its image folder letter, which is why
	/// Init sets it to a category before applying that category's default.
	/// </summary>
	private int iCurrentCategory = 0;			// 20개의 카테고리 컨트롤
	/// <summary>
	/// Categories run from letter A to letter T. The last one, index iCategoryCount - 1 = 19, holds
	/// background entries that only AppliedBackground reads.
	/// </summary>
	private int iCategoryCount = 20;			// 카테고리 갯수
	// --- Pastels Controller ---
	public PastelData[] PD_Data;				// 의상 데이터 스크립트 사이즈 자동 인식
	/// <summary>
	/// These four vectors are scratch values reused by every apply and load call. Only the
	/// components each call writes are refreshed, so a component a call does not set keeps the
	/// value from the previous use.
	/// </summary>
	private Vector2 V_ClothesSize;				// 의상창 크기 컨트롤
	private Vector2 V_ClothesColliderSize;		// 콜라이더 크기 컨트롤
	private Vector2 V_ClothesColliderOffset;	// 콜라이더 옵셋 컨트롤
	private Vector3 V_ClothesPosition;			// 의상창 위치 및 순서 컨트롤
	/// <summary>
	/// Also used as a z stride. Speech bubbles get z 0 and up, Etc items 300 and up, and font items
	/// 600 and up, so the three kinds never share a z value while each stays under 300 items.
	/// </summary>
	private int iMaxItemCount = 300;			// 다중 아이템 카테고리 별 최대 갯수 (현재 300개)
	/// <summary>
	/// Set through DeleteIcon and read once by DragEnd, which clears it after performing a delete.
	/// </summary>
	private bool bDelete = false;				// 삭제 카테고리 판별
	public SaveLoadController SL_Controller;
	/// <summary>
	/// True from OnClickSaveLoad until SaveLoadExit. While it is set, Update ignores Escape so the
	/// sub menu cannot open over the save and load screen.
	/// </summary>
	private bool bSaveLoad;
	public GameObject GO_ButtonSave;
	public GameObject GO_ButtonLoad;
	public GameObject GO_ButtonDeleteData;
	public GameObject GO_ButtonExit;
	public PermissionCheck PC_Android;
	// --- Capture Controller ---
	public Recorder R_Movie;
	public GameObject GO_ButtonPicture;
	public GameObject GO_ButtonMovie;
	public GameObject GO_Flash;
	public GameObject GO_RecordingBackground;
	public GameObject GO_Recording;
	public Text Txt_Recording;
	/// <summary>
	/// Set from outside through SetMovieFileName and used only to build the path that
	/// OnSavedGIFEvent sends to the Android media scanner.
	/// </summary>
	private string sMovieFileName = string.Empty;
	/// <summary>
	/// bPicture and bMovie are true while a capture runs. OnClickFullScreenCancel and the
	/// full-screen Escape handling do nothing while either is set.
	/// </summary>
	private bool bPicture = false;
	private bool bMovie = false;
	private bool bMenu = false;
	private bool bFullScreen = false;
	/// <summary>
	/// Set by ProcessShare before entering full screen. It keeps the picture and movie buttons
	/// hidden and makes the full-screen path request a screenshot. OnScreenshotTakenDelegate clears
	/// it.
	/// </summary>
	private bool bShare = false;
	/// <summary>
	/// States 2 and 3 last for the slide plus 0.2 s. OnClickToggleMenu matches neither of them, so
	/// clicks during a slide are ignored.
	/// </summary>
	private int iMenuClothes = 1;				// 옷 메뉴 상태 (0 : 닫힘, 1 : 열림, 2 : 닫히는 중, 3 : 열리는 중)
	/// <summary>
	/// List order is authoritative. ChangeItemsName and LoadChangeItemsName derive each object's
	/// name and z value from its list index, and DragEnd finds entries by those names.
	/// </summary>
	private List<GameObject> L_Etc = new List<GameObject>();			// 기타 필요 요소 리스트
	private List<GameObject> L_SpeechBubble = new List<GameObject>();	// 말풍선 필요 요소 리스트
	private List<GameObject> L_Font = new List<GameObject>();			// 글자 필요 요소 리스트

	// --- Start Point ---
	void Start() {
		// 게임 고정 설정
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The drag threshold set next is half a centimetre in pixels: dpi / 2.54 gives pixels per
		// cm, so 320 dpi yields (int)(0.5 * 320 / 2.54) = 62 pixels. Unity reports Screen.dpi as 0
		// when unknown, which gives a threshold of 0.
		Input.multiTouchEnabled = false;
		// 마우스 짧게 드래그 시에도 아이템 삭제 방지
		eventSystem.pixelDragThreshold = (int) (0.5f * Screen.dpi / 2.54f);

		// 싱글톤 오브젝트 호출
		S_Singleton = Singleton.instance;

		// 게임 시작 시 배경 음악 실행
		S_Singleton.PlayMusic();

		// UI 이미지 한번에 불러오기
		Spr_ImagesUI = Resources.LoadAll<Sprite>("UI/UI");

		// 기타 & 글자 이미지 불러오기
		Spr_ImagesQ = Resources.LoadAll<Sprite>("Images/Q/Q");
		// These two sheets back the Etc (Q) and font (S) categories, which are matched by sprite
		// name rather than loaded from a path.
		Spr_ImagesS = Resources.LoadAll<Sprite>("Images/S/S");

		// 초기화
		GO_TrashArea.SetActive(false);				// 휴지통 끄기
		// Every popup starts hidden. Only the tutorial window may be reopened below, on a first
		// run.
		GO_ButtonFullScreenCancel.SetActive(false);	// 전체 화면 취소 버튼 끄기
		GO_WindowSetting.SetActive(false);			// 셋팅창 끄기
		GO_WindowSetting2.SetActive(false);			// 셋팅창 2 끄기
		GO_WindowTutorial.SetActive(false);			// 튜토리얼창 끄기
		GO_WindowInfo.SetActive(false);				// 알림창 끄기
		GO_WindowInApp.SetActive(false);			// 인 앱 알림창 끄기
		C_Background = new Color(0f, 0f, 0f, 0f);	// 0으로 초기화해줘야 Colorutility 에러 없음

		// 카테고리 초기화
		PD_Data = new PastelData[iCategoryCount];
		int iData = 65;		// A
		for(int i = 0; i < iCategoryCount; i++) {
			// PastelData 에 있는 Llist를 한번에 자동 데이터 로드 및 준비
			PD_Data[i] = Resources.Load<PastelData>("Data/Data" + (char)iData);
			iData++;
		}
		// 아이템 변수 크기를 미리 0으로 설정하면. 방향 설정으로 인식하여 각 아이템 마다 설정값이 자동으로 이전 데이터에 누적 적용됨
		V_ClothesSize = new Vector2(0.0f, 0.0f);
		V_ClothesColliderSize = new Vector2(0.0f, 0.0f);
		V_ClothesColliderOffset = new Vector2(0.0f, 0.0f);
		// Assigning a Vector2 to this Vector3 field uses the implicit conversion, so z starts at
		// 0.
		V_ClothesPosition = new Vector2(0.0f, 0.0f);

		// Index 1 is category 0's selected sprite under the i*2+1 layout, matching
		// iCurrentCategory's initial value of 0.
		Img_Category[0].sprite = Spr_ImagesUI[1];		// 피부 카테고리 선택됨으로 표시

		// Market values above 2 hide the in-app and other-games buttons. The same threshold (below
		// 3) decides the banner here and in the full-screen handlers, and whether the in-app
		// button comes back.
		if(S_Singleton.GetMarket() > 2) {
			GO_ButtonInapp.SetActive(false);
			GO_ButtonOtherGames.SetActive(false);
		}

		// 유료버전이나 광고가 제거(1회성) 되었으면 배너 광고를 보여주지 않는다.
		if(S_Singleton.GetNoAds() == false && S_Singleton.GetMarket() < 3) {
			S_Singleton.ShowBannerAD();
		} else {
			NoAds();
		}

		// 튜토리얼
		if(S_Singleton.GetTutorial() == true) {
			// The flag is cleared immediately, so the tutorial opens automatically only on the
			// first run that sees it set. The popup flag makes Update skip Escape while it is
			// open.
			S_Singleton.SetTutorial(false);
			S_Singleton.SetShowTutorialPopup(true);
			GO_WindowTutorial.SetActive(true);
		}

		// Subscribes to a static event. The matching unsubscribe in OnDestroy stops the event from
		// holding this controller after the scene unloads.
		Record.OnSavedGIFEvent += OnSavedGIFEvent;
	}
	// --- Destroy Reset (메모리 관리) ---
	void OnDestroy() {
		// Must mirror the subscription in Start; the field clearing after it only drops this
		// object's references.
		Record.OnSavedGIFEvent -= OnSavedGIFEvent;
		S_Singleton = null;
		SC_Sounds = null;
		eventSystem = null;
		GO_ButtonDelete = null;
		GO_ButtonMenu = null;
		GO_ButtonToggle = null;
		GO_ButtonInapp = null;
		GO_SubMenu = null;
		GO_ButtonOtherGames = null;
		GO_TrashArea = null;
		GO_MenuCategory = null;
		GO_MenuClothes = null;
		GO_ButtonFullScreenCancel = null;
		GO_GameObjects = null;
		GO_WindowSetting = null;
		GO_WindowSetting2 = null;
		GO_WindowTutorial = null;
		GO_WindowInfo = null;
		GO_WindowInApp = null;
		Txt_FullScreen = null;
		Txt_Share = null;
		Txt_Init = null;
		Txt_SaveLoad = null;
		Txt_Settings = null;
		Txt_Tutorial = null;
		Txt_OtherGames = null;
		Txt_Exit = null;
		GO_Background = null;
		GO_HairBack = null;
		GO_Body = null;
		GO_FaceAdorment = null;
		GO_Face = null;
		GO_Shirt = null;
		GO_Pants = null;
		GO_Onepiece = null;
		GO_Pose = null;
		GO_HairFront = null;
		GO_Socks = null;
		GO_Shoes = null;
		GO_AccGlass = null;
		GO_AccHairband = null;
		GO_AccNecklace = null;
		GO_AccEarring = null;
		GO_AccBag = null;
		GO_Etc = null;
		GO_SpeechBubble = null;
		GO_Font = null;
		DD = null;
		// Assumes Img_Category and GO_Clothes have at least iCategoryCount entries, since the loop
		// indexes all three arrays up to 19.
		for(int i = 0; i < iCategoryCount; i++) {
			Img_Category[i] = null;
			GO_Clothes[i] = null;
			PD_Data[i] = null;
		}
		SR_Clothes = null;
		SL_Controller = null;
		GO_ButtonSave = null;
		GO_ButtonLoad = null;
		GO_ButtonDeleteData = null;
		GO_ButtonExit = null;
		PC_Android = null;
		R_Movie = null;
		GO_ButtonPicture = null;
		GO_ButtonMovie = null;
		GO_Flash = null;
		GO_RecordingBackground = null;
		GO_Recording = null;
		Txt_Recording = null;
	}
	// --- Update ---
	void Update() {
		// 확장형 후면 키(ESC) 컨트롤
		if(bFullScreen == false && S_Singleton.GetShowInAppPopup() == false && S_Singleton.GetShowSettingPopup() == false && S_Singleton.GetShowTutorialPopup() == false && S_Singleton.GetShowInfoPopup() == false && bMenu == false || bMenu == true) {
			// && binds tighter than ||, so this runs when the sub menu is closed and no popup or
			// full screen is active, or whenever the sub menu is already open; in both cases
			// Escape toggles it.
			if(bSaveLoad == false && Input.GetKeyDown(KeyCode.Escape) == true) {
				OnClickMenu();
			}
		}
		// 전체 화면 중 화면 캡쳐(그림, 동영상) 확인 시 뒤로 가기 Exception 방지
		if(bFullScreen == true && bPicture == false && bMovie == false && Input.GetKeyDown(KeyCode.Escape) == true) {
			// Escape leaves full screen only when no picture or GIF capture is in progress.
			OnClickFullScreenCancel();
		}
	}

	/// <summary>
	/// From state 1 it slides the panels down (close); from state 0 it slides them up (open). The
	/// open targets (155, -185, -290, -495) must match the ones OnClickSaveLoad uses.
	/// </summary>
	public void OnClickToggleMenu() {
		GO_SubMenu.SetActive(false);
		bMenu = false;
		if(iMenuClothes == 1) {
			SC_Sounds.PlayClick();
			iMenuClothes = 2;
			GO_GameObjects.transform.DOLocalMoveY(30f, 0.3f).SetEase(Ease.InOutBack);
			GO_ButtonToggle.transform.DOLocalMoveY(-475f, 0.3f).SetEase(Ease.InOutBack);
			GO_ButtonDelete.transform.DOLocalMoveY(-475f, 0.3f).SetEase(Ease.InOutBack);
			GO_TrashArea.transform.DOLocalMoveY(-580f, 0.3f).SetEase(Ease.InOutBack);
			GO_MenuCategory.transform.DOLocalMoveY(-580f, 0.3f).SetEase(Ease.InOutBack);
			// All tweens run 0.3 s, so the callback on the last one fires when every panel has
			// arrived.
			GO_MenuClothes.transform.DOLocalMoveY(-800f, 0.3f).SetEase(Ease.InOutBack).OnComplete(CallbackToggleMenu);
		} else if(iMenuClothes == 0) {
			SC_Sounds.PlayClick();
			iMenuClothes = 3;
			GO_GameObjects.transform.DOLocalMoveY(155f, 0.3f).SetEase(Ease.InOutBack);
			GO_ButtonToggle.transform.DOLocalMoveY(-185f, 0.3f).SetEase(Ease.InOutBack);
			GO_ButtonDelete.transform.DOLocalMoveY(-185f, 0.3f).SetEase(Ease.InOutBack);
			GO_TrashArea.transform.DOLocalMoveY(-290f, 0.3f).SetEase(Ease.InOutBack);
			GO_MenuCategory.transform.DOLocalMoveY(-290f, 0.3f).SetEase(Ease.InOutBack);
			// The clothes menu is reactivated before it slides back up so it is visible during the
			// motion; the close path deactivates it only after arriving.
			GO_MenuClothes.SetActive(true);
			GO_MenuClothes.transform.DOLocalMoveY(-495f, 0.3f).SetEase(Ease.InOutBack).OnComplete(CallbackToggleMenu);
		}
	}

	// --- 메뉴 이동 가능 할 때 까지 ---
	private void CallbackToggleMenu() {
		// Starts the coroutine by its string name, so renaming MenuMoveEnd without updating this
		// string would stop the state from ever leaving 2 or 3.
		StartCoroutine("MenuMoveEnd");
	}

	// --- 메뉴 이동 끝 ---
	private IEnumerator MenuMoveEnd() {
		// Waits 0.2 s more before settling to 0 or 1 and swapping the toggle sprite (45 closed, 44
		// open). Only then will OnClickToggleMenu accept the next click.
		yield return new WaitForSeconds(0.2f);
		if(iMenuClothes == 2) {
			GO_MenuClothes.SetActive(false);
			iMenuClothes = 0;
			GO_ButtonToggle.GetComponent<Image>().sprite = Spr_ImagesUI[45];
		} else if(iMenuClothes == 3) {
			iMenuClothes = 1;
			GO_ButtonToggle.GetComponent<Image>().sprite = Spr_ImagesUI[44];
		}
	}

	// --- Delete Button Click Event ---
	public void OnClickDelete() {
		GO_SubMenu.SetActive(false);
		bMenu = false;
		// Skin, front hair and category 19 (backgrounds) cannot be removed, so those get the info
		// window's failure message. The switch below also has no case for them.
		if(iCurrentCategory != (int)PastelsIndex.SkinA && iCurrentCategory != (int)PastelsIndex.HairFrontC && iCurrentCategory != 19) {
			SC_Sounds.PlayDelete();
		} else {
			GO_WindowInfo.GetComponent<InfoController>().FailDelete();
		}
		switch(iCurrentCategory) {
			// 카테고리 번호 매칭 순 (0 : A 피부, 1 : B 얼굴장식, 2 : C 앞머리, 3 : D 뒷머리 ... )
			case (int)PastelsIndex.AdornmentB:
				GO_FaceAdorment.SetActive(false);
				break;
			case (int)PastelsIndex.HairBackD:
				GO_HairBack.SetActive(false);
				break;
			case (int)PastelsIndex.DressE:
				GO_Onepiece.SetActive(false);
				break;
			case (int)PastelsIndex.ShirtF:
				GO_Shirt.SetActive(false);
				break;
			case (int)PastelsIndex.PantsG:
				GO_Pants.SetActive(false);
				break;
			// Pants and skirt share the GO_Pants object, so deleting either one hides whichever is
			// worn.
			case (int)PastelsIndex.SkirtH:
				GO_Pants.SetActive(false);
				break;
			case (int)PastelsIndex.PoseI:
				GO_Pose.SetActive(false);
				break;
			case (int)PastelsIndex.SocksJ:
				GO_Socks.SetActive(false);
				break;
			case (int)PastelsIndex.ShoesK:
				GO_Shoes.SetActive(false);
				break;
			case (int)PastelsIndex.AccGlassL:
				GO_AccGlass.SetActive(false);
				break;
			case (int)PastelsIndex.AccHairbandM:
				GO_AccHairband.SetActive(false);
				break;
			case (int)PastelsIndex.AccNecklaceN:
				GO_AccNecklace.SetActive(false);
				break;
			case (int)PastelsIndex.AccEarringO:
				GO_AccEarring.SetActive(false);
				break;
			case (int)PastelsIndex.AccBagP:
				GO_AccBag.SetActive(false);
				break;
			case (int)PastelsIndex.EtcQ:
				// The three multi-item categories hand off to the info window with 0, 1 or 2
				// instead of hiding a single object.
				GO_WindowInfo.GetComponent<InfoController>().DeleteAllItems(0);
				break;
			case (int)PastelsIndex.SpeechBubbleR:
				GO_WindowInfo.GetComponent<InfoController>().DeleteAllItems(1);
				break;
			case (int)PastelsIndex.FontS:
				GO_WindowInfo.GetComponent<InfoController>().DeleteAllItems(2);
				break;
		}
	}

	// --- Multi Etc. Items All Delete ---
	public void DeleteAllItems() {
		GameObject[] GO_DeleteItems;
		// Any category that is neither Etc nor speech bubble falls through to the font tag, so
		// this should run only while one of the three multi-item categories is current.
		if(iCurrentCategory == (int)PastelsIndex.EtcQ) {
			GO_DeleteItems = GameObject.FindGameObjectsWithTag("Etc");
			L_Etc.Clear();
		} else if(iCurrentCategory == (int)PastelsIndex.SpeechBubbleR) {
			GO_DeleteItems = GameObject.FindGameObjectsWithTag("SpeechBubble");
			L_SpeechBubble.Clear();
		} else {
			GO_DeleteItems = GameObject.FindGameObjectsWithTag("Font");
			L_Font.Clear();
		}
		// Objects are found by tag in the scene, not through the list, so untracked objects with
		// the tag are removed too. The list is already cleared at this point.
		for(int i = 0; i < GO_DeleteItems.Length; i++) {
			Destroy(GO_DeleteItems[i]);
		}
	}

	// --- In-App Button Click Event ---
	public void OnClickInApp() {
		// Pauses time-scaled updates while the in-app popup is up. The code that closes the popup
		// is responsible for restoring the scale.
		Time.timeScale = 0;
		SC_Sounds.PlayClick();
		GO_SubMenu.SetActive(false);
		bMenu = false;
		// Offline devices get CouponInputFail(1) instead of the popup, and the popup flag stays
		// false.
		if(Application.internetReachability == NetworkReachability.NotReachable){
			GO_WindowInfo.GetComponent<InfoController>().CouponInputFail(1);
		} else {
			S_Singleton.SetShowInAppPopup(true);
			GO_WindowInApp.SetActive(true);
		}
	}

	// --- Menu Button Click Event ---
	public void OnClickMenu() {
		SC_Sounds.PlayClick();
		if(bMenu == false) {
			// 메뉴 보일 때 언어 별로 텍스트 씌워줌 (2 : 한국어, 1 : 일본어)
			if(S_Singleton.GetLanguage() == (int)LANGUAGE.KO) {
				Txt_FullScreen.text = "전체화면";
				Txt_Share.text = "공유하기";
				Txt_Init.text = "초기화";
				Txt_SaveLoad.text = "저장 / 불러오기";
				Txt_Settings.text = "셋팅";
				Txt_Tutorial.text = "튜토리얼";
				Txt_OtherGames.text = "다른 게임들";
				Txt_Exit.text = "게임 나가기";
			} else if(S_Singleton.GetLanguage() == (int)LANGUAGE.JP) {
				Txt_FullScreen.text = "フルスクリーン";
				Txt_Share.text = "共有する";
				Txt_Init.text = "初期化";
				Txt_SaveLoad.text = "セーブ / ロード";
				Txt_Settings.text = "セッティング";
				Txt_Tutorial.text = "チュートリアル";
				Txt_OtherGames.text = "他のゲーム";
				Txt_Exit.text = "ゲーム終了";
			} else {
				Txt_FullScreen.text = "Full Screen";
				Txt_Share.text = "Share";
				Txt_Init.text = "Initialize";
				Txt_SaveLoad.text = "Save / Load";
				Txt_Settings.text = "Setting";
				Txt_Tutorial.text = "Tutorial";
				Txt_OtherGames.text = "More Games";
				Txt_Exit.text = "Leave Game";
			}
			GO_SubMenu.SetActive(true);
			bMenu = true;
		} else {
			GO_SubMenu.SetActive(false);
			bMenu = false;
		}
	}

	// --- Full Screen Button Click Event ---
	public void OnClickFullScreen() {
		SC_Sounds.PlayClick();
		bFullScreen = true;
		GO_SubMenu.SetActive(false);
		bMenu = false;
		// In share mode the picture and movie buttons stay hidden, so only the cancel button
		// appears.
		if(bShare == false) {
			GO_ButtonPicture.SetActive(true);
			GO_ButtonMovie.SetActive(true);
		}
		GO_ButtonDelete.SetActive(false);
		GO_ButtonMenu.SetActive(false);
		GO_ButtonToggle.SetActive(false);
		// Mirrors the condition that showed the banner in Start, so the banner is hidden only when
		// it could have been shown.
		if(S_Singleton.GetNoAds() == false && S_Singleton.GetMarket() < 3) {
			S_Singleton.HideBannerAD();
		}
		GO_ButtonInapp.SetActive(false);
		GO_MenuCategory.SetActive(false);
		GO_MenuClothes.SetActive(false);
		if(iMenuClothes == 1) {
			GO_GameObjects.transform.DOLocalMoveY(30f, 0.3f).SetEase(Ease.InOutBack).OnComplete(CallbackFullScreen);
		} else {
			StartCoroutine("ShareCoroutine");
		}
	}

	// --- Share ---
	private IEnumerator ShareCoroutine() {
		if(bShare == true) {
			yield return new WaitForSeconds(0.1f);
			// Each screenshot request subscribes the handler once, and OnScreenshotTakenDelegate
			// removes it before sharing, so repeated shares do not stack handlers.
			VSSHARE.OnScreenshotTaken += OnScreenshotTakenDelegate;
			VSSHARE.DOTakeScreenShot();
		}
		GO_ButtonFullScreenCancel.SetActive(true);
	}

	// --- Full Screen Cancel Button Click Event ---
	public void OnClickFullScreenCancel() {
		// Ignored during a capture so the picture or movie buttons cannot be hidden halfway
		// through.
		if(bPicture == false && bMovie == false) {
			SC_Sounds.PlayClick();
			GO_ButtonPicture.SetActive(false);
			GO_ButtonMovie.SetActive(false);
			if(S_Singleton.GetNoAds() == false && S_Singleton.GetMarket() < 3) {
				S_Singleton.ShowBannerAD();
			}
			// Undoes OnClickFullScreen along the same branch. State 1 slides the character area
			// back to 155 and restores the controls in the callback. Otherwise the controls return
			// at once and the clothes menu stays hidden because it was closed.
			if(iMenuClothes == 1) {
				GO_GameObjects.transform.DOLocalMoveY(155f, 0.3f).SetEase(Ease.InOutBack).OnComplete(CallbackFullScreenCancel);
			} else {
				bFullScreen = false;
				GO_ButtonFullScreenCancel.SetActive(false);
				GO_ButtonDelete.SetActive(true);
				GO_ButtonMenu.SetActive(true);
				GO_ButtonToggle.SetActive(true);
				if(S_Singleton.GetMarket() < 3) {
					GO_ButtonInapp.SetActive(true);
				}
				GO_MenuCategory.SetActive(true);
			}
		}
	}

	// --- Full Screen 가능 할 때 까지 ---
	private void CallbackFullScreen() {
		GO_ButtonFullScreenCancel.SetActive(true);
		if(bShare == true) {
			VSSHARE.OnScreenshotTaken += OnScreenshotTakenDelegate;
			VSSHARE.DOTakeScreenShot();
		}
	}

	// --- Full Screen Cancel 가능 할 때 까지 ---
	private void CallbackFullScreenCancel() {
		// Runs after the slide back, so bFullScreen stays true and Escape keeps being routed to
		// this handler until the area has returned.
		bFullScreen = false;
		GO_ButtonFullScreenCancel.SetActive(false);
		GO_ButtonDelete.SetActive(true);
		GO_ButtonMenu.SetActive(true);
		GO_ButtonToggle.SetActive(true);
		if(S_Singleton.GetMarket() < 3) {
			GO_ButtonInapp.SetActive(true);
		}
		GO_MenuCategory.SetActive(true);
		GO_MenuClothes.SetActive(true);
	}

	// --- Picture Click Event ---
	public void OnClickPicture() {
		// In a device build, market 2 captures directly. Other markets go through
		// PC_Android.CheckPermission with 0 for picture; movie uses 1 and share uses 2.
		if(Application.isEditor == false) {
			if(S_Singleton.GetMarket() == 2) {
				ProcessPicture();
				return;
			}
			PC_Android.CheckPermission(0);
		} else {
			ProcessPicture();
		}
	}

	// --- Process Picture ---
	public void ProcessPicture() {
		// bPicture is raised first so cancel and Escape are blocked until FinishPicture.
		bPicture = true;
		SC_Sounds.PlayCamera();
		GO_Flash.SetActive(true);
		GO_ButtonPicture.SetActive(false);
		GO_ButtonMovie.SetActive(false);

		string sPath = string.Empty;

		// 플랫폼 별로 저장 폴더 경로를 나눈다.
		if(Application.isEditor == true) {
			sPath = Application.dataPath;
		} else {
			if(Application.platform == RuntimePlatform.Android) {
				// 기본적인 기본 경로를 만든다.
				sPath = Application.persistentDataPath.Substring(0, Application.persistentDataPath.IndexOf("/Android")) + "/PastelGirl/Pictures";
				DirectoryInfo di = new DirectoryInfo(sPath);
				if(di.Exists == false) {
					di.Create();
				}
			} else {
				sPath = Application.persistentDataPath;
			}
		}

		// JPG 로 인코딩 하여 저장한다.
		StartCoroutine("TakePicture", sPath);
	}
	// --- Picture 실제 기능 실행 ---
	private IEnumerator TakePicture(string sPath) {
		// The flash shows white for 0.05 s and is hidden before the frame is read, so it does not
		// appear in the saved image.
		GO_Flash.GetComponent<Image>().color = Color.white;
		yield return new WaitForSeconds(0.05f);
		GO_Flash.SetActive(false);

		// 아이폰 캡쳐는 화면 출력이 끝난 후에 해주어야 한다.
		yield return new WaitForEndOfFrame();

		// The timestamp has second precision, so two pictures taken within the same second share a
		// name, and File.WriteAllBytes overwrites the first.
		string sFileName = DateTime.Now.ToString("yyyyMMddHHmmss");	// 윈도우 파일명 특수문자 제외

		// Texture2D 는 UI 와 카메라와는 별개의 텍스쳐로써 접근 할 수 있다.
		// src : 가로, 세로 width/height	// mipMaps : true - 거리에 따른 해상도 변경, false - 해상도 똑같음
		Texture2D T2_Capture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
		// Reads the current frame buffer, which holds the finished frame only after the
		// WaitForEndOfFrame above. The texture is screen-sized RGB24, so the JPG has no alpha.
		T2_Capture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, true);
		T2_Capture.Apply();
		byte[] bCaptureScreenShot = T2_Capture.EncodeToJPG();
		// The texture is destroyed right after encoding because only the JPG bytes are needed.
		DestroyImmediate(T2_Capture);
		File.WriteAllBytes(sPath + "/" + sFileName + ".jpg", bCaptureScreenShot);
		yield return new WaitForSeconds(1.0f);

		// On Android a media-scanner broadcast is sent for the new file so other apps can list it.
		// Any exception from the Java bridge is swallowed and the picture flow still finishes.
		if(Application.platform == RuntimePlatform.Android) {
			// 스캐닝 실행
			try {
				// 1. 유니티 플레이어에 접근한다.
				AndroidJavaClass unityCls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				// 2. 현재 액티비티에 접근한다.
				AndroidJavaObject currentActivity = unityCls.GetStatic<AndroidJavaObject>("currentActivity");
				// 3. Uri 클래스 속성을 따온다.
				AndroidJavaClass uriCls = new AndroidJavaClass("android.net.Uri");
				// 4. 인텐트 생성
				AndroidJavaObject jo = new AndroidJavaObject("android.content.Intent"
					, "android.intent.action.MEDIA_SCANNER_SCAN_FILE"
					, uriCls.CallStatic<AndroidJavaObject>("parse", "file://" + sPath + "/" + sFileName + ".jpg"));
				currentActivity.Call("sendBroadcast", jo);
			} catch (Exception e) {
			}
		}
		// Runs on every platform after the one-second wait, restoring the buttons and reporting
		// completion through the info window.
		FinishPicture();
	}
	// --- Picture 끝 ---
	private void FinishPicture() {
		bPicture = false;
		GO_ButtonPicture.SetActive(true);
		GO_ButtonMovie.SetActive(true);
		GO_WindowInfo.GetComponent<InfoController>().CompletePicture();
	}

	// --- Gif Click Event ---
	public void OnClickMovie() {
		// Same routing as OnClickPicture, with permission code 1 for the GIF path.
		if(Application.isEditor == false) {
			if(S_Singleton.GetMarket() == 2) {
				ProcessMovie();
				return;
			}
			PC_Android.CheckPermission(1);
		} else {
			ProcessMovie();
		}
	}

	// --- Process Movie ---
	public void ProcessMovie() {
		// Enables the Recorder component and shows the recording overlay. Both stay up until
		// OnSavedGIFEvent reports Done or DOSave throws.
		SC_Sounds.PlayClick();
		bMovie = true;
		R_Movie.enabled = true;
		GO_ButtonPicture.SetActive(false);
		GO_ButtonMovie.SetActive(false);
		GO_RecordingBackground.SetActive(true);
		GO_Recording.SetActive(true);
		if(S_Singleton.GetLanguage() == (int)LANGUAGE.KO) {
			Txt_Recording.text = "동영상 Gif 파일 만드는 중...\n\n1 분 정도 기다려 주세요.";
		} else if(S_Singleton.GetLanguage() == (int)LANGUAGE.JP) {
			Txt_Recording.text = "Gifファイル作成中...\n\n１分程お待ちください。";
		} else {
			Txt_Recording.text = "Making a movie Gif file...\n\nPlease wait a minute.";
		}
		StartCoroutine("TakeMovie");
	}
	// --- Movie 기능 실행 ---
	private IEnumerator TakeMovie() {
		// Clears previous frames, records for 5 s, then saves. Completion arrives asynchronously
		// through OnSavedGIFEvent. Only an exception thrown synchronously by DOSave is handled
		// here, by undoing the UI changes from ProcessMovie and showing MovieFail.
		Record.DOReset();
		Record.DORec();
		yield return new WaitForSeconds(5.0f);
		try {
			// 저장 실행 시 내부에서 녹화 종료 + 실행 종료
			Record.DOSave();
		} catch(Exception e) {
			bMovie = false;
			R_Movie.enabled = false;
			GO_ButtonPicture.SetActive(true);
			GO_ButtonMovie.SetActive(true);
			GO_RecordingBackground.SetActive(false);
			GO_Recording.SetActive(false);
			GO_WindowInfo.GetComponent<InfoController>().MovieFail();
		}
    }
	// --- Movie 끝 ---
	private void OnSavedGIFEvent(SaveState saveState) {
		// Only SaveState.Done restores the UI. Any other state leaves bMovie set and the overlay
		// visible.
		if(saveState == SaveState.Done) {
			bMovie = false;
			R_Movie.enabled = false;
			GO_ButtonPicture.SetActive(true);
			GO_ButtonMovie.SetActive(true);
			GO_RecordingBackground.SetActive(false);
			GO_Recording.SetActive(false);
			GO_WindowInfo.GetComponent<InfoController>().CompleteMovie();
			if(Application.platform == RuntimePlatform.Android) {
				// 스캐닝 실행
				string sPath = Application.persistentDataPath.Substring(0, Application.persistentDataPath.IndexOf("/Android")) + "/PastelGirl/Movies";
				try {
					// 1. 유니티 플레이어에 접근한다.
					AndroidJavaClass unityCls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					// 2. 현재 액티비티에 접근한다.
					AndroidJavaObject currentActivity = unityCls.GetStatic<AndroidJavaObject>("currentActivity");
					// 3. Uri 클래스 속성을 따온다.
					AndroidJavaClass uriCls = new AndroidJavaClass("android.net.Uri");
					// 4. 인텐트 생성 (따온 Uri 속성 뒤에 저장 경로값으로 String 문자열을 더한다.)
					AndroidJavaObject jo = new AndroidJavaObject("android.content.Intent"
						, "android.intent.action.MEDIA_SCANNER_SCAN_FILE"
						, uriCls.CallStatic<AndroidJavaObject>("parse", "file://" + sPath + "/" + sMovieFileName + ".gif"));
					currentActivity.Call("sendBroadcast", jo);
				} catch (Exception e) {
				}
			}
		}
	}
	// --- Movie 파일명 ---
	public void SetMovieFileName(string sFileName) {
		// Stored without validation; an empty name makes the scan path end in "/.gif".
		sMovieFileName = sFileName;
	}

	// --- Share Click Event ---
	public void OnClickShare() {
		// Unlike picture and movie there is no editor check, so CheckPermission(2) is used in the
		// editor too for markets other than 2.
		if(S_Singleton.GetMarket() == 2) {
			ProcessShare();
			return;
		}
		PC_Android.CheckPermission(2);
	}

	// --- Process Share ---
	public void ProcessShare() {
		// bShare must be set before OnClickFullScreen, which reads it to skip the capture buttons
		// and to request a screenshot.
		bShare = true;
		OnClickFullScreen();
	}

	// --- Share Screenshot Delegate ---
	private void OnScreenshotTakenDelegate(Texture2D tex) {
		// The share text is the hashtag, a newline and a link, chosen by language. Market 0
		// replaces the link. Markets above 2 drop both the link and the newline, leaving only the
		// hashtag.
		string sShare = string.Empty;
		string sEnter = "\n";
		string sID = string.Empty;
		int iMarket = S_Singleton.GetMarket();
		if(S_Singleton.GetLanguage() == (int)LANGUAGE.KO) {
			sShare = "#파스텔걸";
			// 한국
			sID = "https://goo.gl/exampleKR";
		} else if(S_Singleton.GetLanguage() == (int)LANGUAGE.JP) {
			sShare = "#パステルガール";
			// 일본
			sID = "https://goo.gl/exampleJP";
		} else {
			sShare = "#PastelGirl";
			// 세계
			sID = "https://goo.gl/exampleEN";
		}
		if(iMarket == 0) {
			sID = "https://goo.gl/exampleMK";
		} else if(iMarket > 2) {
			sID = string.Empty;
			sEnter = string.Empty;
		}
		// bShare is cleared and the handler removed before sharing, so the next full screen
		// behaves as a normal one.
		bShare = false;
		VSSHARE.OnScreenshotTaken -= OnScreenshotTakenDelegate;
		VSSHARE.DOShareScreenshot(sShare + sEnter + sID, ShareType.Native);
	}

	// --- Init Button Click Event ---
	public void OnClickInit() {
		// Only opens the confirmation; the reset itself happens in Init, which must be called
		// after the user confirms.
		GO_SubMenu.SetActive(false);
		bMenu = false;
		// 초기화 알림창 실행 : (int)InfoType [0 - Init / 1 - Exit ]
		GO_WindowInfo.GetComponent<InfoController>().Warning((int)InfoType.Init);
	}
	// --- Init 확인 후 초기화 버튼 ---
	public void Init() {
		// 리스트 제외 13가지 카테고리 초기화
		GO_FaceAdorment.SetActive(false);
		// The single-slot layers are hidden here. Face and front hair are not, because both are
		// reassigned their first entry below.
		GO_HairBack.SetActive(false);
		GO_Shirt.SetActive(false);
		GO_Pants.SetActive(false);
		GO_Onepiece.SetActive(false);
		GO_Pose.SetActive(false);
		GO_Socks.SetActive(false);
		GO_Shoes.SetActive(false);
		GO_AccGlass.SetActive(false);
		GO_AccHairband.SetActive(false);
		GO_AccNecklace.SetActive(false);
		GO_AccEarring.SetActive(false);
		GO_AccBag.SetActive(false);

		// 리스트 * 3 초기화
		if(L_Etc.Count > 0) {
			// Runs only when the list has entries, so it relies on each list tracking every tagged
			// object of its kind.
			GameObject[] GO_Etc = GameObject.FindGameObjectsWithTag("Etc");
			for(int i = 0; i < GO_Etc.Length; i++) {
				Destroy(GO_Etc[i]);
			}
			L_Etc.Clear();
		}
		if(L_SpeechBubble.Count > 0) {
			GameObject[] GO_SpeechBubble = GameObject.FindGameObjectsWithTag("SpeechBubble");
			for(int i = 0; i < GO_SpeechBubble.Length; i++) {
				Destroy(GO_SpeechBubble[i]);
			}
			L_SpeechBubble.Clear();
		}
		if(L_Font.Count > 0) {
			GameObject[] GO_Font = GameObject.FindGameObjectsWithTag("Font");
			for(int i = 0; i < GO_Font.Length; i++) {
				Destroy(GO_Font[i]);
			}
			L_Font.Clear();
		}

		// 기본 옷을 실행하기 전에, 마지막 카테고리가 닫히도록(왼쪽 하단 색 처리) 처리
		GO_Clothes[iCurrentCategory].SetActive(false);
		Img_Category[iCurrentCategory].sprite = Spr_ImagesUI[iCurrentCategory * 2];
		// AppliedClothes takes its data row and image folder from iCurrentCategory, so the
		// category is switched to front hair before applying entry 0 and to skin afterwards.
		iCurrentCategory = (int)PastelsIndex.HairFrontC;		// 앞머리 C

		// 기본 옷 (앞머리 0번째)
		GO_HairFront.GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/C/" + PD_Data[iCurrentCategory].Llist[0].sCode);
		AppliedClothes(GO_HairFront, 0);
		Img_Category[0].sprite = Spr_ImagesUI[1];	// 피부 카테고리 선택됨으로 표시
		// Skin becomes the current category, matching the selected tab sprite set just above and
		// the panel opened below.
		iCurrentCategory = (int)PastelsIndex.SkinA;						// 피부 A

		// 기본 옷 (피부 0번째)
		GO_Face.GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/A/" + PD_Data[iCurrentCategory].Llist[0].sCode);
		AppliedClothes(GO_Face, 0);

		// 초기화 버튼 경우에만 다시 열어줌
		GO_Clothes[iCurrentCategory].SetActive(true);
		SR_Clothes.content = GO_Clothes[iCurrentCategory].GetComponent<RectTransform>();

		// 배경 초기화
		AppliedBackground(0);
	}

	// --- Save & Load Button Click Event ---
	public void OnClickSaveLoad() {
		// If the clothes menu is closed (state 0), it slides open first and hides the controls in
		// SaveLoadOkay after the slide. Otherwise the controls are hidden and the save and load
		// screen starts immediately.
		GO_SubMenu.SetActive(false);
		bMenu = false;
		SC_Sounds.PlayClick();
		// Raised at once so Update ignores Escape during the opening slide as well.
		bSaveLoad = true;
		if(iMenuClothes == 0) {
			iMenuClothes = 3;
			GO_GameObjects.transform.DOLocalMoveY(155f, 0.3f).SetEase(Ease.InOutBack);
			GO_ButtonToggle.transform.DOLocalMoveY(-185f, 0.3f).SetEase(Ease.InOutBack);
			GO_ButtonDelete.transform.DOLocalMoveY(-185f, 0.3f).SetEase(Ease.InOutBack);
			GO_TrashArea.transform.DOLocalMoveY(-290f, 0.3f).SetEase(Ease.InOutBack);
			GO_MenuCategory.transform.DOLocalMoveY(-290f, 0.3f).SetEase(Ease.InOutBack);
			GO_MenuClothes.SetActive(true);
			GO_MenuClothes.transform.DOLocalMoveY(-495f, 0.3f).SetEase(Ease.InOutBack).OnComplete(CallbackSaveLoad);
		} else {
			GO_ButtonDelete.SetActive(false);
			GO_ButtonMenu.SetActive(false);
			GO_ButtonToggle.SetActive(false);
			GO_ButtonInapp.SetActive(false);
			GO_MenuCategory.SetActive(false);
			GO_MenuClothes.SetActive(false);
			SL_Controller.InitSaveLoad();
		}
	}
	// --- 저장 & 불러오기 가능 할 때 까지 ---
	private void CallbackSaveLoad() {
		StartCoroutine("SaveLoadOkay");
	}
	// --- 저장 & 불러오기 시작 ---
	private IEnumerator SaveLoadOkay() {
		// Uses the same 0.2 s settle as MenuMoveEnd and then forces state 1 and the open toggle
		// sprite, since this path bypasses MenuMoveEnd.
		yield return new WaitForSeconds(0.2f);
		iMenuClothes = 1;
		GO_ButtonToggle.GetComponent<Image>().sprite = Spr_ImagesUI[44];
		GO_ButtonDelete.SetActive(false);
		GO_ButtonMenu.SetActive(false);
		GO_ButtonToggle.SetActive(false);
		GO_ButtonInapp.SetActive(false);
		GO_MenuCategory.SetActive(false);
		GO_MenuClothes.SetActive(false);
		SL_Controller.InitSaveLoad();
	}

	// --- Exit Save & Load Choice and Exit Button Click Event ---
	public void SaveLoadExit() {
		// Restores the controls hidden by OnClickSaveLoad. The in-app button returns only for
		// markets below 3, matching Start.
		bSaveLoad = false;
		GO_ButtonDelete.SetActive(true);
		GO_ButtonMenu.SetActive(true);
		GO_ButtonToggle.SetActive(true);
		if(S_Singleton.GetMarket() < 3) {
			GO_ButtonInapp.SetActive(true);
		}
		GO_MenuCategory.SetActive(true);
		GO_MenuClothes.SetActive(true);
	}

	// --- Get Save & Load Choice ---
	public bool GetSaveLoad() {
		return bSaveLoad;
	}

	// --- 아이템 최고 갯수 (300) ---
	public int GetMaxItemCount() {
		return iMaxItemCount;
	}
	// --- 기타 리스트 ---
	public List<GameObject> GetListEtc() {
		// These return the live lists, not copies, so additions or removals by callers change the
		// counts used for the 300-item limit and the renumbering.
		return L_Etc;
	}
	// --- 말풍선 리스트 ---
	public List<GameObject> GetListSpeechBubble() {
		return L_SpeechBubble;
	}
	// --- 글자 리스트 ---
	public List<GameObject> GetListFont() {
		return L_Font;
	}

	// --- Settings Button Click Event ---
	public void OnClickSetting() {
		// Pauses time-scaled updates while settings are open. Market 0 uses the first settings
		// window; every other market uses the second.
		Time.timeScale = 0;
		SC_Sounds.PlayClick();
		GO_SubMenu.SetActive(false);
		bMenu = false;
		S_Singleton.SetShowSettingPopup(true);
		if(S_Singleton.GetMarket() == 0) {
			GO_WindowSetting.SetActive(true);
		} else {
			GO_WindowSetting2.SetActive(true);
		}
	}

	// --- Tutorial Button Click Event ---
	public void OnClickTutorial() {
		// Pauses like the settings window and raises the tutorial popup flag, so Update stops
		// routing Escape to the sub menu.
		Time.timeScale = 0;
		SC_Sounds.PlayClick();
		GO_SubMenu.SetActive(false);
		bMenu = false;
		S_Singleton.SetShowTutorialPopup(true);
		GO_WindowTutorial.SetActive(true);
	}

	// --- More Games Button Click Event ---
	public void OnClickOtherGames() {
		SC_Sounds.PlayClick();
		// Each known market value opens its own store page; any other value leaves the click with
		// only a sound.
		if(S_Singleton.GetMarket() == 0) {
			Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
		}
		else if(S_Singleton.GetMarket() == Singleton.GAME_MARKET.GAME_MARKET_ONESTORE) {
			Application.OpenURL("onestore://common/search/examplestudio");
		}
		else if(S_Singleton.GetMarket() == 2) {
			Application.OpenURL("itms-apps://itunes.apple.com/developer/example-developer/id0000000000");
		}
	}

	// --- Exit Button Click Event ---
	public void OnClickExit() {
		GO_SubMenu.SetActive(false);
		bMenu = false;
		// 종료 알림창 실행 : (int)InfoType [0 - Init / 1 - Exit ]
		GO_WindowInfo.GetComponent<InfoController>().Warning((int)InfoType.Exit);
	}
	// --- Exit 확인 후 종료 버튼 ---
	public void Exit() {
		// Music stops before the scene change; loading the new scene destroys this object, which
		// runs OnDestroy.
		S_Singleton.StopMusic();
		SceneManager.LoadScene("02.Main");
	}

	// --- Category Button Click Event ---
	public void OnClickCategory(int iClickedCategory) {
		// Closes the previous tab with sprite i*2 and opens the new one with i*2+1. For example,
		// going from category 0 to 3 sets sprites 0 and 7. The clicked index is not range-checked.
		SC_Sounds.PlayClick();
		GO_SubMenu.SetActive(false);
		bMenu = false;
		// 이전 카테고리를 닫히게 만듬
		Img_Category[iCurrentCategory].sprite = Spr_ImagesUI[iCurrentCategory * 2];
		GO_Clothes[iCurrentCategory].SetActive(false);
		// 카테고리 변경
		iCurrentCategory = iClickedCategory;
		// 현재 카테고리를 열림으로 변경
		Img_Category[iCurrentCategory].sprite = Spr_ImagesUI[iCurrentCategory * 2 + 1];
		// Reassigning SR_Clothes.content to the new panel is what moves the scroll view to that
		// list.
		GO_Clothes[iCurrentCategory].SetActive(true);
		// 스크롤 바를 첫 리스트 시작 부분으로 초기화함
		SR_Clothes.content = GO_Clothes[iCurrentCategory].GetComponent<RectTransform>();
	}

	// --- Item List Button Click Event (카테고리 별 다중 아이템 제외) ---
	public void OnClickItem(int iClickedIndex) {
		// Only single-slot categories have a case. Clicks while Etc, speech bubble, font or
		// background is current only play the sound and close the menu.
		SC_Sounds.PlayClick();
		GO_SubMenu.SetActive(false);
		bMenu = false;
		switch(iCurrentCategory) {
			case (int)PastelsIndex.SkinA:
				AppliedClothes(GO_Face, iClickedIndex);
				break;
			case (int)PastelsIndex.AdornmentB:
				AppliedClothes(GO_FaceAdorment, iClickedIndex);
				break;
			case (int)PastelsIndex.HairFrontC:
				AppliedClothes(GO_HairFront, iClickedIndex);
				break;
			case (int)PastelsIndex.HairBackD:
				AppliedClothes(GO_HairBack, iClickedIndex);
				break;
			case (int)PastelsIndex.DressE:
				AppliedClothes(GO_Onepiece, iClickedIndex);
				break;
			case (int)PastelsIndex.ShirtF:
				AppliedClothes(GO_Shirt, iClickedIndex);
				break;
			case (int)PastelsIndex.PantsG:
				AppliedClothes(GO_Pants, iClickedIndex);
				break;
			case (int)PastelsIndex.SkirtH:
				AppliedClothes(GO_Pants, iClickedIndex);
				break;
			case (int)PastelsIndex.PoseI:
				AppliedClothes(GO_Pose, iClickedIndex);
				break;
			case (int)PastelsIndex.SocksJ:
				AppliedClothes(GO_Socks, iClickedIndex);
				break;
			case (int)PastelsIndex.ShoesK:
				AppliedClothes(GO_Shoes, iClickedIndex);
				break;
			case (int)PastelsIndex.AccGlassL:
				AppliedClothes(GO_AccGlass, iClickedIndex);
				break;
			case (int)PastelsIndex.AccHairbandM:
				AppliedClothes(GO_AccHairband, iClickedIndex);
				break;
			case (int)PastelsIndex.AccNecklaceN:
				AppliedClothes(GO_AccNecklace, iClickedIndex);
				break;
			case (int)PastelsIndex.AccEarringO:
				AppliedClothes(GO_AccEarring, iClickedIndex);
				break;
			case (int)PastelsIndex.AccBagP:
				AppliedClothes(GO_AccBag, iClickedIndex);
				break;
		}
	}

	// --- Multi Items List Button Click Event (16 기타, 17 말풍선, 18 글자) ---
	public void OnClickMultiItems(int iClickedIndex) {
		// The limit check runs before the click sound. At 300 items, Count > 299 is true, so the
		// 301st is refused and the info window shows the limit.
		GO_SubMenu.SetActive(false);
		bMenu = false;
		// 300개 제한 초과 시 알림창 오픈 및 튕기기
		if((iCurrentCategory == (int)PastelsIndex.EtcQ && L_Etc.Count > (iMaxItemCount - 1)) ||
		   (iCurrentCategory == (int)PastelsIndex.SpeechBubbleR && L_SpeechBubble.Count > (iMaxItemCount - 1)) ||
		   (iCurrentCategory == (int)PastelsIndex.FontS && L_Font.Count > (iMaxItemCount - 1))){
			GO_WindowInfo.GetComponent<InfoController>().LimitItemMaxcount(iMaxItemCount);
			return;
		}
		SC_Sounds.PlayClick();

		// 추가할 아이템 인스턴스
		string sCategory = string.Empty;
		if(iCurrentCategory == (int)PastelsIndex.EtcQ) {
			sCategory = "Prefab/Image_ETC";
		} else if(iCurrentCategory == (int)PastelsIndex.SpeechBubbleR) {
			sCategory = "Prefab/Image_SpeechBubble";
		} else if(iCurrentCategory == (int)PastelsIndex.FontS) {
			sCategory = "Prefab/Image_Font";
		}
		// Spawns a prefab for the current multi-item category; sCategory stays empty if the
		// current category is none of the three.
		GameObject GO_Items = (GameObject) Instantiate(Resources.Load(sCategory), new Vector3(0, 0, 0), Quaternion.identity);

		// 아이템 복제 후 각 레이어에 붙여넣음
		if(iCurrentCategory == (int)PastelsIndex.EtcQ) {
			// SetParent with false keeps the prefab's local values, so the item starts at its
			// local origin under its layer object.
			GO_Items.transform.SetParent(GO_Etc.transform, false);
			L_Etc.Add(GO_Items);
		} else if(iCurrentCategory == (int)PastelsIndex.SpeechBubbleR) {
			GO_Items.transform.SetParent(GO_SpeechBubble.transform, false);
			L_SpeechBubble.Add(GO_Items);
		} else if(iCurrentCategory == (int)PastelsIndex.FontS) {
			GO_Items.transform.SetParent(GO_Font.transform, false);
			L_Font.Add(GO_Items);
		}

		// 아이템 복제 후 아이템 리스트 번호 일치 이름 진행
		ChangeItemsName();
		// Order matters here. ChangeItemsName leaves V_ClothesPosition holding the new last item's
		// z. AppliedClothes then overwrites only x and y for multi items, so the new item keeps
		// that z. For example, a third Etc item (index 2) ends with z = 300 + 2 = 302.
		AppliedClothes(GO_Items, iClickedIndex);
	}
	// --- 아이템 리스트 번호 일치 진행 ---
	private void ChangeItemsName() {
		// Renames each object after its list index and resets its z from the same index. The names
		// let DragEnd find an object's entry after others are removed.
		if(iCurrentCategory == (int)PastelsIndex.EtcQ) {
			for(int i = 0; i < L_Etc.Count; i++) {
				L_Etc[i].gameObject.name = "Image_Etc" + i.ToString();
                V_ClothesPosition = L_Etc[i].transform.localPosition;
                V_ClothesPosition.z = iMaxItemCount + i;
                L_Etc[i].transform.localPosition = V_ClothesPosition;
            }
        } else if(iCurrentCategory == (int)PastelsIndex.SpeechBubbleR) {
			for(int i = 0; i < L_SpeechBubble.Count; i++) {
				L_SpeechBubble[i].gameObject.name = "Image_SpeechBubble" + i.ToString();
                V_ClothesPosition = L_SpeechBubble[i].transform.localPosition;
                V_ClothesPosition.z = i;
                L_SpeechBubble[i].transform.localPosition = V_ClothesPosition;
            }
        } else if(iCurrentCategory == (int)PastelsIndex.FontS) {
			for(int i = 0; i < L_Font.Count; i++) {
				L_Font[i].gameObject.name = "Image_Font" + i.ToString();
                V_ClothesPosition = L_Font[i].transform.localPosition;
                V_ClothesPosition.z = iMaxItemCount * 2 + i;
                L_Font[i].transform.localPosition = V_ClothesPosition ;
            }
        }
	}

	// --- Colors List Button Click Event ---
	public void OnClickBackground(int iClickedIndex) {
		// Background entries share the same code path as the reset in Init, which calls
		// AppliedBackground(0) directly.
		SC_Sounds.PlayClick();
		GO_SubMenu.SetActive(false);
		bMenu = false;
		AppliedBackground(iClickedIndex);
	}

	// --- 배경 색 적용 함수 ---
	public void AppliedBackground(int iClickedIndex) {
		// Backgrounds come from the last category. A code starting with "#" is parsed as an HTML
		// colour and drawn as a Filled image with no sprite. Any other code loads a sprite from
		// Images/T/ and tiles it with a white tint. An empty code makes Substring throw.
		string sBackground = PD_Data[iCategoryCount - 1].Llist[iClickedIndex].sCode;
		string sFile = "Images/T/";
		// HTML 색 코드 인식
		if(sBackground.Substring(0, 1) == "#") {
			GO_Background.GetComponent<Image>().sprite = null;
			ColorUtility.TryParseHtmlString(sBackground, out C_Background);
			GO_Background.GetComponent<Image>().color = C_Background;
			GO_Background.GetComponent<Image>().type = Image.Type.Filled;
		} else {
			GO_Background.GetComponent<Image>().color = Color.white;	// 색깔 원상복귀
			GO_Background.GetComponent<Image>().sprite = Resources.Load<Sprite>(sFile + sBackground);
			GO_Background.GetComponent<Image>().type = Image.Type.Tiled;
		}
		iBackgroundIndex = iClickedIndex;	// 최종으로 저장된 배경색을 인덱스 번호로 기억함
	}

	// --- 현재 적용된 배경 색상 인덱스 번호 ---
	public int GetBackgroundIndex() {
		return iBackgroundIndex;
	}

	// --- 광고 숨기기 ---
	public void NoAds() {
		// Each call hides the banner and moves six buttons up by 100 local units, so a second call
		// would move them another 100.
		S_Singleton.HideBannerAD();
		int iOffsetY = 100;
		Vector3 V_ButtonPosition = GO_ButtonInapp.transform.localPosition;
		V_ButtonPosition.y += iOffsetY;
		GO_ButtonInapp.transform.localPosition = V_ButtonPosition;
		V_ButtonPosition = GO_ButtonMenu.transform.localPosition;
		V_ButtonPosition.y += iOffsetY;
		GO_ButtonMenu.transform.localPosition = V_ButtonPosition;
		V_ButtonPosition = GO_ButtonSave.transform.localPosition;
		V_ButtonPosition.y += iOffsetY;
		GO_ButtonSave.transform.localPosition = V_ButtonPosition;
		V_ButtonPosition = GO_ButtonLoad.transform.localPosition;
		V_ButtonPosition.y += iOffsetY;
		GO_ButtonLoad.transform.localPosition = V_ButtonPosition;
		V_ButtonPosition = GO_ButtonDeleteData.transform.localPosition;
		V_ButtonPosition.y += iOffsetY;
		GO_ButtonDeleteData.transform.localPosition = V_ButtonPosition;
		V_ButtonPosition = GO_ButtonExit.transform.localPosition;
		V_ButtonPosition.y += iOffsetY;
		GO_ButtonExit.transform.localPosition = V_ButtonPosition;
	}

	// --- 각 옷 불러와서 만든 후 인스턴스 실행 함수 ---
	private void AppliedClothes(GameObject GO_Clothes, int iClickedIndex) {		// 인스턴스 obj = 옷 GameObject, 복사해온 이미지 번호 / 다중 의상 중 몇번째 리스트인지
		// The item code drives the rest of this method. Its fifth character selects a static image
		// ("0") or an animator; its sixth decides, for adornment, shirt and necklace, which
		// sibling slot the layer takes. Those categories need codes at least six characters long.
		string sClothes = PD_Data[iCurrentCategory].Llist[iClickedIndex].sCode;
		string sFile = string.Empty;

		// 원피스는 셔츠, 바지, 포즈를 끄고 셔츠, 바지, 스커트, 포즈는 원피스를 끈다.
		if(iCurrentCategory == (int)PastelsIndex.DressE) {
			GO_Shirt.SetActive(false);
			GO_Pants.SetActive(false);
			GO_Pose.SetActive(false);
		} else if(iCurrentCategory == (int)PastelsIndex.ShirtF || iCurrentCategory == (int)PastelsIndex.PantsG || iCurrentCategory == (int)PastelsIndex.SkirtH || iCurrentCategory == (int)PastelsIndex.PoseI) {
			GO_Onepiece.SetActive(false);
		}

		// 의상 이미지 크기 조정 - 받아온 값 width와 height은 IMG 이미지 크기를 따라간다.
		V_ClothesSize.x = PD_Data[iCurrentCategory].Llist[iClickedIndex].iWidth;
		// Width and height come straight from the data row, so the image's RectTransform matches
		// the item's size.
		V_ClothesSize.y = PD_Data[iCurrentCategory].Llist[iClickedIndex].iHeight;
		GO_Clothes.GetComponent<RectTransform>().sizeDelta = V_ClothesSize;

		// 개별옷 제외 레이어 BoxCollider2D 콜라이더 조정
		if(iCurrentCategory != (int)PastelsIndex.SkinA && iCurrentCategory != (int)PastelsIndex.AdornmentB && iCurrentCategory != (int)PastelsIndex.HairFrontC && iCurrentCategory != (int)PastelsIndex.HairBackD && iCurrentCategory != (int)PastelsIndex.AccNecklaceN && iCurrentCategory != (int)PastelsIndex.AccEarringO) {
			// 박스 콜라이더 크기 조정
			V_ClothesColliderSize.x = PD_Data[iCurrentCategory].Llist[iClickedIndex].iWidthCollider;
			// Runs for every category except skin, adornment, both hair layers, necklace and
			// earring. Objects in any other category must carry a BoxCollider2D, or GetComponent
			// returns null and the assignment throws.
			V_ClothesColliderSize.y = PD_Data[iCurrentCategory].Llist[iClickedIndex].iHeightCollider;
			GO_Clothes.GetComponent<BoxCollider2D>().size = V_ClothesColliderSize;

			// 박스 콜라이더 옵셋 조정
			V_ClothesColliderOffset.x = PD_Data[iCurrentCategory].Llist[iClickedIndex].iOffsetX;
			V_ClothesColliderOffset.y = PD_Data[iCurrentCategory].Llist[iClickedIndex].iOffsetY;
			GO_Clothes.GetComponent<BoxCollider2D>().offset = V_ClothesColliderOffset;
		}

		// 이미지 위치 조정
		V_ClothesPosition.x = PD_Data[iCurrentCategory].Llist[iClickedIndex].iXPosition;
		// x and y come from the data row. z is set below per category to order items that share a
		// layer object.
		V_ClothesPosition.y = PD_Data[iCurrentCategory].Llist[iClickedIndex].iYPosition;
		// Multi-item categories skip the z assignment, keeping the value ChangeItemsName left in
		// V_ClothesPosition. Every category without a case gets 0.
		switch(iCurrentCategory) {	// z축은 같은 레이어 안에서 순서 조절 할때 사용됨
			case (int)PastelsIndex.SocksJ:
				V_ClothesPosition.z = 1f;
				break;
			case (int)PastelsIndex.ShoesK:
				V_ClothesPosition.z = 2f;
				break;
			case (int)PastelsIndex.ShirtF:
				V_ClothesPosition.z = 3f;
				break;
			case (int)PastelsIndex.PantsG:
			case (int)PastelsIndex.SkirtH:
				V_ClothesPosition.z = 4f;
				break;
			case (int)PastelsIndex.DressE:
				V_ClothesPosition.z = 5f;
				break;
			case (int)PastelsIndex.PoseI:
				V_ClothesPosition.z = 6f;
				break;
			case (int)PastelsIndex.AccHairbandM:
				V_ClothesPosition.z = 7f;
				break;
			case (int)PastelsIndex.AccBagP:
				V_ClothesPosition.z = 8f;
				break;
			case (int)PastelsIndex.AccGlassL:
				V_ClothesPosition.z = 9f;
				break;
			case (int)PastelsIndex.EtcQ:
			case (int)PastelsIndex.SpeechBubbleR:
			case (int)PastelsIndex.FontS:
				break;
			default:
				V_ClothesPosition.z = 0f;
				break;
		}
		GO_Clothes.transform.localPosition = V_ClothesPosition;

		// Adds four new trigger entries that forward pointer and drag events to DD. Each multi
		// item is a fresh prefab instance when it arrives here.
		if(iCurrentCategory == (int)PastelsIndex.EtcQ || iCurrentCategory == (int)PastelsIndex.SpeechBubbleR || iCurrentCategory == (int)PastelsIndex.FontS) {
			EventTrigger et = GO_Clothes.GetComponent<EventTrigger>();
			EventTrigger.Entry entryDown = new EventTrigger.Entry();
			EventTrigger.Entry entryUp = new EventTrigger.Entry();
			EventTrigger.Entry entryDragBegin = new EventTrigger.Entry();
			EventTrigger.Entry entryDrag = new EventTrigger.Entry();
			entryDown.eventID = EventTriggerType.PointerDown;
			entryDown.callback.AddListener((eventData) => { DD.OnPointerDown(); });
			et.triggers.Add(entryDown);
			entryUp.eventID = EventTriggerType.PointerUp;
			entryUp.callback.AddListener((eventData) => { DD.OnPointerUp(); });
			et.triggers.Add(entryUp);
			entryDragBegin.eventID = EventTriggerType.BeginDrag;
			entryDragBegin.callback.AddListener((eventData) => { DD.OnDragBegin(); });
			et.triggers.Add(entryDragBegin);
			entryDrag.eventID = EventTriggerType.Drag;
			entryDrag.callback.AddListener((eventData) => { DD.OnDrag(); });
			et.triggers.Add(entryDrag);
		}

		// 코드에 따라 이미지 또는 애니메이션을 적용한다.
		int iSpriteIndex = 0;
		if(sClothes.Substring(4, 1) == "0") {	// 움직임 없음
			GO_Clothes.GetComponent<Animator>().runtimeAnimatorController = null;
			if(iCurrentCategory == (int)PastelsIndex.EtcQ) {
				// 일본어 기타 뱃지 생성 시 에러 잡기
				for(int i = 0; i < Spr_ImagesQ.Length; i++){
					// Finds the sprite with the same name as the code. If none matches,
					// iSpriteIndex stays 0 and the sheet's first sprite is shown.
					if(sClothes == Spr_ImagesQ[i].name){
						iSpriteIndex = i;
						break;
					}
				}
				GO_Clothes.GetComponent<Image>().sprite = Spr_ImagesQ[iSpriteIndex];
			} else if(iCurrentCategory == (int)PastelsIndex.FontS) {
				for(int i = 0; i < Spr_ImagesS.Length; i++){
					if(sClothes == Spr_ImagesS[i].name){
						iSpriteIndex = i;
						break;
					}
				}
				GO_Clothes.GetComponent<Image>().sprite = Spr_ImagesS[iSpriteIndex];
			} else {
				// The folder letter is 'A' plus the category, so category 5 loads from
				// "Images/F/".
				sFile = "Images/" + (char)('A' + iCurrentCategory) + "/";
				GO_Clothes.GetComponent<Image>().sprite = Resources.Load<Sprite>(sFile + sClothes);
			}
		} else {	// 움직임 있음
			// Animated items load an animator controller from the matching ImagesAni folder, for
			// example "ImagesAni/F/" for category 5. Their Image sprite is not set here.
			sFile = "ImagesAni/" + (char)('A' + iCurrentCategory) + "/";
			GO_Clothes.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(sFile + sClothes);
		}
		GO_Clothes.SetActive(true);

		// 의상 별로 레이어 위치 변경
		if(iCurrentCategory == (int)PastelsIndex.AdornmentB) {
			// 얼굴 뒤 부착 여부
			if(sClothes.Substring(5, 1) == "D") {
				// A "D" code places the adornment directly after the body; any other code puts it
				// just before the socks.
				GO_FaceAdorment.transform.SetSiblingIndex(GO_Body.transform.GetSiblingIndex() + 1);
			} else {
				// 양말 앞 부착
				GO_FaceAdorment.transform.SetSiblingIndex(GO_Socks.transform.GetSiblingIndex() - 1);
			}
		}
		if(iCurrentCategory == (int)PastelsIndex.ShirtF) {
			// 신발 위에 부착 여부
			if(sClothes.Substring(5, 1) == "D") {
				// A "D" code places the shirt after the shoes; any other code puts it just before
				// the one-piece.
				GO_Shirt.transform.SetSiblingIndex(GO_Shoes.transform.GetSiblingIndex() + 1);
			} else {
				// 원피스 아래 부착
				GO_Shirt.transform.SetSiblingIndex(GO_Onepiece.transform.GetSiblingIndex() - 1);
			}
		}
		if(iCurrentCategory == (int)PastelsIndex.AccNecklaceN) {
			// 원피스 앞 부착 여부
			if(sClothes.Substring(5, 1) == "D") {
				// A "D" code places the necklace after the one-piece; any other code puts it just
				// before the front hair.
				GO_AccNecklace.transform.SetSiblingIndex(GO_Onepiece.transform.GetSiblingIndex() + 1);
			} else {
				// 앞머리 앞 부착
				GO_AccNecklace.transform.SetSiblingIndex(GO_HairFront.transform.GetSiblingIndex() - 1);
			}
		}
	}

	// --- 저장된 의상 불러오기 실행 함수 ---
	public void LoadClothes(GameObject GO_Clothes, int iCategory, int iIndex, int iPositionX, int iPositionY) {
		// Mirrors AppliedClothes but takes the category, index and saved x and y as arguments, so
		// it ignores iCurrentCategory. It also skips the one-piece versus shirt, pants and pose
		// exclusion, so a loaded outfit shows exactly what was saved.
		string sClothes = PD_Data[iCategory].Llist[iIndex].sCode;
		string sFile = string.Empty;
		V_ClothesSize.x = PD_Data[iCategory].Llist[iIndex].iWidth;
		V_ClothesSize.y = PD_Data[iCategory].Llist[iIndex].iHeight;
		GO_Clothes.GetComponent<RectTransform>().sizeDelta = V_ClothesSize;
		// Uses the same six-category skip list as AppliedClothes, so the same BoxCollider2D
		// requirement holds for every other category.
		if(iCategory != (int)PastelsIndex.SkinA && iCategory != (int)PastelsIndex.AdornmentB && iCategory != (int)PastelsIndex.HairFrontC && iCategory != (int)PastelsIndex.HairBackD && iCategory != (int)PastelsIndex.AccNecklaceN && iCategory != (int)PastelsIndex.AccEarringO) {
			V_ClothesColliderSize.x = PD_Data[iCategory].Llist[iIndex].iWidthCollider;
			V_ClothesColliderSize.y = PD_Data[iCategory].Llist[iIndex].iHeightCollider;
			GO_Clothes.GetComponent<BoxCollider2D>().size = V_ClothesColliderSize;
			V_ClothesColliderOffset.x = PD_Data[iCategory].Llist[iIndex].iOffsetX;
			V_ClothesColliderOffset.y = PD_Data[iCategory].Llist[iIndex].iOffsetY;
			GO_Clothes.GetComponent<BoxCollider2D>().offset = V_ClothesColliderOffset;
		}
		// The saved position replaces the data row position. For multi items z is not set here, so
		// LoadChangeItemsName has to renumber them afterwards.
		V_ClothesPosition.x = iPositionX;
		V_ClothesPosition.y = iPositionY;
		switch(iCategory) {
			case (int)PastelsIndex.SocksJ:
				V_ClothesPosition.z = 1f;
				break;
			case (int)PastelsIndex.ShoesK:
				V_ClothesPosition.z = 2f;
				break;
			case (int)PastelsIndex.ShirtF:
				V_ClothesPosition.z = 3f;
				break;
			case (int)PastelsIndex.PantsG:
			case (int)PastelsIndex.SkirtH:
				V_ClothesPosition.z = 4f;
				break;
			case (int)PastelsIndex.DressE:
				V_ClothesPosition.z = 5f;
				break;
			case (int)PastelsIndex.PoseI:
				V_ClothesPosition.z = 6f;
				break;
			case (int)PastelsIndex.AccHairbandM:
				V_ClothesPosition.z = 7f;
				break;
			case (int)PastelsIndex.AccBagP:
				V_ClothesPosition.z = 8f;
				break;
			case (int)PastelsIndex.AccGlassL:
				V_ClothesPosition.z = 9f;
				break;
			case (int)PastelsIndex.EtcQ:
			case (int)PastelsIndex.SpeechBubbleR:
			case (int)PastelsIndex.FontS:
				break;
			default:
				V_ClothesPosition.z = 0f;
				break;
		}
		GO_Clothes.transform.localPosition = V_ClothesPosition;
		if(iCategory == (int)PastelsIndex.EtcQ || iCategory == (int)PastelsIndex.SpeechBubbleR || iCategory == (int)PastelsIndex.FontS) {
			EventTrigger et = GO_Clothes.GetComponent<EventTrigger>();
			EventTrigger.Entry entryDown = new EventTrigger.Entry();
			EventTrigger.Entry entryUp = new EventTrigger.Entry();
			EventTrigger.Entry entryDragBegin = new EventTrigger.Entry();
			EventTrigger.Entry entryDrag = new EventTrigger.Entry();
			entryDown.eventID = EventTriggerType.PointerDown;
			entryDown.callback.AddListener((eventData) => { DD.OnPointerDown(); });
			et.triggers.Add(entryDown);
			entryUp.eventID = EventTriggerType.PointerUp;
			entryUp.callback.AddListener((eventData) => { DD.OnPointerUp(); });
			et.triggers.Add(entryUp);
			entryDragBegin.eventID = EventTriggerType.BeginDrag;
			entryDragBegin.callback.AddListener((eventData) => { DD.OnDragBegin(); });
			et.triggers.Add(entryDragBegin);
			entryDrag.eventID = EventTriggerType.Drag;
			entryDrag.callback.AddListener((eventData) => { DD.OnDrag(); });
			et.triggers.Add(entryDrag);
		}
		int iSpriteIndex = 0;
		// Uses the same static-or-animated rule on the code's fifth character, with the same
		// fallback to sprite 0 when no name matches.
		if(sClothes.Substring(4, 1) == "0") {
			GO_Clothes.GetComponent<Animator>().runtimeAnimatorController = null;
			if(iCategory == (int)PastelsIndex.EtcQ) {
				// 일본어 기타 뱃지 생성 시 에러 잡기
				for(int i = 0; i < Spr_ImagesQ.Length; i++){
					if(sClothes == Spr_ImagesQ[i].name){
						iSpriteIndex = i;
						break;
					}
				}
				GO_Clothes.GetComponent<Image>().sprite = Spr_ImagesQ[iSpriteIndex];
			} else if(iCategory == (int)PastelsIndex.FontS) {
				for(int i = 0; i < Spr_ImagesS.Length; i++){
					if(sClothes == Spr_ImagesS[i].name){
						iSpriteIndex = i;
						break;
					}
				}
				GO_Clothes.GetComponent<Image>().sprite = Spr_ImagesS[iSpriteIndex];
			} else {
				sFile = "Images/" + (char)('A' + iCategory) + "/";
				GO_Clothes.GetComponent<Image>().sprite = Resources.Load<Sprite>(sFile + sClothes);
			}
		} else {
			sFile = "ImagesAni/" + (char)('A' + iCategory) + "/";
			GO_Clothes.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(sFile + sClothes);
		}
		GO_Clothes.SetActive(true);
		// Applies the same three "D" sibling rules as AppliedClothes, so a loaded item takes the
		// same slot as one chosen by hand.
		if(iCategory == (int)PastelsIndex.AdornmentB) {
			if(sClothes.Substring(5, 1) == "D") {
				GO_FaceAdorment.transform.SetSiblingIndex(GO_Body.transform.GetSiblingIndex() + 1);
			} else {
				GO_FaceAdorment.transform.SetSiblingIndex(GO_Socks.transform.GetSiblingIndex() - 1);
			}
		}
		if(iCategory == (int)PastelsIndex.ShirtF) {
			if(sClothes.Substring(5, 1) == "D") {
				GO_Shirt.transform.SetSiblingIndex(GO_Shoes.transform.GetSiblingIndex() + 1);
			} else {
				GO_Shirt.transform.SetSiblingIndex(GO_Onepiece.transform.GetSiblingIndex() - 1);
			}
		}
		if(iCategory == (int)PastelsIndex.AccNecklaceN) {
			if(sClothes.Substring(5, 1) == "D") {
				GO_AccNecklace.transform.SetSiblingIndex(GO_Onepiece.transform.GetSiblingIndex() + 1);
			} else {
				GO_AccNecklace.transform.SetSiblingIndex(GO_HairFront.transform.GetSiblingIndex() - 1);
			}
		}
	}

	// --- 다중 아이템 초기화 (싱글 아이템 초기화는 위에 Init) ---
	public void InitMultiItems() {
		// Clears all three lists and destroys every tagged Etc, speech bubble and font object in
		// one call, whichever category is current.
		GameObject[] GO_Etc = GameObject.FindGameObjectsWithTag("Etc");
		L_Etc.Clear();
		for(int i = 0; i < GO_Etc.Length; i++) {
			Destroy(GO_Etc[i]);
		}
		GameObject[] GO_SpeechBubble = GameObject.FindGameObjectsWithTag("SpeechBubble");
		L_SpeechBubble.Clear();
		for(int i = 0; i < GO_SpeechBubble.Length; i++) {
			Destroy(GO_SpeechBubble[i]);
		}
		GameObject[] GO_Font = GameObject.FindGameObjectsWithTag("Font");
		L_Font.Clear();
		for(int i = 0; i < GO_Font.Length; i++) {
			Destroy(GO_Font[i]);
		}
	}
	// --- 다중 아이템 실행 (16 기타, 17 말풍선, 18 글자) ---
	public void LoadMultiItems(int iCategory, int iIndex, int iPositionX, int iPositionY) {
		// Spawns, parents and records a multi item for the given category, then applies the saved
		// item through LoadClothes. Names and z values are left for LoadChangeItemsName.
		string sCategory = string.Empty;
		if(iCategory == (int)PastelsIndex.EtcQ) {
			sCategory = "Prefab/Image_ETC";
		} else if(iCategory == (int)PastelsIndex.SpeechBubbleR) {
			sCategory = "Prefab/Image_SpeechBubble";
		} else if(iCategory == (int)PastelsIndex.FontS) {
			sCategory = "Prefab/Image_Font";
		}
		GameObject GO_Items = (GameObject) Instantiate(Resources.Load(sCategory), new Vector3(0, 0, 0), Quaternion.identity);
		if(iCategory == (int)PastelsIndex.EtcQ) {
			GO_Items.transform.SetParent(GO_Etc.transform, false);
			L_Etc.Add(GO_Items);
		} else if(iCategory == (int)PastelsIndex.SpeechBubbleR) {
			GO_Items.transform.SetParent(GO_SpeechBubble.transform, false);
			L_SpeechBubble.Add(GO_Items);
		} else if(iCategory == (int)PastelsIndex.FontS) {
			GO_Items.transform.SetParent(GO_Font.transform, false);
			L_Font.Add(GO_Items);
		}
		LoadClothes(GO_Items, iCategory, iIndex, iPositionX, iPositionY);
	}
	// --- 아이템 리스트 번호 일치 진행 ---
	public void LoadChangeItemsName(int iCategory) {
		// Same renumbering as ChangeItemsName but for an explicit category. DragEnd and load code
		// use it because iCurrentCategory may not be the category being fixed.
		if(iCategory == (int)PastelsIndex.EtcQ) {
			for(int i = 0; i < L_Etc.Count; i++) {
				L_Etc[i].gameObject.name = "Image_Etc" + i.ToString();
                V_ClothesPosition = L_Etc[i].transform.localPosition;
                V_ClothesPosition.z = iMaxItemCount + i;
                L_Etc[i].transform.localPosition = V_ClothesPosition;
            }
        } else if(iCategory == (int)PastelsIndex.SpeechBubbleR) {
			for(int i = 0; i < L_SpeechBubble.Count; i++) {
				L_SpeechBubble[i].gameObject.name = "Image_SpeechBubble" + i.ToString();
                V_ClothesPosition = L_SpeechBubble[i].transform.localPosition;
                V_ClothesPosition.z = i;
                L_SpeechBubble[i].transform.localPosition = V_ClothesPosition;
            }
        } else if(iCategory == (int)PastelsIndex.FontS) {
			for(int i = 0; i < L_Font.Count; i++) {
				L_Font[i].gameObject.name = "Image_Font" + i.ToString();
                V_ClothesPosition = L_Font[i].transform.localPosition;
                V_ClothesPosition.z = iMaxItemCount * 2 + i;
                L_Font[i].transform.localPosition = V_ClothesPosition ;
            }
        }
	}

	/// <summary>
	/// Holds the dragged object's original sibling index from DragBegin to DragEnd; -1 means no
	/// drag is in progress.
	/// </summary>
	private int iItemLayout = -1;
	/// <summary>
	/// Moving the object to the last sibling draws it above everything else under the same parent.
	/// The category menu is swapped for the trash area while dragging.
	/// </summary>
	public void DragBegin(GameObject GO_Icon) {
		iItemLayout = GO_Icon.transform.GetSiblingIndex();
		GO_Icon.transform.SetAsLastSibling();
		GO_MenuCategory.SetActive(false);
		GO_TrashArea.SetActive(true);
	}
	public void DragEnd(GameObject GO_Icon) {
		// Returns the object to the sibling slot it had before the drag, so dragging does not
		// change layer order.
		GO_Icon.transform.SetSiblingIndex(iItemLayout);
		iItemLayout = -1;
		if(bDelete == true) {
			// Takes the first character of the sprite's ToString text as a character code. Codes
			// below 'Q' (81) are single-slot items, which are only hidden. 'Q', 'R' and 'S' are
			// multi items, which are removed and destroyed.
			int iCategory = GO_Icon.GetComponent<Image>().sprite.ToString().ToCharArray()[0];
			SC_Sounds.PlayDelete();
			if(iCategory < (int)'Q') {
				// ETC / SpeechBubble / Font 를 제외한 나머지 카테고리 아이템은 삭제하지 않고 꺼두기만 한다.
				GO_Icon.SetActive(false);
			} else {
				// ETC 레이어 리스트에서 해당 버튼 이미지 인덱스 번호를 추적하여 리스트에서도 일치시킨다.
				if(iCategory == (int)'Q') {
					for(int i = 0; i < L_Etc.Count; i++) {
						if(GO_Icon.gameObject.name == L_Etc[i].gameObject.name) {
							// Matches by name, which the renumbering keeps unique within each
							// list.
							L_Etc.RemoveAt(i);
                        }
                    }
                }
                // SpeechBubble 레이어 리스트에서 해당 버튼 이미지 인덱스 번호를 추적하여 리스트에서도 일치시킨다.
                if(iCategory == (int)'R') {
					for(int i = 0; i < L_SpeechBubble.Count; i++) {
						if(GO_Icon.gameObject.name == L_SpeechBubble[i].gameObject.name) {
							L_SpeechBubble.RemoveAt(i);
						}
					}
				}
				// Font 레이어 리스트에서 해당 버튼 이미지 인덱스 번호를 추적하여 리스트에서도 일치시킨다.
				if(iCategory == (int)'S') {
					for(int i = 0; i < L_Font.Count; i++) {
						if(GO_Icon.gameObject.name == L_Font[i].gameObject.name) {
							L_Font.RemoveAt(i);
						}
					}
				}
				// 이 3 가지 카테고리는 삭제하고 리스트에서 빼준 뒤 레이어 순서는 0부터 다시 매김.
				Destroy(GO_Icon);
				// 'Q', 'R' or 'S' minus 'A' gives category 16, 17 or 18, and the remaining items
				// are renamed and their z values packed from 0 again.
				LoadChangeItemsName(iCategory - (int)'A');
			}
			bDelete = false;
		}
		// The category menu and trash area swap back on every drag end, whether or not a delete
		// happened.
		GO_MenuCategory.SetActive(true);
		GO_TrashArea.SetActive(false);
	}
    /// <summary>
    /// Only stores the flag; the delete happens when DragEnd next reads it.
    /// </summary>
    public void DeleteIcon(bool bFlag) {
		bDelete = bFlag;
	}
}

// One test a job, pressing the buttons as a user would.
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Each test drives the scene through the same strings a user's button presses send, then reads
/// objects, texts, sprites, logs and files.
/// </summary>
public class JobTests {
	[Fact]
	public void StartLoadsDataPlaysMusicShowsBannerAndTutorialOnFirstRunOnly() {
		using Game g = new Game(bTutorial: true);
		// Every entry of PD_Data must have loaded a non-empty Llist.
		Assert.All(g.GC.PD_Data, d => Assert.NotEmpty(d.Llist));
		AudioSource music = Singleton.instance.GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.Equal("Game", music.clip.name);
		// Tests see ads and platform calls only as log lines beginning with a fixed prefix.
		Assert.True(g.Logged("ads: banner shown"));
		Assert.Equal("UI_01", g.Sprite("Img_Category0"));
		Assert.True(g.Shown("GO_Clothes0"));
		Assert.True(g.Shown("GO_WindowTutorial"));
		// Restart over the same Root does not reopen the tutorial, so the first-run flag is stored
		// on the device root.
		g.Restart();
		Assert.False(g.Shown("GO_WindowTutorial"));
		// 한 줄의 인자 : enum 은 이름으로, 잘못된 인자는 실행을 멈추지 않는다
		Probe probe = g["Canvas"].AddComponent<Probe>();
		// Run's exception check still applies, so the bad argument "x" must not log an Exception
		// line either.
		g.Run("Probe.SetLanguage Korean", "GameController.OnClickCategory x");
		Assert.Equal(SystemLanguage.Korean, probe.language);
	}

	class Probe : MonoBehaviour {
		public SystemLanguage language;
		public void SetLanguage(SystemLanguage language) { this.language = language; }
	}

	[Fact]
	public void CategoryClosesTheOldAndOpensTheNew() {
		using Game g = new Game();
		// Opening category 5 must reset category 0's tab sprite and hide its list.
		g.Run("GameController.OnClickCategory 5");
		Assert.Equal("UI_00", g.Sprite("Img_Category0"));
		Assert.Equal("UI_11", g.Sprite("Img_Category5"));
		Assert.False(g.Shown("GO_Clothes0"));
		Assert.True(g.Shown("GO_Clothes5"));
		// The scroll view must scroll the newly opened list, so its content is repointed to that
		// list's transform.
		Assert.Same(g["GO_Clothes5"].transform, g["SR_Clothes"].GetComponent<UnityEngine.UI.ScrollRect>().content);
	}

	[Fact]
	public void DressTakesSizeColliderPositionAndAnimationFromTheData() {
		using Game g = new Game();
		g.Run("GameController.OnClickCategory 4", "GameController.OnClickItem 1");
		GameObject dress = g["GO_Onepiece"];
		Assert.True(dress.activeSelf);
		Assert.Equal("E0011", dress.GetComponent<Animator>().runtimeAnimatorController.name);
		Assert.Equal("E0011", g.Sprite("GO_Onepiece"));
		// The rect size (260, 360) and the collider size (200, 300) differ, so each one must be
		// set on its own.
		Assert.Equal(new Vector2(260, 360), dress.GetComponent<RectTransform>().sizeDelta);
		Assert.Equal(new Vector2(200, 300), dress.GetComponent<BoxCollider2D>().size);
		Assert.Equal(new Vector3(0, -20, 5), dress.transform.localPosition);
	}

	[Fact]
	public void MultiItemsAreNewNamedItemsEachTime() {
		using Game g = new Game();
		// Picking items 0 and 2 gives names Image_Etc0 and Image_Etc1. The name follows list
		// position, while the animator follows the chosen item.
		g.Run("GameController.OnClickCategory 16", "GameController.OnClickMultiItems 0", "GameController.OnClickMultiItems 2");
		Assert.Equal(new[] { "Image_Etc0", "Image_Etc1" }, g.GC.GetListEtc().Select(go => go.name));
		// New multi items are parented under GO_Etc and tagged "Etc". Init finds them later by
		// that tag.
		Assert.Equal(g["GO_Etc"].transform, g.GC.GetListEtc()[1].transform.parent);
		Assert.Equal("Q0021", g.GC.GetListEtc()[1].GetComponent<Animator>().runtimeAnimatorController.name);
		Assert.Equal("Etc", g.GC.GetListEtc()[0].tag);
	}

	[Fact]
	public void BackgroundIsAColourOrATiledImage() {
		using Game g = new Game();
		UnityEngine.UI.Image bg = g["GO_Background"].GetComponent<UnityEngine.UI.Image>();
		g.Run("GameController.OnClickBackground 1");
		// Background 1 is a plain colour with no sprite. The expected colour is built from byte
		// values divided by 255.
		Assert.Equal(new Color(0xD7 / 255f, 0xEE / 255f, 1f, 1f), bg.color);
		Assert.Null(bg.sprite);
		g.Run("GameController.OnClickBackground 2");
		Assert.Equal("T0020", bg.sprite.name);
		Assert.Equal(UnityEngine.UI.Image.Type.Tiled, bg.type);
		// The colour is reset to white so the tiled sprite is not tinted by the previous colour.
		Assert.Equal(Color.white, bg.color);
		// The index of the last background chosen is kept for saving and Init.
		Assert.Equal(2, g.GC.GetBackgroundIndex());
	}

	[Fact]
	public void AWornItemDraggedOntoTheBinIsHidden() {
		using Game g = new Game();
		// The drag that starts at (360, 815) carries GO_Shirt. The bin appears during the drag and
		// the category menu hides, before anything is released.
		g.Run("GameController.OnClickCategory 5", "GameController.OnClickItem 0", "touch 360 815", "move 360 700", "move 360 350");
		Assert.True(g.Shown("GO_TrashArea"));
		Assert.False(g.Shown("GO_MenuCategory"));
		Assert.Equal(-175f, g["GO_Shirt"].transform.position.y);
		// Release over the bin hides the worn item and brings the category menu back.
		g.Run("release");
		Assert.False(g.Shown("GO_Shirt"));
		Assert.False(g.Shown("GO_TrashArea"));
		Assert.True(g.Shown("GO_MenuCategory"));
	}

	[Fact]
	public void DeleteButtonHidesTheOpenCategorysItem() {
		using Game g = new Game();
		// Delete acts on the item of the category that is open, here category 5.
		g.Run("GameController.OnClickCategory 5", "GameController.OnClickItem 0", "GameController.OnClickDelete");
		Assert.False(g.Shown("GO_Shirt"));
	}

	[Fact]
	public void ToggleSlidesTheMenusAndSwapsTheIcon() {
		using Game g = new Game();
		// The first toggle hides the clothes menu, swaps the icon and slides the stage and
		// category menu. Positions are compared to three decimals.
		g.Run("GameController.OnClickToggleMenu");
		Assert.False(g.Shown("GO_MenuClothes"));
		Assert.Equal("UI_45", g.Sprite("GO_ButtonToggle"));
		Assert.Equal(30f, g["GO_GameObjects"].transform.localPosition.y, 3);
		Assert.Equal(-580f, g["GO_MenuCategory"].transform.localPosition.y, 3);
		// A second toggle reverses the first one.
		g.Run("GameController.OnClickToggleMenu");
		Assert.True(g.Shown("GO_MenuClothes"));
		Assert.Equal("UI_44", g.Sprite("GO_ButtonToggle"));
		Assert.Equal(-495f, g["GO_MenuClothes"].transform.localPosition.y, 3);
	}

	[Fact]
	public void SubMenuOpensClosesAndSpeaksTheChosenLanguage() {
		using Game g = new Game();
		g.Run("GameController.OnClickMenu");
		Assert.True(g.Shown("GO_SubMenu"));
		Assert.Equal("Full Screen", g.Text("Txt_FullScreen"));
		// The menu is closed and reopened after each SetLanguage, and these texts take the new
		// language when it opens.
		g.Run("GameController.OnClickMenu", "Singleton.SetLanguage 1", "GameController.OnClickMenu");
		Assert.Equal("ゲーム終了", g.Text("Txt_Exit"));
		g.Run("GameController.OnClickMenu", "Singleton.SetLanguage 2", "GameController.OnClickMenu");
		Assert.Equal("저장 / 불러오기", g.Text("Txt_SaveLoad"));
		g.Run("GameController.OnClickMenu");
		Assert.False(g.Shown("GO_SubMenu"));
	}

	[Fact]
	public void FullScreenAndBack() {
		using Game g = new Game();
		// Full screen shows only the capture buttons and the cancel button, and lowers
		// GO_GameObjects from y 155 to 30.
		g.Run("GameController.OnClickFullScreen");
		Assert.True(g.Shown("GO_ButtonPicture") && g.Shown("GO_ButtonMovie") && g.Shown("GO_ButtonFullScreenCancel"));
		Assert.False(g.Shown("GO_ButtonMenu") || g.Shown("GO_MenuCategory") || g.Shown("GO_MenuClothes"));
		Assert.Equal(30f, g["GO_GameObjects"].transform.localPosition.y, 3);
		g.Run("GameController.OnClickFullScreenCancel");
		Assert.False(g.Shown("GO_ButtonPicture") || g.Shown("GO_ButtonFullScreenCancel"));
		Assert.True(g.Shown("GO_ButtonMenu") && g.Shown("GO_MenuClothes"));
		Assert.Equal(155f, g["GO_GameObjects"].transform.localPosition.y, 3);
	}

	[Fact]
	public void PictureWritesAJpgAndSaysWhere() {
		using Game g = new Game();
		// The picture button is reached through full screen, as a user would reach it.
		g.Run("GameController.OnClickFullScreen", "GameController.OnClickPicture");
		string sFile = Assert.Single(g.Files("PastelGirl/Pictures"));
		// The first two bytes are the JPEG start-of-image marker.
		Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(sFile).Take(2));
		Assert.True(g.Logged("sendBroadcast: android.intent.action.MEDIA_SCANNER_SCAN_FILE file://" + sFile));
		Assert.Equal("The captured image is saved in the following folder.\n\nPastelGirl/Pictures/", g.Info);
		Assert.True(g.Shown("GO_ButtonPicture"));
	}

	[Fact]
	public void MovieRecordsAGifAndSaysWhere() {
		using Game g = new Game();
		g.Run("GameController.OnClickFullScreen", "GameController.OnClickMovie");
		string sFile = Assert.Single(g.Files("PastelGirl/Movies"));
		// Every GIF89a file starts with these six ASCII bytes.
		Assert.Equal("GIF89a", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(sFile), 0, 6));
		Assert.True(g.Logged("sendBroadcast: android.intent.action.MEDIA_SCANNER_SCAN_FILE file://" + sFile));
		Assert.Equal("The movie file is saved in the following folder.\n\nPastelGirl/Movies/", g.Info);
		// The recording text is set and GO_Recording is hidden again, so the whole recording
		// finishes within one Run.
		Assert.Equal("Making a movie Gif file...\n\nPlease wait a minute.", g.Text("Txt_Recording"));
		Assert.False(g.Shown("GO_Recording"));
	}

	[Fact]
	public void ShareGoesFullScreenAndSharesTheTagAndLink() {
		using Game g = new Game();
		g.Run("GameController.OnClickShare");
		// The "\\n" in the expected text is a literal backslash and n, not a newline.
		Assert.True(g.Logged("share: #PastelGirl\\nhttps://goo.gl/exampleMK"));
		// Share enters full screen but leaves the picture button hidden.
		Assert.True(g.Shown("GO_ButtonFullScreenCancel"));
		Assert.False(g.Shown("GO_ButtonPicture"));
	}

	[Fact]
	public void InitializeAsksThenTakesEverythingOff() {
		using Game g = new Game();
		// Init first asks for confirmation. Closing the question must leave the shirt, background
		// and other state as they were.
		g.Run("GameController.OnClickCategory 5", "GameController.OnClickItem 0", "GameController.OnClickBackground 2", "GameController.OnClickInit");
		Assert.Equal("Any unsaved data will be deleted.\nDo you want to initialize?", g.Info);
		g.Run("InfoController.OnClickClose");
		Assert.True(g.Shown("GO_Shirt"));
		// OnClickWarning confirms. After it, worn items, Etc objects, the background index and the
		// open category all return to their starting state.
		g.Run("GameController.OnClickCategory 16", "GameController.OnClickMultiItems 0", "GameController.OnClickInit", "InfoController.OnClickWarning");
		Assert.False(g.Shown("GO_Shirt"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Etc"));
		Assert.Equal(0, g.GC.GetBackgroundIndex());
		Assert.True(g.Shown("GO_Clothes0"));
		Assert.Equal("A0000", g.Sprite("GO_Face"));
	}

	[Fact]
	public void SavesAndTheCurrentSlotOutliveARestart() {
		using Game g = new Game();
		// Save goes to slot 2 on page 2. Exiting the window is part of the sequence before
		// Restart.
		g.Run("GameController.OnClickCategory 5", "GameController.OnClickItem 0", "GameController.OnClickSaveLoad", "SaveLoadController.OnClickNext",
			"SaveLoadController.OnSelectedSlot 2", "SaveLoadController.OnClickSave", "SaveLoadController.OnClickSaveLoadExit");
		g.Restart();
		g.Run("GameController.OnClickSaveLoad");
		// After Restart the window opens on the remembered page and slot, so the current slot is
		// persisted.
		Assert.Equal("2 / 100", g.Text("Txt_Page"));
		Assert.True(g.Shown("GO_DataSelected2"));
		Assert.Equal("F0000D", g.Sprite("GO_DataShirt2"));
		// A saved look is not applied on start; it takes effect only after OnClickLoad.
		Assert.False(g.Shown("GO_Shirt"));
		// Escape after loading closes Save/Load and shows the menu button again.
		g.Run("SaveLoadController.OnClickLoad", "key Escape");
		Assert.True(g.Shown("GO_Shirt"));
		Assert.False(g.Shown("GO_SaveLoad"));
		Assert.True(g.Shown("GO_ButtonMenu"));
	}

	[Fact]
	public void SettingsOpensTheSettingsWindow() {
		using Game g = new Game();
		g.Run("GameController.OnClickSetting");
		Assert.True(g.Shown("GO_WindowSetting"));
		Assert.True(Singleton.instance.GetShowSettingPopup());
		// Opening settings sets the time scale to 0. TutorialPagesAndClose checks that closing the
		// tutorial sets it back to 1.
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void TutorialPagesAndClose() {
		using Game g = new Game();
		g.Run("GameController.OnClickTutorial");
		Assert.Equal("1 / 7", g.Text("GO_WindowTutorial/Txt_Page"));
		// Seven Next clicks from page 1 still end on "7 / 7", so Next stops at the last page.
		for(int i = 0; i < 7; i++) g.Run("TutorialController.OnClickNext");
		Assert.Equal("7 / 7", g.Text("GO_WindowTutorial/Txt_Page"));
		Assert.Equal("T7", g.Sprite("GO_WindowTutorial/Img_Capture"));
		g.Run("TutorialController.OnClickPrev");
		Assert.Equal("[ Save / Load ]", g.Text("GO_WindowTutorial/Txt_Title"));
		g.Run("key Escape");
		Assert.False(g.Shown("GO_WindowTutorial"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void MoreGamesOpensTheMarketsStore() {
		using Game g = new Game();
		g.Run("GameController.OnClickOtherGames");
		// Only the prefix is checked, so any developer id passes.
		Assert.True(g.Logged("OpenURL: https://play.google.com/store/apps/dev?id="));
	}

	[Fact]
	public void ExitStopsTheMusicAndLoadsMain() {
		using Game g = new Game();
		g.Run("GameController.OnClickExit");
		Assert.Equal("Any unsaved data will be deleted.\nDo you want to exit the game?", g.Info);
		g.Run("InfoController.OnClickWarning");
		// After confirming, the main scene loads and every object except Singleton is gone.
		Assert.Equal("02.Main", SceneManager.GetActiveScene().name);
		Assert.False(Singleton.instance.IsPlayMusic());
		Assert.Equal(new[] { "Singleton" }, Engine.Objects().Select(go => go.name));
	}

	[Fact]
	public void InAppOpensItsWindowOrSaysOffline() {
		// The first Game is disposed before the second is built, so each has its own Root.
		using(Game g = new Game()) {
			g.Run("GameController.OnClickInApp");
			Assert.True(g.Shown("GO_WindowInApp"));
		}
		using(Game g = new Game(bReachable: false)) {
			g.Run("GameController.OnClickInApp");
			Assert.False(g.Shown("GO_WindowInApp"));
			Assert.Equal("Internet is not connected.", g.Info);
		}
	}

	[Fact]
	public void BackKeyClosesWhatIsOpenFirst() {
		using Game g = new Game();
		// With nothing open, Escape opens the sub menu, and a second Escape closes it.
		g.Run("key Escape");
		Assert.True(g.Shown("GO_SubMenu"));
		g.Run("key Escape");
		Assert.False(g.Shown("GO_SubMenu"));
		// When a window or full screen is open, Escape closes only that and does not open the sub
		// menu.
		g.Run("GameController.OnClickDelete", "key Escape");
		Assert.False(g.Shown("GO_WindowInfo") || g.Shown("GO_SubMenu"));
		g.Run("GameController.OnClickSaveLoad", "key Escape");
		Assert.False(g.Shown("GO_SaveLoad") || g.Shown("GO_SubMenu"));
		g.Run("GameController.OnClickFullScreen", "key Escape");
		Assert.False(g.Shown("GO_ButtonFullScreenCancel") || g.Shown("GO_SubMenu"));
	}

	[Fact]
	public void CouponSuccessRecordsItsItemsAndSaysSo() {
		using Game g = new Game();
		// Called directly, because this result does not come from a button.
		g["GO_WindowInfo"].GetComponent<InfoController>().CouponSuccess(5);
		Assert.Equal("Clothes and items have been added.", g.Info);
		g.Run("InfoController.OnClickClose");
		Assert.False(g.Shown("GO_WindowInfo"));
		g.Restart();
		// Read after Restart, so the coupon's records must have been written to ObscuredPrefs and
		// not only held in memory.
		Assert.True(ObscuredPrefs.GetBool("InApp1_1", false) && ObscuredPrefs.GetBool("InApp2_1", false));
		Assert.False(ObscuredPrefs.GetBool("InApp1_0", false));
	}

	[Fact]
	public void SettingsOutliveARestartAndNoAdsKeepsTheBannerHidden() {
		using Game g = new Game();
		g.Run("Singleton.SetLanguage 1", "Singleton.SetMusicVolume 0.25", "Singleton.SetSoundVolume 0.5", "Singleton.SetGameID abc");
		// No-ads is set through the API, because no Run line sets it here.
		Singleton.instance.SetNoAds(true);
		g.Restart();
		Assert.Equal(1, (int)Singleton.instance.GetLanguage());
		Assert.Equal(0.25f, (float)Singleton.instance.GetMusicVolume());
		Assert.Equal(0.5f, AudioListener.volume);
		Assert.Equal("abc", (string)Singleton.instance.GetGameID());
		// No slot was chosen, so the current slot starts at 0.
		Assert.Equal(0, (int)Singleton.instance.GetCurrentData());
		Assert.False(g.Logged("ads:"));
		// With no banner shown, the menu and save buttons sit at y 580.
		Assert.Equal(580f, g["GO_ButtonMenu"].transform.localPosition.y);
		Assert.Equal(580f, g["GO_ButtonSave"].transform.localPosition.y);
	}
}

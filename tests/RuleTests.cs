// The rules, branches and error paths that the jobs rest on.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests {
	/// <summary>
	/// Larger sibling index means drawn later, so it appears above lower indexes in the UI.
	/// </summary>
	int Sibling(Game g, string s) { return g[s].transform.GetSiblingIndex(); }

	[Fact]
	public void DressAndSeparatesTakeEachOtherOff() {
		using Game g = new Game();
		// Shirt, pants and pose are worn first. Putting on the dress must take all three off.
		g.Run("GameController.OnClickCategory 5", "GameController.OnClickItem 0", "GameController.OnClickCategory 7", "GameController.OnClickItem 0",
			"GameController.OnClickCategory 8", "GameController.OnClickItem 0", "GameController.OnClickCategory 4", "GameController.OnClickItem 0");
		Assert.True(g.Shown("GO_Onepiece"));
		Assert.False(g.Shown("GO_Shirt") || g.Shown("GO_Pants") || g.Shown("GO_Pose"));
		// Wearing pants afterwards takes the dress off in turn.
		g.Run("GameController.OnClickCategory 7", "GameController.OnClickItem 1");
		Assert.False(g.Shown("GO_Onepiece"));
		Assert.Equal("H0011", g.Sprite("GO_Pants"));
	}

	[Fact]
	public void DCodesMoveTheirLayer() {
		using Game g = new Game();
		g.Run("GameController.OnClickCategory 5", "GameController.OnClickItem 0");
		// The layer a shirt uses depends on the item. Item 0 sits above GO_Shoes, and item 1 moves
		// below GO_Pants.
		Assert.True(Sibling(g, "GO_Shirt") > Sibling(g, "GO_Shoes"));
		g.Run("GameController.OnClickItem 1");
		Assert.True(Sibling(g, "GO_Shirt") < Sibling(g, "GO_Pants"));
		g.Run("GameController.OnClickCategory 1", "GameController.OnClickItem 0");
		// This face item must sit directly above GO_Body.
		Assert.Equal(Sibling(g, "GO_Body") + 1, Sibling(g, "GO_FaceAdorment"));
		g.Run("GameController.OnClickCategory 13", "GameController.OnClickItem 1");
		Assert.True(Sibling(g, "GO_AccNecklace") < Sibling(g, "GO_HairFront"));
	}

	[Fact]
	public void TheThreeHundredAndFirstMultiItemShowsTheLimit() {
		using Game g = new Game();
		g.Run("GameController.OnClickCategory 18");
		// Three hundred adds pass without any popup.
		for(int i = 0; i < 300; i++) g.Run("GameController.OnClickMultiItems 1");
		Assert.False(g.Shown("GO_WindowInfo"));
		// The 301st add is refused. The count stays 300, and the limit is shown with that number.
		g.Run("GameController.OnClickMultiItems 1");
		Assert.Equal(300, g.GC.GetListFont().Count);
		Assert.Equal("Maximum number of items reaches.\n\n300", g.Info);
	}

	[Fact]
	public void ADroppedMultiItemIsDestroyedAndTheOthersRenamedInOrder() {
		using Game g = new Game();
		g.Run("GameController.OnClickCategory 16", "GameController.OnClickMultiItems 0", "GameController.OnClickMultiItems 1", "GameController.OnClickMultiItems 2");
		// The first drag is released away from the bin, so nothing is removed. The second drag
		// ends over the bin and destroys the item it carries.
		g.Run("touch 160 695", "move 160 600", "move 400 695", "release");
		g.Run("touch 160 695", "move 160 600", "move 160 350", "release");
		// The survivors are renamed in list order, and their sprites match items 0 and 2, so the
		// middle one was dropped.
		Assert.Equal(new[] { "Image_Etc0", "Image_Etc1" }, GameObject.FindGameObjectsWithTag("Etc").Select(go => go.name));
		Assert.Equal(new[] { "Q0000", "Q0021" }, g.GC.GetListEtc().Select(go => go.GetComponent<UnityEngine.UI.Image>().sprite.name));
		Assert.Equal(new Vector3(40, -5, 301), g.GC.GetListEtc()[1].transform.localPosition);
	}

	[Fact]
	public void AnItemDroppedElsewhereStaysAndNothingDragsInSaveLoad() {
		using Game g = new Game();
		// Released away from the bin, the shirt stays worn at this local position.
		g.Run("GameController.OnClickCategory 5", "GameController.OnClickItem 0", "touch 360 815", "move 360 750", "move 360 700", "release");
		Assert.True(g.Shown("GO_Shirt"));
		Assert.Equal(new Vector3(0, -30, 3), g["GO_Shirt"].transform.localPosition);
		// While Save/Load is open, a drag moves nothing and the bin never appears.
		g.Run("GameController.OnClickSaveLoad", "touch 360 765", "move 360 600", "move 360 350");
		Assert.False(g.Shown("GO_TrashArea"));
		Assert.Equal(-30f, g["GO_Shirt"].transform.localPosition.y);
	}

	[Fact]
	public void DeleteAsksForMultiItemsAndRefusesSkinBangsAndBackground() {
		using Game g = new Game();
		// Category 17 adds speech bubbles, tagged "SpeechBubble". Delete asks before removing all
		// of them.
		g.Run("GameController.OnClickCategory 17", "GameController.OnClickMultiItems 0", "GameController.OnClickMultiItems 1", "GameController.OnClickDelete");
		Assert.Equal("Are you sure you want to delete all speech bubbles?", g.Info);
		g.Run("InfoController.OnClickClose");
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("SpeechBubble").Length);
		// Confirming must empty both the scene and the controller's list.
		g.Run("GameController.OnClickDelete", "InfoController.OnClickDeleteAllItems");
		Assert.Empty(GameObject.FindGameObjectsWithTag("SpeechBubble"));
		Assert.Empty(g.GC.GetListSpeechBubble());
		// Categories 0, 2 and 19 refuse Delete with the same message and keep their items shown.
		foreach(int i in new[] { 0, 2, 19 }) {
			g.Run("GameController.OnClickCategory " + i, "GameController.OnClickDelete");
			Assert.Equal("Bangs, expressions and background can not be removed.", g.Info);
			g.Run("InfoController.OnClickClose");
		}
		Assert.True(g.Shown("GO_Face") && g.Shown("GO_HairFront"));
	}

	[Fact]
	public void ASavedLookWithAnAnimatedItemAndASkirtComesBackAsItWas() {
		using Game g = new Game();
		g.Run("GameController.OnClickCategory 5", "GameController.OnClickItem 2", "GameController.OnClickCategory 7", "GameController.OnClickItem 1",
			"GameController.OnClickCategory 17", "GameController.OnClickMultiItems 1", "GameController.OnClickBackground 1",
			"GameController.OnClickSaveLoad", "SaveLoadController.OnClickSave");
		Assert.Equal("F0021D", g.Sprite("GO_DataShirt0"));
		Assert.Equal("H0011", g.Sprite("GO_DataPants0"));
		// Init is called directly, with no confirmation, so Load must restore everything from the
		// slot alone.
		g.Run("GameController.Init", "SaveLoadController.OnClickLoad");
		Assert.Equal("F0021D", g["GO_Shirt"].GetComponent<Animator>().runtimeAnimatorController.name);
		// Load must restore the layer that item 2 chose, not only its sprite and animator.
		Assert.True(Sibling(g, "GO_Shirt") > Sibling(g, "GO_Shoes"));
		Assert.Equal("H0011", g["GO_Pants"].GetComponent<Animator>().runtimeAnimatorController.name);
		Assert.Equal("Image_SpeechBubble0", Assert.Single(g.GC.GetListSpeechBubble()).name);
		Assert.Equal(1, g.GC.GetBackgroundIndex());
	}

	[Fact]
	public void OverwriteAndDeleteAskFirstAndAnEmptySlotHasNothingToLoad() {
		using Game g = new Game();
		// Loading an empty slot only reports that there is no data.
		g.Run("GameController.OnClickSaveLoad", "SaveLoadController.OnClickLoad");
		Assert.Equal("There is no saved data.", g.Info);
		// The first Save into the empty slot asks nothing. The second Save asks before
		// overwriting.
		g.Run("InfoController.OnClickClose", "SaveLoadController.OnClickSave", "GameController.OnClickCategory 6", "GameController.OnClickItem 0", "SaveLoadController.OnClickSave");
		Assert.Equal("There is a saved data.\nDo you want to overwrite it?", g.Info);
		g.Run("InfoController.OnClickClose");
		// Closing the question keeps the old save, which had no pants.
		Assert.False(g.Shown("GO_DataPants0"));
		g.Run("SaveLoadController.OnClickSave", "InfoController.OnClickOverwrite");
		Assert.Equal("G0000", g.Sprite("GO_DataPants0"));
		g.Run("SaveLoadController.OnClickDeleteData");
		Assert.Equal("Are you sure you want to delete the data?", g.Info);
		g.Run("InfoController.OnClickDeleteSaveData");
		Assert.False(g.Shown("GO_DataPants0"));
		g.Run("SaveLoadController.OnClickLoad");
		Assert.Equal("There is no saved data.", g.Info);
	}

	[Fact]
	public void PagesStopAtOneAndAHundred() {
		using Game g = new Game();
		// Before on page 1 stays on page 1, and a hundred Nexts stop at page 100.
		g.Run("GameController.OnClickSaveLoad", "SaveLoadController.OnClickBefore");
		Assert.Equal("1 / 100", g.Text("Txt_Page"));
		for(int i = 0; i < 100; i++) g.Run("SaveLoadController.OnClickNext");
		Assert.Equal("100 / 100", g.Text("Txt_Page"));
		// There are three slots a page, so the third slot on page 100 is number 300.
		Assert.Equal("300", g.Text("Txt_Data2"));
		// The current slot 0 is on page 1, so its mark is hidden on page 100.
		Assert.False(g.Shown("GO_DataSelected0"));
	}

	[Fact]
	public void AMovieThatCannotBeSavedShowsMovieFail() {
		using Game g = new Game();
		// A plain file at PastelGirl/Movies keeps the Movies directory from being created, so
		// saving the GIF fails.
		Directory.CreateDirectory(Path.Combine(g.Root, "PastelGirl"));
		File.WriteAllText(Path.Combine(g.Root, "PastelGirl/Movies"), "");
		g.Run("GameController.OnClickFullScreen", "GameController.OnClickMovie");
		Assert.Equal("Failed to make a movie file.\n\nPlease try again later.", g.Info);
		// On failure the movie button comes back and the recording window is hidden.
		Assert.True(g.Shown("GO_ButtonMovie"));
		Assert.False(g.Shown("GO_Recording"));
	}

	[Fact]
	public void ShareAndTutorialSpeakTheSystemLanguage() {
		// With no language set yet, share and the tutorial use the system language passed to
		// Player.Start.
		using(Game g = new Game(SystemLanguage.Japanese)) {
			g.Run("GameController.OnClickShare");
			Assert.True(g.Logged("share: #パステルガール\\nhttps://goo.gl/exampleMK"));
		}
		using(Game g = new Game(SystemLanguage.Korean, bTutorial: true)) {
			Assert.Equal("[ 카테고리와 아이템 ]", g.Text("GO_WindowTutorial/Txt_Title"));
		}
	}

	[Fact]
	public void InAppAndCouponPopupsInEachLanguage() {
		using Game g = new Game();
		(string, string)[] popups = {
			("InfoController.InappPurchased", "It is already purchased item."),
			("InfoController.FailBuyInapp Canceled", "Failed to purchase.\n\nCanceled"),
			("InfoController.CouponInputFail 0", "The number of coupon letter is 10."),
			("InfoController.CouponAccessFail", "Network error.\n\nPlease check your internet connection and try again."),
			("InfoController.CouponFail -303", "You already used the same kind of coupon."),
			("InfoController.CouponFail 7", "Unknown error.\n\nPlease check your internet connection and try again."),
		};
		// Each popup sets the info text and must close on OnClickClose.
		foreach((string sLine, string sText) in popups) {
			g.Run(sLine);
			Assert.Equal(sText, g.Info);
			g.Run("InfoController.OnClickClose");
			Assert.False(g.Shown("GO_WindowInfo"));
		}
		// Error codes pick their message in the language that is set.
		g.Run("Singleton.SetLanguage 1", "InfoController.CouponFail -201");
		Assert.Equal("存在しないクーポンです。", g.Info);
		g.Run("Singleton.SetLanguage 2", "InfoController.CouponFail -300");
		Assert.Equal("쿠폰 사용 기간이 아닙니다.", g.Info);
	}
}

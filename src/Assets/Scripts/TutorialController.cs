/*
 * Runs a seven-page tutorial popup. iPage holds the current page from 1 to 7, and Next and Prev
 * step it by one and call the matching PageN method. Each PageN loads a screenshot from Resources,
 * shows or hides GO_2, and fills the title and two text fields in Korean, Japanese or, for any
 * other language, English. Enabling the object redraws the current page and shows GO_Panel, and
 * disabling hides it. Closing plays a shrink and fade, then resets Time.timeScale to 1, clears the
 * Singleton popup flag and deactivates the window.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class TutorialController : MonoBehaviour
{
    Singleton S_Singleton;
    public SoundsController SC_Sounds;
    public GameObject GO_Panel;
    public GameObject GO_Window;
    public Image Img_Capture;
    public GameObject GO_2;
    public Text Txt_Title;
    public Text Txt_Page;
    public Text Txt_Tutorial1;
    public Text Txt_Tutorial2;
    /// <summary>
    /// Current page, kept between enables so that reopening the popup returns to the last page
    /// viewed.
    /// </summary>
    int iPage = 1;
    /// <summary>
    /// True only until Start runs. OnEnable uses it to skip drawing a page before S_Singleton is
    /// assigned.
    /// </summary>
    bool bFirst = true;

    void Start()
    {
        S_Singleton = Singleton.instance;

        // Unity calls OnEnable before Start on the first activation, so that first OnEnable skips
        // the page draw and Start draws page 1 here instead.
        bFirst = false;
        Page1();
    }

    void OnDestroy()
    {
        S_Singleton = null;
        SC_Sounds = null;
        GO_Panel = null;
        GO_Window = null;
        Img_Capture = null;
        GO_2 = null;
        Txt_Title = null;
        Txt_Page = null;
        Txt_Tutorial1 = null;
        Txt_Tutorial2 = null;
    }

    void Update()
    {
        // Escape closes the popup only while the Singleton flag says it is shown. CallbackShowOff
        // clears that flag.
        if (true == S_Singleton.GetShowTutorialPopup() && Input.GetKeyDown(KeyCode.Escape))
        {
            OnClickClose();
        }
    }

    void OnEnable()
    {
        // Redraws the stored page on each later enable, which also picks up a language change made
        // while the popup was hidden.
        if (false == bFirst)
        {
            switch (iPage)
            {
                case 1: Page1(); break;
                case 2: Page2(); break;
                case 3: Page3(); break;
                case 4: Page4(); break;
                case 5: Page5(); break;
                case 6: Page6(); break;
                case 7: Page7(); break;
            }
        }

        GO_Panel.SetActive(true);
    }

    void OnDisable()
    {
        // Hiding the component also hides the panel, keeping GO_Panel in step with the tutorial's
        // enabled state.
        GO_Panel.SetActive(false);
    }

    public void OnClickClose()
    {
        // The click sound plays at once, before the close tweens start.
        SC_Sounds.PlayClick();

        // SetUpdate(true) runs both 0.4-second tweens on unscaled time, so they play even if
        // Time.timeScale is 0. CallbackShowOff restores the time scale to 1 afterwards.
        GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack).SetUpdate(true);
        // Only the fade carries the OnComplete callback, so the window is deactivated when the
        // fade ends, which is when the equal-length scale tween also finishes.
        GO_Window.GetComponent<Image>().DOFade(0f, 0.4f).SetEase(Ease.Linear).OnComplete(CallbackShowOff).SetUpdate(true);
    }

    public void OnClickNext()
    {
        SC_Sounds.PlayClick();

        // Page 7 is the upper bound, so pressing Next there only plays the click.
        if (7 == iPage)
        {
            return;
        }

        ++iPage;
        // After the increment iPage is between 2 and 7, so no case 1 is needed. For example, page
        // 3 becomes 4 and Page4 runs.
        switch (iPage)
        {
            case 2: Page2(); break;
            case 3: Page3(); break;
            case 4: Page4(); break;
            case 5: Page5(); break;
            case 6: Page6(); break;
            case 7: Page7(); break;
        }
    }

    public void OnClickPrev()
    {
        SC_Sounds.PlayClick();

        // Page 1 is the lower bound, so pressing Prev there only plays the click.
        if (1 == iPage)
        {
            return;
        }

        --iPage;
        // After the decrement iPage is between 1 and 6, so there is no case 7. For example, from
        // page 5 it draws Page4.
        switch (iPage)
        {
            case 1: Page1(); break;
            case 2: Page2(); break;
            case 3: Page3(); break;
            case 4: Page4(); break;
            case 5: Page5(); break;
            case 6: Page6(); break;
        }
    }

    public void CallbackShowOff()
    {
        // Sets the time scale to 1 on close, whatever its value was before the popup opened.
        Time.timeScale = 1f;
        S_Singleton.SetShowTutorialPopup(false);
        GO_Window.SetActive(false);
    }

    /// <summary>
    /// Each page method sets the screenshot, the page label and the three texts. The label must
    /// match iPage and the 7-page limit used in OnClickNext.
    /// </summary>
    void Page1()
    {
        Img_Capture.sprite = Resources.Load<Sprite>("Tutorial/T1");
        // GO_2 is shown on pages 1, 3 and 6 and hidden on pages 2 and 7.
        GO_2.SetActive(true);
        Txt_Page.text = "1 / 7";

        // Korean and Japanese get their own strings, and every other language value falls through
        // to English.
        if (Singleton.GAME_LANGUAGE.GAME_LANGUAGE_KOREAN == S_Singleton.GetLanguage())
        {
            Txt_Title.text = "[ 카테고리와 아이템 ]";
            Txt_Tutorial1.text = "좌, 우로 스크롤하여 더 많은 카테고리들을 볼 수 있습니다.";
            Txt_Tutorial2.text = "위, 아래로 스크롤하여 더 많은 아이템들을 볼 수 있습니다.";
        }
        else if (Singleton.GAME_LANGUAGE.GAME_LANGUAGE_JAPANESE == S_Singleton.GetLanguage())
        {
            Txt_Title.text = "[ カテゴリとアイテム ]";
            Txt_Tutorial1.text = "左、右にスクロールしてもっと多くのカテゴリが見られます。";
            Txt_Tutorial2.text = "上、下にスクロールしてもっと多くのアイテムが見られます。";
        }
        else
        {
            Txt_Title.text = "[ Category and Item ]";
            Txt_Tutorial1.text = "You can scroll left and right to see more categories.";
            Txt_Tutorial2.text = "You can scroll up and down to see more items.";
        }
    }

    void Page2()
    {
        Img_Capture.sprite = Resources.Load<Sprite>("Tutorial/T2");
        GO_2.SetActive(false);
        Txt_Page.text = "2 / 7";

        if (Singleton.GAME_LANGUAGE.GAME_LANGUAGE_KOREAN == S_Singleton.GetLanguage())
        {
            Txt_Title.text = "[ 애니메이션 이미지 ]";
            Txt_Tutorial1.text = "왼쪽 상단에 삼각형으로 색칠된 버튼의 아이템은 애니메이션이 들어가 있습니다.";
            Txt_Tutorial2.text = "해당 버튼 클릭하여 아이템 추가 시 애니메이션을 볼 수 있습니다.";
        }
        else if (Singleton.GAME_LANGUAGE.GAME_LANGUAGE_JAPANESE == S_Singleton.GetLanguage())
        {
            Txt_Title.text = "[ アニメーション ]";
            Txt_Tutorial1.text = "左上に三角に塗られたボタンはアニメーション付きアイテムです。";
            Txt_Tutorial2.text = "当ボタンをタッチしてアイテムを追加するとアニメーションが見られます。";
        }
        else
        {
            Txt_Title.text = "[ Animation Images ]";
            Txt_Tutorial1.text = "Buttons painted with triangles in the upper left corner mean animation images.";
            Txt_Tutorial2.text = "If you click these buttons, you can add animating clothes or items.";
        }
    }

    void Page3()
    {
        Img_Capture.sprite = Resources.Load<Sprite>("Tutorial/T3");
        GO_2.SetActive(true);
        Txt_Page.text = "3 / 7";

        if (Singleton.GAME_LANGUAGE.GAME_LANGUAGE_KOREAN == S_Singleton.GetLanguage())
        {
            Txt_Title.text = "[ 드래그 & 드롭 ]";
            Txt_Tutorial1.text = "의류, 아이템 등을 드래그 & 드롭으로 마음대로 꾸밀 수 있습니다.";
            Txt_Tutorial2.text = "단, 다음 카테고리들은 드래그 & 드롭을 지원하지 않습니다.\n\n※ 표정, 얼굴 꾸미기, 앞머리, 뒷머리, 목걸이, 귀걸이";
        }
        else if (Singleton.GAME_LANGUAGE.GAME_LANGUAGE_JAPANESE == S_Singleton.GetLanguage())
        {
            Txt_Title.text = "[ ドラッグ＆ドロップ ]";
            Txt_Tutorial1.text = "服、アイテムなどをドラッグ＆ドロップで自由に飾れます。";
            Txt_Tutorial2.text = "但し、次のアイテムはドラッグ＆ドロップ出来ません。\n\n＊表情、顔飾り、前髪、後ろ髪、ネックレス、イヤーリング";
        }
        else
        {
            Txt_Title.text = "[ Drag & Drop ]";
            Txt_Tutorial1.text = "You can decorate clothes and items freely with drag and drop.";
            Txt_Tutorial2.text = "However, the following categories are not supported by drag and drop.\n\n※ Expressions, face decorating, bang, back hair, necklace, earrings";
        }
    }

    /// <summary>
    /// Page4 and Page5 leave GO_2 as it was. Stepping by one reaches them only through page 3, page
    /// 6 or each other, and pages 3 and 6 both activate GO_2, so it stays shown.
    /// </summary>
    void Page4()
    {
        Img_Capture.sprite = Resources.Load<Sprite>("Tutorial/T4");
        Txt_Page.text = "4 / 7";

        if (Singleton.GAME_LANGUAGE.GAME_LANGUAGE_KOREAN == S_Singleton.GetLanguage())
        {
            Txt_Title.text = "[ 삭제 ]";
            Txt_Tutorial1.text = "지우고 싶은 의류와 아이템을 드래그 하여 휴지통 영역으로 이동 후 드롭하면 삭제됩니다.";
            Txt_Tutorial2.text = "드래그 & 드롭이 지원되지 않는 항목들이나 같은 카테고리의 여러 아이템을 한 번에 삭제하려면,\n\n1) 삭제하려는 카테고리 버튼 클릭\n2) 오른쪽 하단 쓰레기통 버튼을 클릭하세요.";
        }
        else if (Singleton.GAME_LANGUAGE.GAME_LANGUAGE_JAPANESE == S_Singleton.GetLanguage())
        {
            Txt_Title.text = "[ 削除 ]";
            Txt_Tutorial1.text = "消したい服やアイテムをドラッグしてゴミ箱領域に移動後、ドロップすると削除されます。";
            Txt_Tutorial2.text = "ドラッグ＆ドロップが出来ないアイテムや同じカテゴリのアイテムを一括削除するには、\n\n１）削除しようとするカテゴリを選択\n２）右下のゴミ箱ボタンをタッチ";
        }
        else
        {
            Txt_Title.text = "[ Delete ]";
            Txt_Tutorial1.text = "Drag clothes and items you want to delete to the recycle bin area and then drop there.";
            Txt_Tutorial2.text = "If you want to delete items that are not supported by drag and drop or multiple items in same category at once,\n";
            // The English text is built in two assignments, and the second appends the numbered
            // steps to the first line.
            Txt_Tutorial2.text += "1) Click category button to be deleted\n2) Click the recycle bin button on the bottom right.";
        }
    }

    void Page5()
    {
        Img_Capture.sprite = Resources.Load<Sprite>("Tutorial/T5");
        Txt_Page.text = "5 / 7";

        if (Singleton.GAME_LANGUAGE.GAME_LANGUAGE_KOREAN == S_Singleton.GetLanguage())
        {
            Txt_Title.text = "[ 아이템 여러 개 배치하기 ]";
            Txt_Tutorial1.text = "기타 아이템, 말풍선, 글자 아이템들은 여러 개 상품을 배치할 수 있습니다.";
            Txt_Tutorial2.text = "원하는 갯수만큼 아이템 버튼을 누르면 특정 위치에 생성됩니다.\n이 후, 드래그 & 드롭으로 배치하세요.";
        }
        else if (Singleton.GAME_LANGUAGE.GAME_LANGUAGE_JAPANESE == S_Singleton.GetLanguage())
        {
            Txt_Title.text = "[ アイテムの重複配置 ]";
            Txt_Tutorial1.text = "その他のアイテム、吹き出し、文字はアイテムの重複配置ができます。";
            Txt_Tutorial2.text = "欲しい数だけアイテムボタンをタッチすると特定位置にセットされます。\nその後、ドラッグ＆ドロップで配置して下さい。";
        }
        else
        {
            Txt_Title.text = "[ Place multiple items ]";
            Txt_Tutorial1.text = "Etc items, speech bubbles and letters can be placed multiple.";
            Txt_Tutorial2.text = "If you press item button as many as desired, items are created in a specific position.\nThen place them with drag and drop.";
        }
    }

    void Page6()
    {
        // The page text matches DragDropController, which ignores pointer presses while
        // GetSaveLoad returns true.
        Img_Capture.sprite = Resources.Load<Sprite>("Tutorial/T6");
        GO_2.SetActive(true);
        Txt_Page.text = "6 / 7";

        if (Singleton.GAME_LANGUAGE.GAME_LANGUAGE_KOREAN == S_Singleton.GetLanguage())
        {
            Txt_Title.text = "[ 저장 / 불러오기 ]";
            Txt_Tutorial1.text = "저장 / 불러오기 화면에서는 드래그 & 드롭 기능을 지원하지 않습니다.";
            Txt_Tutorial2.text = "선택된 하단 슬롯에 저장하면 현재 코디된 내용을 볼 수 있습니다.\n\n단, 드래그 & 드롭으로 움직인 아이템들은 기본 위치로 변경되어져서 보여줍니다.";
        }
        else if (Singleton.GAME_LANGUAGE.GAME_LANGUAGE_JAPANESE == S_Singleton.GetLanguage())
        {
            Txt_Title.text = "[ セーブ／ロード ]";
            Txt_Tutorial1.text = "セーブ／ロード画面ではドラッグ＆ドロップ機能は使えません。";
            Txt_Tutorial2.text = "選択された下のスロットにセーブすると現在コーディネートされたものが見られます。\n\n但し、ドラッグ＆ドロップで動かしたアイテムは基本位置に変更されて見えます。";
        }
        else
        {
            Txt_Title.text = "[ Save / Load ]";
            Txt_Tutorial1.text = "In the save / load mode, drag & drop is not supported.";
            Txt_Tutorial2.text = "If you save current data to selected slot, the slot will show the contents that are currently decorated.\n";
            // As on page 4, the English text is split over two assignments, and the second is
            // appended with +=.
            Txt_Tutorial2.text += "However, items moved by drag and drop will be changed to default position.";
        }
    }

    void Page7()
    {
        // This is the last page, and OnClickNext returns before going past it.
        Img_Capture.sprite = Resources.Load<Sprite>("Tutorial/T7");
        GO_2.SetActive(false);
        Txt_Page.text = "7 / 7";

        if (Singleton.GAME_LANGUAGE.GAME_LANGUAGE_KOREAN == S_Singleton.GetLanguage())
        {
            Txt_Title.text = "[ 화면 저장 / 동영상 저장 ]";
            Txt_Tutorial1.text = "메뉴 → 전체화면 클릭 시 화면 하단에 화면 저장과 동영상 저장 버튼이 활성화 됩니다.";
            Txt_Tutorial2.text = "화면 저장 파일은 jpg, 동영상 저장 파일은 gif 로 다음 폴더에 저장됩니다.\n\n1. 화면 저장 : PastelGirl/Pictures\n2. 동영상 저장 : PastelGirl/Movies";
        }
        else if (Singleton.GAME_LANGUAGE.GAME_LANGUAGE_JAPANESE == S_Singleton.GetLanguage())
        {
            Txt_Title.text = "[ キャプチャー保存/Gifアニ保存 ]";
            Txt_Tutorial1.text = "メニュー→フルスクリーンをタッチすると、画面の下段にキャプチャー保存とGifアニ保存ボタンが活性化されます。";
            Txt_Tutorial2.text = "キャプチャー保存ファイルはjpg、Gifアニはgifで次のフォルダーに保存されます。\n\n1.キャプチャー保存: PastelGirl/Pictures\n2.Gifアニ保存: PastelGirl/Movies";
        }
        else
        {
            Txt_Title.text = "[ Screen Capture / Making a Movie ]";
            Txt_Tutorial1.text = "Menu → Fullscreen, you can see the screen capture button and the movie button at the bottom of the screen.";
            Txt_Tutorial2.text = "A screen capture file is saved in jpg and a movie file is saved in gif in the following folder.\n\n";
            // Appends the folder list to the first sentence, while the Korean and Japanese
            // versions set the same content in one assignment.
            Txt_Tutorial2.text += "1. Capture file : PastelGirl/Pictures\n2. Movie file : PastelGirl/Movies";
        }
    }
}

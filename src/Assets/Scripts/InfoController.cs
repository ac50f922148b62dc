using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class InfoController : MonoBehaviour {

    #region SINGLETON
    private Singleton S_Singleton;
    #endregion SINGLETON

    /// <summary>
    /// SoundsController Class
    /// </summary>
    public SoundsController SC_Sounds;

    public GameObject GO_Panel;
    public GameObject GO_Window;

    public GameObject GO_ButtonOkay;
    public GameObject GO_ButtonAccept;
    public GameObject GO_ButtonCancel;
    public GameObject GO_ButtonDeleteAllItems;
    public GameObject GO_ButtonDeleteSave;
    public GameObject GO_ButtonOverwrite;

    public Text Txt_Info;

    public GameController GC_Controller;

    public InAppController IAP_Controller;

    public SaveLoadController SL_Controller;

    /////////////////////////////////////////////////////////////////////////////////////////////
    private int    iWarning = -1;
    private bool   bDeleteAllItem;
    private bool   bDeleteSave;
    private bool   bOverWrite;

    /////////////////////////////////////////////////////////////////////////////////////////////
    void Awake () {

        S_Singleton = Singleton.instance;

        GO_ButtonOkay.SetActive          (false);
        GO_ButtonAccept.SetActive        (false);
        GO_ButtonCancel.SetActive        (false);
        GO_ButtonDeleteAllItems.SetActive(false);
        GO_ButtonDeleteSave.SetActive    (false);
        GO_ButtonOverwrite.SetActive     (false);
    }

    void OnDestroy() {

        S_Singleton               = null;

        SC_Sounds                 = null;
        GO_Panel                  = null;
        GO_Window                 = null;

        GO_ButtonOkay             = null;
        GO_ButtonAccept           = null;
        GO_ButtonCancel           = null;
        GO_ButtonDeleteAllItems   = null;      
        GO_ButtonDeleteSave       = null;
        GO_ButtonOverwrite        = null;

        Txt_Info                  = null;

        GC_Controller             = null;
        IAP_Controller            = null;
        SL_Controller             = null;
    }

    void OnEnable () {

        GO_Panel.SetActive(true);
    }

    void OnDisable () {

        GO_Panel.SetActive(false);

        GO_ButtonOkay.SetActive            (false);
        GO_ButtonAccept.SetActive          (false);
        GO_ButtonCancel.SetActive          (false);
        GO_ButtonDeleteAllItems.SetActive  (false);
        GO_ButtonDeleteSave.SetActive      (false);
        GO_ButtonOverwrite.SetActive       (false);

        if      (iWarning == (int)InfoType.Init)
            GC_Controller.Init();
        else if (iWarning == (int)InfoType.Exit)
            GC_Controller.Exit();

        iWarning = -1;

        if (bDeleteAllItem)
            GC_Controller.DeleteAllItems();
        bDeleteAllItem = false;

        if (bDeleteSave)
            SL_Controller.DeleteData();
        bDeleteSave = false;

        if (bOverWrite)
            SL_Controller.SaveData();
        bOverWrite = false;
    }
	
	// Update is called once per frame
	void Update () {

		if (S_Singleton.GetShowInfoPopup() && Input.GetKeyDown (KeyCode.Escape)) {

            OnClickClose();
        }
	}

    public void OnClickClose () {

        SC_Sounds.PlayClick();

        iWarning = -1;

        GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack).SetUpdate(true);
        GO_Window.GetComponent<Image>().DOFade(0f, 0.4f).SetEase(Ease.Linear).OnComplete(CallbackShowOff).SetUpdate(true);
    }

    public void CallbackShowOff () {

        // Time.timeScale
        Time.timeScale = 1f;

        S_Singleton.SetShowInfoPopup(false);

        // Obj Off
        GO_Window.SetActive (false);
    }

    #region ON
    public void OnClickWarning () {

        SC_Sounds.PlayClick();

        // DOTween
        GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack).SetUpdate(true);
        GO_Window.GetComponent<Image>().DOFade(0f, 0.4f).SetEase(Ease.Linear).OnComplete(CallbackShowOff).SetUpdate(true);
    }

    public void FailDelete () {

        // 팝업이 동작중임을 알림
        S_Singleton.SetShowInfoPopup(true);

        SC_Sounds.PlayWarning();

        // Time.timeScale
        Time.timeScale = 0f;

        // Obj On
        GO_Window   .SetActive(true);

        GO_ButtonOkay.SetActive(true);

        int iLanguage = S_Singleton.GetLanguage();

        // Init Text
        if      (iLanguage == (int)LANGUAGE.KO)
            Txt_Info.text = "앞머리, 표정, 배경은 제거할 수 없습니다.";
        else if (iLanguage == (int)LANGUAGE.JP)
            Txt_Info.text = "前髪、表情、背景は削除できません。";
        else
            Txt_Info.text = "Bangs, expressions and background can not be removed.";
    }

    public void Warning (int iParam) {

        // 팝업이 동작중임을 알림
        S_Singleton.SetShowInfoPopup(true);

        SC_Sounds.PlayClick();

        // Time.timeScale
        Time.timeScale = 0f;

        GO_Window.SetActive(true);

        GO_ButtonAccept.SetActive(true);
        GO_ButtonCancel.SetActive(true);

        iWarning = iParam;

        int iLanguage = S_Singleton.GetLanguage();

        switch (iParam) {

            case (int)InfoType.Init:
                // Init Text
                if      (iLanguage == (int)LANGUAGE.KO)
                    Txt_Info.text = "저장되지 않은 데이터는 모두 삭제됩니다.\n초기화 하겠습니까?";
                else if (iLanguage == (int)LANGUAGE.JP)
                    Txt_Info.text = "セーブしてないデータは全て削除されます。\n初期化しますか？";
                else
                    Txt_Info.text = "Any unsaved data will be deleted.\nDo you want to initialize?";
            break;

            case (int)InfoType.Exit:
                // Info Text
                if      (iLanguage == (int)LANGUAGE.KO)
                    Txt_Info.text = "저장되지 않은 데이터는 모두 삭제됩니다.\n게임을 종료하겠습니까?";
                else if (iLanguage == (int)LANGUAGE.JP)
                    Txt_Info.text = "セーブしてないデータは全て削除されます。\nゲームを終了しますか？";
                else
                    Txt_Info.text = "Any unsaved data will be deleted.\nDo you want to exit the game?";
            break;
        }
    }

    public void LimitItemMaxcount (int iMaxCount) {

        // 팝업이 동작중임을 알림
        S_Singleton.SetShowInfoPopup(true);

        SC_Sounds.PlayWarning();

        // Time.timeScale
        Time.timeScale = 0f;

        GO_Window.SetActive(true);

        GO_ButtonOkay.SetActive(true);

        int iLanguage = S_Singleton.GetLanguage();

        // Init Text
        if      (iLanguage == (int)LANGUAGE.KO)
            Txt_Info.text = "아이템 개수가 최대입니다.\n\n" + iMaxCount;
        else if (iLanguage == (int)LANGUAGE.JP)
            Txt_Info.text = "アイテムの数が最大です。\n\n" + iMaxCount;
        else
            Txt_Info.text = "Maximum number of items reaches.\n\n" + iMaxCount;
    }

    public void DeleteAllItems (int iParam) {

        // 팝업이 동작중임을 알림
        S_Singleton.SetShowInfoPopup(true);

        // Time.timeScale
        Time.timeScale = 0f;

        GO_Window.SetActive(true);

        GO_ButtonDeleteAllItems.SetActive(true);
        GO_ButtonCancel        .SetActive(true);

        int iLanguage = S_Singleton.GetLanguage();

        switch (iParam) {

            case 0:
                // Init Text
                if      (iLanguage == (int)LANGUAGE.KO)
                    Txt_Info.text = "모든 기타 아이템들을 삭제하겠습니까?";
                else if (iLanguage == (int)LANGUAGE.JP)
                    Txt_Info.text = "すべてのその他のアイテムを削除しますか？";
                else
                    Txt_Info.text = "Are you sure you want to delete all etc items?";
                break;

            case 1:
                // Init Text
                if      (iLanguage == (int)LANGUAGE.KO)
                    Txt_Info.text = "모든 말풍선을 삭제하겠습니까?";
                else if (iLanguage == (int)LANGUAGE.JP)
                    Txt_Info.text = "すべての吹き出しを削除しますか？";
                else
                    Txt_Info.text = "Are you sure you want to delete all speech bubbles?";
                break;

            case 2:
                // Init Text
                if      (iLanguage == (int)LANGUAGE.KO)
                    Txt_Info.text = "모든 글자를 삭제하겠습니까?";
                else if (iLanguage == (int)LANGUAGE.JP)
                    Txt_Info.text = "すべての文字を削除しますか？";
                else
                    Txt_Info.text = "Are you sure you want to delete all the letters?";
                break;
        }
    }

    public void DeleteSave () {

        // 팝업이 동작중임을 알림
        S_Singleton.SetShowInfoPopup(true);
        
        // Time.timeScale
        Time.timeScale = 0f;

        GO_Window.SetActive(true);

        GO_ButtonDeleteSave.SetActive(true);
        GO_ButtonCancel    .SetActive(true);

        int iLanguage = S_Singleton.GetLanguage();

        // Init Text
        if      (iLanguage == (int)LANGUAGE.KO)
            Txt_Info.text = "데이터를 삭제하겠습니까?";
        else if (iLanguage == (int)LANGUAGE.JP)
            Txt_Info.text = "データを削除しますか？";
        else
            Txt_Info.text = "Are you sure you want to delete the data?";
    }

    public void SaveOverwrite () {

        // 팝업이 동작중임을 알림
        S_Singleton.SetShowInfoPopup(true);
        
        // Time.timeScale
        Time.timeScale = 0f;

        GO_Window.SetActive(true);

        GO_ButtonOverwrite.SetActive(true);
        GO_ButtonCancel   .SetActive(true);

        int iLanguage = S_Singleton.GetLanguage();

        // Init Text
        if      (iLanguage == (int)LANGUAGE.KO)
            Txt_Info.text = "저장된 데이터가 있습니다.\n덮어쓰겠습니까?";
        else if (iLanguage == (int)LANGUAGE.JP)
            Txt_Info.text = "セーブされているデータがあります。\n上書きしますか？";
        else
            Txt_Info.text = "There is a saved data.\nDo you want to overwrite it?";
    }
    #endregion ON

    #region OnClick
    public void OnClickDeleteAllItems () {

        bDeleteAllItem = true;

        OnClickClose();
    }

    public void OnClickOverwrite () {

        bOverWrite = true;

        OnClickClose();
    }

    public void OnClickDeleteSaveData () {

        bDeleteSave = true;

        OnClickClose();
    }    
    #endregion OnClick

    public void LoadEmpty () {

        // 팝업이 동작중임을 알림
        S_Singleton.SetShowInfoPopup(true);
        
        // Time.timeScale
        Time.timeScale = 0f;

        GO_Window.SetActive(true);

        GO_ButtonOkay.SetActive(true);

        int iLanguage = S_Singleton.GetLanguage();

        // Init Text
        if      (iLanguage == (int)LANGUAGE.KO)
            Txt_Info.text = "저장된 데이터가 없습니다.";
        else if (iLanguage == (int)LANGUAGE.JP)
            Txt_Info.text = "セーブされているデータがありません。";
        else
            Txt_Info.text = "There is no saved data.";
    }

    public void InappPurchased () {

        // 팝업이 동작중임을 알림
        S_Singleton.SetShowInfoPopup(true);

        SC_Sounds.PlayWarning();

        GO_Window.SetActive(true);

        GO_ButtonOkay.SetActive(true);

        int iLanguage = S_Singleton.GetLanguage();

        // Init Text
        if      (iLanguage == (int)LANGUAGE.KO)
            Txt_Info.text = "이미 구매한 상품입니다.";
        else if (iLanguage == (int)LANGUAGE.JP)
            Txt_Info.text = "既に購入した商品です。";
        else
            Txt_Info.text = "It is already purchased item.";
    }

    public void FailBuyInapp (string sReason) {

        // 팝업이 동작중임을 알림
        S_Singleton.SetShowInfoPopup(true);

        SC_Sounds.PlayWarning();

        GO_Window.SetActive(true);

        GO_ButtonOkay.SetActive(true);

        int iLanguage = S_Singleton.GetLanguage();

        // Init Text
        if      (iLanguage == (int)LANGUAGE.KO)
            Txt_Info.text = "구매 실패하였습니다.\n\n" + sReason;
        else if (iLanguage == (int)LANGUAGE.JP)
            Txt_Info.text = "購入に失敗しました。\n\n" + sReason;
        else
            Txt_Info.text = "Failed to purchase.\n\n" + sReason;
    }
    
    public void CouponInputFail (int iParam) {

        // 팝업이 동작중임을 알림
        S_Singleton.SetShowInfoPopup(true);

        SC_Sounds.PlayWarning();

        GO_Window.SetActive(true);

        GO_ButtonOkay.SetActive(true);

        int iLanguage = S_Singleton.GetLanguage();

        switch (iParam) {

            case 0:
                // Init Text
                if      (iLanguage == (int)LANGUAGE.KO)
                    Txt_Info.text = "쿠폰 글자수는 10 개 입니다.";
                else if (iLanguage == (int)LANGUAGE.JP)
                    Txt_Info.text = "クーポンの文字数は１０文字です。";
                else
                    Txt_Info.text = "The number of coupon letter is 10.";
            break;

            case 1:
                // Init Text
                if      (iLanguage == (int)LANGUAGE.KO)
                    Txt_Info.text = "인터넷에 연결되어 있지 않습니다.";
                else if (iLanguage == (int)LANGUAGE.JP)
                    Txt_Info.text = "ネットワークに接続されていません。";
                else
                    Txt_Info.text = "Internet is not connected.";
            break;
        }
    }

    public void CouponSuccess (int iCoupon) {

        // 팝업이 동작중임을 알림
        S_Singleton.SetShowInfoPopup(true);

        GO_Window.SetActive(true);

        GO_ButtonOkay.SetActive(true);

        switch (iCoupon) {
            
            case (int)COUPON.CHAPTER2:
                IAP_Controller.SetInApp (0, 0);
                break;

            case (int)COUPON.PRINCE:
                IAP_Controller.SetInApp (4, 1);
                break;

            case (int)COUPON.INDIAN:
                IAP_Controller.SetInApp (1, 0);
                IAP_Controller.SetInApp (2, 0);
                break;

            case (int)COUPON.WITCH:
                IAP_Controller.SetInApp (0, 1);
                break;

            case (int)COUPON.PRINCESS:
                IAP_Controller.SetInApp (4, 2);
                break;

            case (int)COUPON.CHAPTER8:
                IAP_Controller.SetInApp (1, 1);
                IAP_Controller.SetInApp (2, 1);
                break;

            case (int)COUPON.MERMAID:
                IAP_Controller.SetInApp (4, 3);
                break;
        }      

        int iLanguage = S_Singleton.GetLanguage();

        // Init Text
        if      (iLanguage == (int)LANGUAGE.KO)
            Txt_Info.text = "의류들과 아이템들이 추가되었습니다.";
        else if (iLanguage == (int)LANGUAGE.JP)
            Txt_Info.text = "服やアイテムが追加されました。";
        else
            Txt_Info.text = "Clothes and items have been added.";
    }

    public void CouponAccessFail () {

        // 팝업이 동작중임을 알림
        S_Singleton.SetShowInfoPopup(true);

        SC_Sounds.PlayWarning();

        GO_Window.SetActive(true);

        GO_ButtonOkay.SetActive(true);

        int iLanguage = S_Singleton.GetLanguage();

        // Init Text
        if      (iLanguage == (int)LANGUAGE.KO)
            Txt_Info.text = "네트워크 오류가 발생했습니다.\n\n인터넷 연결 확인 후 다시 시도해 주세요.";
        else if (iLanguage == (int)LANGUAGE.JP)
            Txt_Info.text = "ネットワークえらーが発生しました。\n\nネットワーク接続を確認のうえ、再び試してください。";
        else
            Txt_Info.text = "Network error.\n\nPlease check your internet connection and try again.";
    }

    public void CouponFail (int iParam) {

        // 팝업이 동작중임을 알림
        S_Singleton.SetShowInfoPopup(true);

        SC_Sounds.PlayWarning();

        GO_Window.SetActive(true);

        GO_ButtonOkay.SetActive(true);

        int iLanguage = S_Singleton.GetLanguage();

        switch (iParam) {
            
            case -100:
                // Init Text
                if      (iLanguage == (int)LANGUAGE.KO)
                    Txt_Info.text = "'key'가 전송되지 않았습니다.";
                else if (iLanguage == (int)LANGUAGE.JP)
                    Txt_Info.text = "「KEY」が転送されませんでした。";
                else
                    Txt_Info.text = "'key' was not sent.";
                break;

            case -101:
                // Init Text
                if      (iLanguage == (int)LANGUAGE.KO)
                    Txt_Info.text = "'coupon'이 전송되지 않았습니다.";
                else if (iLanguage == (int)LANGUAGE.JP)
                    Txt_Info.text = "「COUPON」が転送されませんでした。";
                else
                    Txt_Info.text = "'coupon' was not sent.";
                break;

            case -102:
                // Init Text
                if      (iLanguage == (int)LANGUAGE.KO)
                    Txt_Info.text = "'id'가 전송되지 않았습니다.";
                else if (iLanguage == (int)LANGUAGE.JP)
                    Txt_Info.text = "「ID」が転送されませんでした。";
                else
                    Txt_Info.text = "'id' was not sent.";
                break;

            case -200:
                // Init Text
                if      (iLanguage == (int)LANGUAGE.KO)
                    Txt_Info.text = "존재하지 않는 API KEY입니다.";
                else if (iLanguage == (int)LANGUAGE.JP)
                    Txt_Info.text = "存在しないAPI KEYです。";
                else
                    Txt_Info.text = "'API Key' is not present.";
                break;

            case -201:
                // Init Text
                if      (iLanguage == (int)LANGUAGE.KO)
                    Txt_Info.text = "존재하지 않는 쿠폰입니다.";
                else if (iLanguage == (int)LANGUAGE.JP)
                    Txt_Info.text = "存在しないクーポンです。";
                else
                    Txt_Info.text = "This coupon is not present.";
                break;

            case -300:
                // Init Text
                if      (iLanguage == (int)LANGUAGE.KO)
                    Txt_Info.text = "쿠폰 사용 기간이 아닙니다.";
                else if (iLanguage == (int)LANGUAGE.JP)
                    Txt_Info.text = "クーポン使用期間ではありません。";
                else
                    Txt_Info.text = "It is not a period of coupon use.";
                break;

            case -301:
                // Init Text
                if      (iLanguage == (int)LANGUAGE.KO)
                    Txt_Info.text = "쿠폰 사용 불가 상태입니다.";
                else if (iLanguage == (int)LANGUAGE.JP)
                    Txt_Info.text = "クーポン使用不可状態です。";
                else
                    Txt_Info.text = "This coupon is not available.";
                break;

            case -302:
                // Init Text
                if      (iLanguage == (int)LANGUAGE.KO)
                    Txt_Info.text = "쿠폰을 이미 사용했습니다.";
                else if (iLanguage == (int)LANGUAGE.JP)
                    Txt_Info.text = "クーポン使用済みです。";
                else
                    Txt_Info.text = "This coupon is already used.";
                break;

            case -303:
                // Init Text
                if      (iLanguage == (int)LANGUAGE.KO)
                    Txt_Info.text = "이미 같은 종류의 쿠폰을 사용했습니다.";
                else if (iLanguage == (int)LANGUAGE.JP)
                    Txt_Info.text = "既に同じ種類のクーポンを使用しました。";
                else
                    Txt_Info.text = "You already used the same kind of coupon.";
                break;

            default:
                // Init Text
                if      (iLanguage == (int)LANGUAGE.KO)
                    Txt_Info.text = "알 수 없는 오류입니다.\n\n인터넷 연결 확인 후 다시 시도해 주세요.";
                else if (iLanguage == (int)LANGUAGE.JP)
                    Txt_Info.text = "不明なエラーです。\n\nネットワークな接続を確認して、再度お試しください。";
                else
                    Txt_Info.text = "Unknown error.\n\nPlease check your internet connection and try again.";
                break;
            }
    }


    public void CompletePicture () {

        #if UNITY_EDITOR
        return;
        #else
        // 팝업이 동작중임을 알림
        S_Singleton.SetShowInfoPopup(true);

        SC_Sounds.PlayClick();

        GO_Window.SetActive(true);

        GO_ButtonOkay.SetActive(true);

        int iLanguage = S_Singleton.GetLanguage();

        string sInfo = string.Empty;

        if      (iLanguage == (int)LANGUAGE.KO)
            sInfo = "PastelGirl/Pictures/";
        else if (iLanguage == (int)LANGUAGE.JP)
            sInfo = "PastelGirl/Pictures/";
        else
            sInfo = "PastelGirl/Pictures/";


        // Init Text
        if      (iLanguage == (int)LANGUAGE.KO)
            Txt_Info.text = "캡쳐 이미지는 다음 폴더에 저장되었습니다.\n\n" + sInfo;
        else if (iLanguage == (int)LANGUAGE.JP)
            Txt_Info.text = "キャプチャーイメージは次のフォルダーに保存されました。\n\n" + sInfo;
        else
            Txt_Info.text = "The captured image is saved in the following folder.\n\n" + sInfo;
        #endif
    }

    public void CompleteMovie () {

        #if UNITY_EDITOR
        return;
        #else
        // 팝업이 동작중임을 알림
        S_Singleton.SetShowInfoPopup(true);

        SC_Sounds.PlayClick();

        GO_Window.SetActive(true);

        GO_ButtonOkay.SetActive(true);

        int iLanguage = S_Singleton.GetLanguage();

        string sInfo = string.Empty;

        if      (iLanguage == (int)LANGUAGE.KO)
            sInfo = "PastelGirl/Movies/";
        else if (iLanguage == (int)LANGUAGE.JP)
            sInfo = "PastelGirl/Movies/";
        else
            sInfo = "PastelGirl/Movies/";

        // Init Text
        if      (iLanguage == (int)LANGUAGE.KO)
            Txt_Info.text = "동영상 파일은 다음 폴더에 저장되었습니다.\n\n" + sInfo;
        else if (iLanguage == (int)LANGUAGE.JP)
            Txt_Info.text = "Gifアニは次のフォルダーに保存されました。\n\n" + sInfo;
        else
            Txt_Info.text = "The movie file is saved in the following folder.\n\n" + sInfo;
        #endif
    }

    public void MovieFail () {

        // 팝업이 동작중임을 알림
        S_Singleton.SetShowInfoPopup(true);

        SC_Sounds.PlayWarning();

        GO_Window.SetActive(true);

        GO_ButtonOkay.SetActive(true);

        int iLanguage = S_Singleton.GetLanguage();

        // Init Text
        if      (iLanguage == (int)LANGUAGE.KO)
            Txt_Info.text = "동영상 파일 만들기가 실패하였습니다.\n\n나중에 다시 해주세요.";
        else if (iLanguage == (int)LANGUAGE.JP)
            Txt_Info.text = "Gifアニ作成に失敗しました。\n\nしばらくしてからもう一度お試しください。";
        else
            Txt_Info.text = "Failed to make a movie file.\n\nPlease try again later.";
    }
}

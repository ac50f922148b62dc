/*
 * Bridges to an Android Java plugin for storage permission checks. Start builds the plugin object
 * around Unity's current activity, except on the ONESTORE market, and CheckPermission passes a
 * flag to its CheckWriteExternalStorage method. The three Callback methods ignore their string
 * argument and start the matching picture, movie or share step in GameController.
 */
using UnityEngine;

public class PermissionCheck : MonoBehaviour
{
    private Singleton S_Singleton;
    public GameController GC_Controller;

    AndroidJavaClass unityPlayerClass = null;
    AndroidJavaObject currentActivity = null;
    AndroidJavaObject AndroidCall = null;

    void Start()
    {
        S_Singleton = Singleton.instance;

        if (Singleton.GAME_MARKET.GAME_MARKET_ONESTORE == S_Singleton.GetMarket())
        {
            return;
        }

        AndroidJNI.AttachCurrentThread();
        unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidCall = new AndroidJavaObject("com.syveria.plugin.PermissionCheck", currentActivity);
    }

    void OnDestroy()
    {
        S_Singleton = null;
        GC_Controller = null;
    }

    public void CheckPermission(int iFlag)
    {
        AndroidCall.Call("CheckWriteExternalStorage", iFlag);
    }

    public void CallbackPicture(string sFlag)
    {
        GC_Controller.ProcessPicture();
    }

    public void CallbackMoive(string sFlag)
    {
        GC_Controller.ProcessMovie();
    }

    public void CallbackShare(string sFlag)
    {
        GC_Controller.ProcessShare();
    }
}

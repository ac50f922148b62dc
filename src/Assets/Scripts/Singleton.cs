/*
 * Keeps one object alive across scenes that loads player settings from ObscuredPrefs, drives the
 * music source and the listener volume, and prepares a hidden top banner unless ads are turned
 * off. Other scripts read and change this state through the static instance. The setters for data,
 * ads, tutorial, notice and game ID save at once. Volume and language are only written, and reach
 * storage on pause. Popup flags live in memory only.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using CodeStage.AntiCheat.ObscuredTypes;

using GoogleMobileAds.Api;

public class Singleton : MonoBehaviour
{
	/// <summary>
	/// Set by the first Awake, so it points at the object that survives.
	/// </summary>
	public static Singleton instance;

	// 마켓 (0 : 구글, 1 : 원스토어, 2 : 애플)
	public static class GAME_MARKET
	{
		public const int GAME_MARKET_ONESTORE = 1;
	}

	// 언어 (1 : 일본어, 2 : 한국어)
	public static class GAME_LANGUAGE
	{
		public const int GAME_LANGUAGE_JAPANESE = 1;
		public const int GAME_LANGUAGE_KOREAN = 2;
	}

	private BannerView bannerView;
	private AdRequest request;

	private string adUnitIdBanner = string.Empty;
	private ObscuredInt iMarket = 0;

	private int iDisplayRate;
	private ObscuredBool bNoAds = false;
	private ObscuredFloat fMusicVolume;
	private ObscuredFloat fSoundVolume;

	private AudioSource AS_Music;

	private ObscuredInt iLanguage;
	private ObscuredInt iCurrentData;

	private ObscuredBool bTutorial = true;
	private ObscuredString sGameID;
	private ObscuredBool bNoticeReady = true;

	private ObscuredBool bShowInAppPopup = false;
	private ObscuredBool bShowSettingPopup = false;
	private ObscuredBool bShowInfoPopup = false;
	private ObscuredBool bShowTutorialPopup = false;
	private ObscuredBool bShowReviewPopup = false;
	private ObscuredBool bShowNoticePopup = false;

	Singleton() { }

	void Awake()
	{
		// ReferenceEquals skips Unity's overloaded null check, so a destroyed instance still
		// counts as set.
		if (ReferenceEquals(instance, null))
		{
			instance = this;
		}
		else if (!ReferenceEquals(instance, this))
		{
			// A second copy removes its whole GameObject and returns before DontDestroyOnLoad.
			Destroy(gameObject);
			return;
		}

		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		fInit();

		// fInit has already set the market to 0 and read NoAds, so anyone with NoAds stored as
		// true gets no banner.
		if (!bNoAds && iMarket < 3)
		{
			if (iMarket == 2)
			{
				adUnitIdBanner = "ca-app-pub-0000000000000000/0000000000";
			}
			else
			{
				adUnitIdBanner = "ca-app-pub-0000000000000000/1111111111";
			}

			MobileAds.Initialize(adUnitIdBanner);
			bannerView = new BannerView(adUnitIdBanner, AdSize.Banner, AdPosition.Top);
			request = new AdRequest.Builder().Build();

			bannerView.LoadAd(request);
			// The banner loads at Start but stays hidden until ShowBannerAD is called.
			HideBannerAD();
		}
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			// SetMusicVolume, SetSoundVolume and SetLanguage do not call Save, so pausing is when
			// their values are written to storage.
			ObscuredPrefs.Save();
		}
	}

	// 초기값 세팅
	public void fInit()
	{
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;

		iMarket = 0;

		// The width/height ratio is rounded up to two decimals with invariant formatting so the
		// decimal point is always '.'. For example, 1000x1600 gives 0.625, which rounds to "0.63"
		// and sets 1. 720x1080 gives 0.6667, which becomes "0.67" and sets 2. 1080x1920 gives
		// "0.57", which matches neither and leaves the field at its previous value, 0 at first.
		float fDisplayRate = (float)Screen.width / (float)Screen.height;
		string sDisplayRate = (Mathf.Ceil(fDisplayRate * 100f) / 100f).ToString(System.Globalization.CultureInfo.InvariantCulture);
		if (sDisplayRate.Equals("0.63"))
		{
			iDisplayRate = 1;
		}
		else if (sDisplayRate.Equals("0.67"))
		{
			iDisplayRate = 2;
		}

		// Both volumes default to full (1) on first run.
		fMusicVolume = ObscuredPrefs.GetFloat("MusicVolume", 1);
		fSoundVolume = ObscuredPrefs.GetFloat("SoundVolume", 1);

		string sSystemLanguage = Application.systemLanguage.ToString();

		if (sSystemLanguage.Equals("Korean"))
		{
			// The system language only chooses the default, so a stored Language value always
			// wins. Systems other than Korean or Japanese default to 0.
			iLanguage = ObscuredPrefs.GetInt("Language", GAME_LANGUAGE.GAME_LANGUAGE_KOREAN);
		}
		else if (sSystemLanguage.Equals("Japanese"))
		{
			iLanguage = ObscuredPrefs.GetInt("Language", GAME_LANGUAGE.GAME_LANGUAGE_JAPANESE);
		}
		else
		{
			iLanguage = ObscuredPrefs.GetInt("Language", 0);
		}

		iCurrentData = ObscuredPrefs.GetInt("CurrentData", 0);
		bNoAds = ObscuredPrefs.GetBool("NoAds", false);
		bTutorial = ObscuredPrefs.GetBool("Tutorial", true);
		// The key NoticeReady2 must match the one SetNoticeReady writes.
		bNoticeReady = ObscuredPrefs.GetBool("NoticeReady2", true);
		sGameID = ObscuredPrefs.GetString("GameID", "guest");

		bShowInAppPopup = false;
		bShowSettingPopup = false;
		bShowInfoPopup = false;
		bShowTutorialPopup = false;
		bShowReviewPopup = false;
		bShowNoticePopup = false;

		// Uses the first AudioSource on this object, so the component order matters.
		AS_Music = GetComponents<AudioSource>()[0];
		// Music ignores AudioListener.volume, which holds the sound-effect volume, so the two
		// settings stay independent.
		AS_Music.ignoreListenerVolume = true;
		AudioListener.volume = fSoundVolume;
		if (AS_Music.ignoreListenerVolume)
		{
			AS_Music.volume = fMusicVolume;
		}
	}

	public void ShowBannerAD()
	{
		if (bannerView != null)
		{
			bannerView.Show();
		}
	}

	public void HideBannerAD()
	{
		if (bannerView != null)
		{
			bannerView.Hide();
		}
	}

	public void PlayMusic()
	{
		// In any other scene the previous clip is kept and played again.
		if (SceneManager.GetActiveScene().name == "01.Intro" || SceneManager.GetActiveScene().name == "02.Main")
		{
			AS_Music.clip = Resources.Load<AudioClip>("Music/Main");
		}
		else if (SceneManager.GetActiveScene().name == "04.Game")
		{
			AS_Music.clip = Resources.Load<AudioClip>("Music/Game");
		}

		AS_Music.Play();
	}

	public void StopMusic()
	{
		AS_Music.Stop();
	}

	public bool IsPlayMusic()
	{
		return AS_Music.isPlaying;
	}

	public void SetMusicVolume(ObscuredFloat fParam)
	{
		fMusicVolume = fParam;
		if (AS_Music.ignoreListenerVolume)
		{
			AS_Music.volume = fMusicVolume;
		}
		ObscuredPrefs.SetFloat("MusicVolume", fMusicVolume);
	}

	public void SetSoundVolume(ObscuredFloat fParam)
	{
		fSoundVolume = fParam;
		AudioListener.volume = fSoundVolume;
		ObscuredPrefs.SetFloat("SoundVolume", fSoundVolume);
	}

	public void SetLanguage(ObscuredInt iParam)
	{
		iLanguage = iParam;
		ObscuredPrefs.SetInt("Language", iLanguage);
	}

	/// <summary>
	/// These popup flags are not saved and are reset to false by fInit.
	/// </summary>
	public void SetShowInAppPopup(ObscuredBool bParam)
	{
		bShowInAppPopup = bParam;
	}

	public void SetShowSettingPopup(ObscuredBool bParam)
	{
		bShowSettingPopup = bParam;
	}

	public void SetShowInfoPopup(ObscuredBool bParam)
	{
		bShowInfoPopup = bParam;
	}

	public void SetShowTutorialPopup(ObscuredBool bParam)
	{
		bShowTutorialPopup = bParam;
	}

	public void SetShowReviewPopup(ObscuredBool bParam)
	{
		bShowReviewPopup = bParam;
	}

	public void SetShowNoticePopup(ObscuredBool bParam)
	{
		bShowNoticePopup = bParam;
	}

	/// <summary>
	/// Saves at once, unlike the volume and language setters.
	/// </summary>
	public void SetCurrentData(ObscuredInt iParam)
	{
		iCurrentData = iParam;
		ObscuredPrefs.SetInt("CurrentData", iCurrentData);
		ObscuredPrefs.Save();
	}

	public void SetNoAds(ObscuredBool bParam)
	{
		bNoAds = bParam;
		ObscuredPrefs.SetBool("NoAds", bNoAds);
		ObscuredPrefs.Save();
	}

	public void SetTutorial(ObscuredBool bParam)
	{
		bTutorial = bParam;
		ObscuredPrefs.SetBool("Tutorial", bTutorial);
		ObscuredPrefs.Save();
	}

	public void SetNoticeReady(ObscuredBool bParam)
	{
		bNoticeReady = bParam;
		ObscuredPrefs.SetBool("NoticeReady2", bNoticeReady);
		ObscuredPrefs.Save();
	}

	public void SetGameID(ObscuredString sParam)
	{
		sGameID = sParam;
		ObscuredPrefs.SetString("GameID", sGameID);
		ObscuredPrefs.Save();
	}

	public ObscuredInt GetMarket()
	{
		return iMarket;
	}

	public int GetDisplayRate()
	{
		return iDisplayRate;
	}

	public ObscuredFloat GetMusicVolume()
	{
		return fMusicVolume;
	}

	public ObscuredFloat GetSoundVolume()
	{
		return fSoundVolume;
	}

	public ObscuredInt GetLanguage()
	{
		return iLanguage;
	}

	public ObscuredBool GetShowInAppPopup()
	{
		return bShowInAppPopup;
	}

	public ObscuredBool GetShowSettingPopup()
	{
		return bShowSettingPopup;
	}

	public ObscuredBool GetShowInfoPopup()
	{
		return bShowInfoPopup;
	}

	public ObscuredBool GetShowTutorialPopup()
	{
		return bShowTutorialPopup;
	}

	public ObscuredBool GetShowReviewPopup()
	{
		return bShowReviewPopup;
	}

	public ObscuredBool GetShowNoticePopup()
	{
		return bShowNoticePopup;
	}

	public ObscuredInt GetCurrentData()
	{
		return iCurrentData;
	}

	public ObscuredBool GetNoAds()
	{
		return bNoAds;
	}

	public ObscuredBool GetTutorial()
	{
		return bTutorial;
	}

	public ObscuredBool GetNoticeReady()
	{
		return bNoticeReady;
	}
	
	public ObscuredString GetGameID()
	{
		return sGameID;
	}
}

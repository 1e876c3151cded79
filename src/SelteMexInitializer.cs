using UnityEngine;
using SelteMex;
public class SelteMexInitializer : PELDERIXNetworkHandlerDelegate
{

	public enum OrientationEnum { //Must match Orientation Setting in ads.xml
		LandScape,
		Portriat
	}

    /// <summary>
    /// Unity stores enum fields as numbers, so add new values at the end.
    /// </summary>
    public enum BrandEnum { //DO NOT FORGET
        None,
        PELDERIX,
        MG,
        TL,
        TGP,
        WP,
        IDS
    }

	public string appPackage; //Google App Directory name (coping)
	public string appName; //Name you calling your App

	public string AppVersion; //Version
	public string iOSGameID; //Use this to manually use your iOSID instead of sending it through
    public OrientationEnum ScreenOrientation; //Select the game orientation
    public BrandEnum Brand = BrandEnum.None;
    int orientationValue;

	public bool testModeEnabled; //Enables Test Mode To get test functions of ads. Use this when needed. Don't leave it on for the final built APK

	//Toggles
	public bool DisplayBanner; //Show Banner On this scene
	public bool DisplayInterestitial; //Show Intestitial On this Scene
	public bool BackToMenuInter; //Show Interstitial when returning
	public bool getDemographics; //Show Demographics False to off
	public bool enableRemarketing = false;
	public string RemarketingTag = string.Empty;
    public bool logMainMenu;

	//Local Notifications
	public bool EnableLocalNotification;
	public string NotificationText; //Text you want to send when tell them I miss you
	public int HoursDelay; //How many hours you want to delay it

    private static string fullClassName = "net.agasper.unitynotification.UnityNotificationManager";
    private static string mainActivityClassName = "com.sdk.unity.Unity3dPlayerProxyActivity";
    /// <summary>
    /// Static, so it survives scene reloads: only the first Start in the process counts as app
    /// launch, and later visits to this scene count as returning to the menu.
    /// </summary>
    static bool isAppLaunch = true; //Init First Screen on app Launch

	void Start () {
       
		// tell AdIDs what the iOSGameID needs to be - needs to be called before initializing ads
        AdIDs.iOSGameID = iOSGameID;

        // Any value other than LandScape maps to portrait.
        if (ScreenOrientation == OrientationEnum.LandScape)
        {
            orientationValue = MelrovikAds.ScreenOrientation_Landscape;
        }
        else
        {
            orientationValue = MelrovikAds.ScreenOrientation_Portrait;
        }

        if (Brand == BrandEnum.None)
        {
            Debug.Log("Brand Not Set, Please send Brand in Initializer.");
        } 
        else
        {
            // Each string matches its enum name. A new BrandEnum value needs its own branch here,
            // or AdIDs.Brand is left unchanged.
            if (Brand == BrandEnum.PELDERIX)
            {
                AdIDs.Brand = "PELDERIX";
            }
            else if (Brand == BrandEnum.MG)
            {
                AdIDs.Brand = "MG";
            }
            else if (Brand == BrandEnum.TL)
            {
                AdIDs.Brand = "TL";
            }
            else if (Brand == BrandEnum.TGP)
            {
                AdIDs.Brand = "TGP";
            }
            else if (Brand == BrandEnum.WP)
            {
                AdIDs.Brand = "WP";
            }
            else if (Brand == BrandEnum.IDS)
            {
                AdIDs.Brand = "IDS";
            }
        }

        // Configured once per process. The handler reports back through NetworkCallSuccess or
        // NetworkCallFailure.
        if (!MelrovikAds.melrovikAdsSdk_initialized){
            Screen.sleepTimeout = SleepTimeout.NeverSleep; //turn off sleep timeout for creating duration adjust after done
            var handler = new NetworkHandler(this);
            MelrovikAds.configAds(testModeEnabled, appPackage, appName, AppVersion, handler, orientationValue, getDemographics, enableRemarketing, RemarketingTag); //setup the base for which ads come from
            Debug.Log("Config Ads.");
        }
		if (DisplayBanner) {
			MelrovikAds.getBanner ("MainMenu", MelrovikAds.BannerTopLeftPosition, true); 
		}
		if (DisplayInterestitial && isAppLaunch) {
			MelrovikAds.getInterestitial("MainMenu");
		}

		if (!isAppLaunch && BackToMenuInter) {
			MelrovikAds.getInterestitial ("BackToMenu");
		}
		// Cleared only after both interstitial checks, so the launch and back-to-menu cases each
		// see the value from before this visit.
		isAppLaunch = false;

        if (logMainMenu)
            MelrovikAds.logScreen("MainMenu");


		//Place Local Notifications
		if (EnableLocalNotification && NotificationText.Length > 0 ){
			//Debug Mode On
			if (UtilsPelderixSdk.isDebugOn == true){
				// Debug builds fire after 120 seconds and repeat every 120 seconds.
				SendRepeatingNotification (1, 120, 120, "app_icon", appName, "TEST NOTIFICATION. DEBUG MODE IS ON.", new Color32 (0xff, 0x44, 0x44, 0xff), true, true, true, "");
				Debug.Log ("Test Notification Call Sent.");
			} else {
				// Hours to seconds, e.g. HoursDelay 24 gives 86400 for both the first delay and
				// the repeat interval.
				SendRepeatingNotification (1, HoursDelay * 60 * 60, HoursDelay * 60 * 60, "app_icon", appName, NotificationText, new Color32 (0xff, 0x44, 0x44, 0xff), true, true, true, "");
			}
		}

	}

	public static void SendRepeatingNotification(int id, long delay, long timeout, string iconName, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "")
	{
		AndroidJavaClass notificationManager = new AndroidJavaClass (fullClassName);
		if (notificationManager != null)
		{
						// Delay and timeout arrive in seconds and are sent as milliseconds. The
						// color is packed as 0xRRGGBB with alpha dropped, e.g. (0xff,0x44,0x44)
						// gives 16729156.
						notificationManager.CallStatic("SetRepeatingNotification", new object[]{ id,
					delay * 1000, title, message, message, timeout * 1000,
							sound?1:0, vibrate?1:0, lights?1:0, iconName, iconName,
							bgColor.r * 256 * 256 + bgColor.g * 256 + bgColor.b,
					mainActivityClassName});
		}
	}

	public override void NetworkCallFailure(string errorMsg) {
		Debug.Log (errorMsg);
		// Init still runs on failure, with null instead of response data.
		MelrovikAds.init (null);
	}

	public override void NetworkCallSuccess(string data) {
		MelrovikAds.init (data);
	}
    void OnApplicationPause(bool isPaused)
    {
        MelrovikAds.onApplicationPause(isPaused);
    }

    void onApplicationResume(bool isPaused)
    {
        if (isPaused)
        {
            MelrovikAds.onApplicationResume();
        }
    }

}

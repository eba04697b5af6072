/*
 * Once at start, asks the Android UI mode service through JNI whether the activity runs in
 * television mode, and stores the answer in PlayerPrefs under "AndroidTV" as 1 or 0 so other code
 * can read it without calling into Java.
 */
using UnityEngine;

public class AndroidTVController : MonoBehaviour {
	
	private void Start() { 
		AndroidTVCheck ();
	}
	
	private void Update() {
		
	}
	
	private void AndroidTVCheck() {
		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");

		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");

		AndroidJavaClass contextClass = new AndroidJavaClass ("android.content.Context");
		AndroidJavaObject uiModeService = contextClass.GetStatic<AndroidJavaObject> ("UI_MODE_SERVICE");
		// getSystemService expects the service name, so the constant is read from Context rather
		// than typed.
		AndroidJavaObject uiModeManager = currentActivity.Call<AndroidJavaObject> ("getSystemService", uiModeService);

		//检测是否是TV
		int currentModeType = uiModeManager.Call<int>("getCurrentModeType");

		AndroidJavaClass configurationClass = new AndroidJavaClass ("android.content.res.Configuration");
		int televisionModeType = configurationClass.GetStatic<int>("UI_MODE_TYPE_TELEVISION");

		if (televisionModeType == currentModeType) {
			Debug.Log ("This is an AndroidTV device");
			PlayerPrefs.SetInt ("AndroidTV", 1); 
		} else {
			Debug.Log ("This is NOT an AndroidTV device");
			PlayerPrefs.SetInt ("AndroidTV", 0);
		}
	}
}

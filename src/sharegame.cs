/*
 * Opens the Android share sheet with a plain-text message when the button on the same object is
 * clicked, using a listener added in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class sharegame : MonoBehaviour
{
	void Start () {
        GetComponent<Button>().onClick.AddListener(() => { share(); });
	}
	
	void share () {
        // On any other platform the click does nothing, because the Java classes used below exist
        // only on Android.
        if (Application.platform != RuntimePlatform.Android)
            return;
        string subject = "Play Dot fight.. https://play.google.com/store/apps/details?id=com.telvatro.dotfight";
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        // The Intent setters return the intent itself, so they are called with an object return
        // type.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Play Dot fight");
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        // The send intent is started from the activity of the running Unity player.
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
}

/*
 * Opens a prefilled score post on Twitter or Facebook in the browser through Application.OpenURL,
 * reading the score from the game manager's shared instance at the moment of the call.
 */
using UnityEngine;

public class SocialShare : MonoBehaviour {

    /// <summary>
    /// Read on every use, so a share made after the score changes carries the new value.
    /// </summary>
    private float finalScore { get { return GameManager.instance.finalScore; } }

    private string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
    private string TWITTER_LANGUAGE = "en";
    private string textToDisplay = "Check out my amazing Sigi hi-score! See if you can do better than: ";
    private string TwitterLink = "https://play.google.com/store/apps/details?id=com.example.sigi";

    private string AppID = "YOUR_FACEBOOK_APP_ID";
    private string Link = "https://play.google.com/store/apps/details?id=com.example.sigi";
    private string Picture = "https://media.example/sigi-screenshot.png";
    private string Caption = "Check out my amazing Sigi hi-score! See if you can do better than: ";
    private string Description = "You have fond memories of Super Mario World and Ghosts n' Goblins? Then set out to save Melusina with Knight Sigi!";

    public void ShareScoreOnTwitter()
    {
        // The message and the link are escaped separately, while the score is appended between
        // them as plain digits. The newline before the link is escaped too, so it survives inside
        // the query string.
        Application.OpenURL(TWITTER_ADDRESS +
            "?text=" + WWW.EscapeURL(textToDisplay) + finalScore +
            WWW.EscapeURL("\n" + TwitterLink) +
            "&amp;lang=" + WWW.EscapeURL(TWITTER_LANGUAGE));
        Debug.Log("Final score is " + finalScore);
    }

    public void ShareScoreOnFacebook()
    {
        // The score is placed right after the caption text and is followed by a percent sign.
        Application.OpenURL("https://www.facebook.com/dialog/feed?app_id=" + AppID +
            "&link=" + Link + "&picture=" + Picture +
            "&caption=" + Caption + finalScore + "%" +
            "&description=" + Description);
    }
}

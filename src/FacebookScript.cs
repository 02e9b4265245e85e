/*
 * Initialises the Soomla profile service on Start and offers a Facebook status dialog prefilled
 * with the store link. The other methods open fixed Twitter, web and YouTube pages through
 * Application.OpenURL.
 */
using UnityEngine;
using Soomla.Profile;

public class FacebookScript : MonoBehaviour {

    void Start() {
        SoomlaProfile.Initialize();
    }

    public void FacebookShare() {
        SoomlaProfile.UpdateStatusDialog(Provider.FACEBOOK, "https://play.google.com/store/apps/details?id=com.example.endlessnumbers", null, null);
        Debug.Log("facebook share");
    }

    public void TwitterPage() {
        Application.OpenURL("https://twitter.com/ExampleStudio");
    }
    public void TalneTorPage() {
        Application.OpenURL("http://www.studio.example/");
    }
    public void YoutubePage() {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }
}

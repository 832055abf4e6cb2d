using UnityEngine;

/// <summary>
/// Handles switching from an app to the specific social networking page
/// On iPhone it tries to load the Facebook application and may load the
/// browser as well using the link to the Facebook page; other platforms
/// load the browser directly
/// </summary>
public class SocialNetworkManager : MonoBehaviour
{
    public enum SocialNetwork
    {
        Facebook,
        Twitter,
        Website
    } //List of Social Network engines that may be used

    public SocialNetwork socialNetwork; //the current engine used

    private string facebookApp = "fb://page/examplegamepage"; //App to load
    private string facebookAddress = "https://www.facebook.com/examplegamepage"; //Webpage to load in case the app doesn't load

    bool leftApp;

    void OnApplicationPause(bool paused)
    {
        if (paused)
            leftApp = true;
    }

    private void OnPress(bool isTapDown)
    {
        if (isTapDown)
        {
            SoundManager.GetInstance().PlayClicked();
        }
    }

    /// <summary>
    /// Contains the Switching Logic
    /// </summary>
    private void OnClick()
    {
        switch (socialNetwork)
        {
            case SocialNetwork.Facebook:
                {
                    // If the app link opens the Facebook app, the game is paused; if it is not paused
                    // within a second of real time, the link failed, so the web page is opened.
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        leftApp = false;
                        Application.OpenURL(facebookApp);
                        BaseManager<CoroutineManager>.Instance.Init(delegate
                        {
                            if (!leftApp)
                                Application.OpenURL(facebookAddress);
                        }, 1f);
                    }
                    else if (Application.platform == RuntimePlatform.Android)
                    {
                        Application.OpenURL(facebookAddress);
                    }
                }
                break;
            case SocialNetwork.Twitter:
                {
                    Application.OpenURL("https://twitter.com/search?q=%23examplegamemobile");
                }
                break;
            case SocialNetwork.Website:
                {
                    Application.OpenURL("http://game.example/");
                }
                break;
        }
    }
}

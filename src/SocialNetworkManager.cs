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
                    // The web page opens if no more than 1 second has passed since this time was
                    // taken. Both calls run in the same frame, so the browser link is also opened
                    // after the app link.
                    float currentTime = Time.timeSinceLevelLoad;

                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        Application.OpenURL(facebookApp);

                        if (Time.timeSinceLevelLoad - currentTime <= 1f)
                        {
                            Application.OpenURL(facebookAddress);
                        }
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

using UnityEngine;
using System.Collections;

public class DownloadObbExample : MonoBehaviour {
    IEnumerator Start() {
        // Ensures this scene starts unpaused whatever time scale an earlier scene left.
        Time.timeScale = 1.0f;
        if(Application.platform == RuntimePlatform.Android && !Debug.isDebugBuild)
        {
            string expPath = GooglePlayDownloader.GetExpansionFilePath();
            string mainPath = null;
            if(expPath == null)
            {
                // With no expansion path it only prints and moves on to the scene load.
                print ("error");
            }
            else 
            {
                mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
                if(mainPath == null)
                {
                    GooglePlayDownloader.FetchOBB();
                    // The polling has no upper bound, so the scene load below waits until the path
                    // exists.
                    while(true) {
                        yield return new WaitForSeconds(0.5f);
                        mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
                        if(mainPath != null)  {
                            break;
                        }
                    }
                    string uri = "file://" + mainPath;
                    WWW www = WWW.LoadFromCacheOrDownload(uri, 0);
                    yield return www;
                }
            }
        }

        // 初期化の待ち画面へ遷移
        GameObject go = new GameObject();
        go.AddComponent<ErrorReporter>();
        go.name = "ErrorReporter";

        DontDestroyOnLoad(go);
        Application.LoadLevel("InitInit");
    }
}

/*
 * Splash step: shows a native ad and a top-left banner on start, then after 6 seconds loads
 * build-index scene 1 and hides both ads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{ 
    void Start ()
    {
        Invoke("next", 6f);
        AdsManager.Instance.native_admob();
        AdsManager.Instance.ShowBannerAtTopLeft();
    }
    void next ()
    {
        SceneManager.LoadScene (1);
        AdsManager.Instance.HideBanner_native();
        AdsManager.Instance.HideBanner();
    }
}

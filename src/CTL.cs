/*
 * Button handlers: loading a scene first shows an interstitial ad, then starts the load and clears
 * setWin._yWin. Exit quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CTL : MonoBehaviour {

    public void LoadScene(string name)
    {
        ShowAdmob.Instance.ShowInterstitial();
        SceneManager.LoadScene(name);
        setWin._yWin = 0;
    }
    public void Exit()
    {
        Application.Quit();
    }
}

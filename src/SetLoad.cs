/*
 * loadlv advances the saved level by one (e.g. 4 to 5), shows an interstitial and loads scene
 * Level1. OnClick loads Level1 without changing the level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SetLoad : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	void OnClick()
    {
        SceneManager.LoadScene("Level1");
    }
	public void loadlv()
	{
        UnDestroy._lv = UnDestroy._instance._getLevel() + 1;
        UnDestroy._instance._setLevel(UnDestroy._lv);
        ShowAdmob.Instance.ShowInterstitial();
        SceneManager.LoadScene("Level1");

    }
}

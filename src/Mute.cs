/*
 * Menu controller for sound and music toggles, sliding option and exit panels, and a rewarded ad
 * that adds one stored hint. The toggles keep their state in static ints, so it survives scene
 * reloads, and they route muting through the UnDestroy and unDestroyMusic instances. Panels slide
 * with iTween: each show call snaps a helper object into place, tweens the panel, then a coroutine
 * starts a slower tween to its resting height. The Escape key opens the exit panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Mute : MonoBehaviour
{
    /// <summary>
    /// Music toggle state: 0 while music plays, 1 while muted. It is public static, so any scene's
    /// copy of this script reads the same value.
    /// </summary>
    public static int _checkmute = 0;
    /// <summary>
    /// Sound-effect toggle state with the same 0/1 meaning. It is static, so every copy of this
    /// script flips the same value.
    /// </summary>
    private static int _checkmute2;
    public GameObject _volum;
    public GameObject _muteVolum;
    public GameObject _Music;
    public GameObject _muteMusicz;
    public GameObject _panel;
    public GameObject _pnl;
    public GameObject _pnlExit;
    public GameObject _panelExit;

    void Start()
    {
        
    }

    

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            _showExitMenu();
        }
    }
    public void _muteSound()
    {
        
        // Each press flips the state. From 0 it mutes the effect source and shows _volum; from 1
        // it plays a click, unmutes and swaps the icons back.
        if(_checkmute2 == 0)
        {
            _checkmute2 = 1;
            _volum.SetActive(true);
            _muteVolum.SetActive(false);
            UnDestroy._instance._mute();
        }
        else
        {
            _checkmute2 = 0;
            _volum.SetActive(false);
            _muteVolum.SetActive(true);
            UnDestroy._instance._Click();
            UnDestroy._instance._unMute();
        }
    }
    public void _muteMusic()
    {
        
        // The same flip for music: _Music is shown while muted and _muteMusicz while music plays.
        if(_checkmute == 0)
        {
            _checkmute = 1;
            _muteMusicz.SetActive(false);
            _Music.SetActive(true);
            unDestroyMusic._instance._mute();
        }
        else
        {
            _checkmute = 0;
            _muteMusicz.SetActive(true);
            _Music.SetActive(false);
            unDestroyMusic._instance._unMute();
        }
    }
    public void _click()
    {
        UnDestroy._instance._Click();

    }

    public void _showPanelOptionMenu()
    {

        ShowAdmob.Instance.ShowInterstitial();
        _pnl.transform.position = new Vector3(0f, 0f, 0f);
        // The panel first rises toward y 5 over 0.7 s. _settlePanelOptionMenu then starts a second
        // tween toward y 1 after 0.2 s.
        iTween.MoveTo(_panel, new Vector3(0f, 5f, 0f), 0.7f);
        StartCoroutine(_settlePanelOptionMenu());

    }
    public void _hidePanelOptionMenu()
    {
        // Hiding moves _pnl instantly and _panel by tween to y -12, below both showing heights.
        _pnl.transform.position = new Vector2(0f, -12f);
        iTween.MoveTo(_panel, new Vector2(0f, -12f), 0.5f);
        

    }
    public void _showExitMenu()
    {
        _panelExit.transform.position = new Vector3(0f, 0f, 0f);
        // The exit panel first heads to y 2. _settlePanelExit retargets it to y 0 after 0.2 s.
        iTween.MoveTo(_pnlExit, new Vector3(0f, 2f, 0f), 0.5f);
        StartCoroutine(_settlePanelExit());
    }
    public void _hidePanelExit()
    {
        // Both exit objects go to y 12, above the positions used when the exit panel is shown.
        _panelExit.transform.position = new Vector2(0f, 12f);
        iTween.MoveTo(_pnlExit, new Vector2(0f, 12f), 0.5f);

       
    }
    public void _loadFB()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio");
    }
    IEnumerator _settlePanelOptionMenu()
    {
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(_panel, new Vector3(0f, 1f, 0f), 1.7f);
    }
    IEnumerator _settlePanelExit()
    {
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(_pnlExit, new Vector3(0f, 0f, 0f), 1.5f);
    }
    public void _drainHint()
    {
        // The listener runs callcompleteadsrewarded. AdManager.ShowAd receives it, with an empty
        // string as the second argument, and decides when it fires.
        UnityEngine.Events.UnityEvent CallBackAdsRewarded = new UnityEngine.Events.UnityEvent();
            CallBackAdsRewarded.AddListener(() =>
            {
                callcompleteadsrewarded();
            });
        AdManager.Instance.ShowAd(CallBackAdsRewarded, string.Empty);
    }
     void callcompleteadsrewarded()
    {
        // Reads the saved count, which is 10 if it was never saved, adds one and writes it back;
        // for example, 10 becomes 11. UnDestroy._hint keeps a copy of the new value.
        UnDestroy._hint = UnDestroy._instance._getNumOfHint() + 1;
        UnDestroy._instance._setNumOfHint(UnDestroy._hint);
       
    }

}

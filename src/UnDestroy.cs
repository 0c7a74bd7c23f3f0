/*
 * Scene-persistent singleton that plays every sound effect through one AudioSource on its
 * GameObject. It also wraps PlayerPrefs for the saved hint count (key "Hint") and the current
 * level (key "LEVEL"). Other scripts reach it through the static _instance.
 */
using UnityEngine;

public class UnDestroy : MonoBehaviour {
    public static UnDestroy _instance;
    public AudioClip _soundclick;
    public AudioClip _soundDrop;
    public AudioClip _soundDrag;
    public AudioClip _soundWin;
    public static int _num;
    public static int _lv = 1;
    public static int _hint = 10;
    const string _numOfHint = "Hint";
    const string _level = "LEVEL";

    void Awake()
    {
        _makeInstance();
    }
    /// <summary>
    /// The first copy becomes _instance and survives scene loads. A copy arriving with a later
    /// scene destroys its whole GameObject, so the original clips and source stay in use.
    /// </summary>
    void _makeInstance()
    {
        if(_instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    public void _Click()
    {
        _instance.GetComponent<AudioSource>().PlayOneShot(_soundclick);
    }
    public void _mute()
    {
        // Muting the single shared source silences clicks, drags, drops and the win sound
        // together.
        _instance.GetComponent<AudioSource>().mute = true;
    }
    public void _unMute()
    {
        _instance.GetComponent<AudioSource>().mute = false;
    }
    public void _drag()
    {
        _instance.GetComponent<AudioSource>().PlayOneShot(_soundDrag);
    }
    public void _drop()
    {
        _instance.GetComponent<AudioSource>().PlayOneShot(_soundDrop);
    }
    public void _Win()
    {
        _instance.GetComponent<AudioSource>().PlayOneShot(_soundWin);
    }
    public void _setNumOfHint(int hint)
    {
        PlayerPrefs.SetInt(_numOfHint, hint);
    }
    public int _getNumOfHint()
    {
        // Returns 10 when no hint count has been saved yet.
        return PlayerPrefs.GetInt(_numOfHint, 10);
    }
    public void _setLevel(int level)
    {
        PlayerPrefs.SetInt(_level, level);
    }
    public int _getLevel()
    {
        // Returns 1 when no level has been saved, so a fresh start loads level 1.
        return PlayerPrefs.GetInt(_level, 1);
    }


}

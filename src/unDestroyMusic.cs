/*
 * Keeps one music object alive across scenes; any later copy destroys itself in Start.
 */
using UnityEngine;

public class unDestroyMusic : MonoBehaviour
{
    public static unDestroyMusic _instance;
    // Start is called before the first frame update
    void Start()
    {
        _makeInstance();
    }

    void _makeInstance()
    {
        if(_instance!= null)
        {
            Destroy(gameObject);
        }
        else
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    public void _mute()
    {
        // Works through _instance, so a button wired to a discarded copy still reaches the live
        // player.
        _instance.GetComponent<AudioSource>().mute = true;
    }

    public void _unMute()
    {
        _instance.GetComponent<AudioSource>().mute = false;
    }
}

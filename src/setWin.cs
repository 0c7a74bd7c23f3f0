/*
 * Plays the win sequence each time the static _yWin reaches 4. It plays the win sound, starts the
 * particles and hides the tutorial, and 3 s later shows _hit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class setWin : MonoBehaviour {

    public static int _yWin;
    public GameObject _hit;
    public ParticleSystem _effect;
    public GameObject _tutorial;

    
       void Update()
    {
        if(_yWin == 4)
        {
            UnDestroy._instance._Win();
            // Resetting to 0 in the same frame starts the sequence once per win rather than on
            // every frame.
            _yWin = 0;
            _effect.Play();
            StartCoroutine(_delay());
            if(_tutorial != null)
            {
                _tutorial.SetActive(false);
            }
            
        }
    }
    IEnumerator _delay()
    {
        // Particles run for 2 s. After another 1 s, _hit is shown, 3 s after the win.
        yield return new WaitForSeconds(2f);
        _effect.Stop();
        yield return new WaitForSeconds(1f);
        _hit.gameObject.SetActive(true);
    }
}

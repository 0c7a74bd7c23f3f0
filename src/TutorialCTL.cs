/*
 * Tutorial cue: as soon as this object starts, it blinks its first two children until setWin._yWin
 * reaches 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialCTL : MonoBehaviour {

    public Sprite _color1,_colorDefault;
	
	// Start the guide cells' blinking once
	void Start () {
        _tutori();
	}
    void _tutori()
    {
        StartCoroutine(change(0, _color1, _colorDefault));
        StartCoroutine(change(1, _color1, _colorDefault));
    }

    /// <summary>
    /// Every 0.3 s, swaps the child's sprite and tint: color at alpha 107 of 255 (about 42%
    /// opacity), then defaultcolor fully opaque. One full cycle takes 0.6 s.
    /// </summary>
    IEnumerator change(int i, Sprite color, Sprite defaultcolor)
    {
        // The win check comes after a full cycle, so when the loop ends the child is left opaque
        // with the default sprite.
        do
        {
            yield return new WaitForSeconds(0.3f);
            this.transform.GetChild(i).GetComponent<Image>().sprite = color;
            this.transform.GetChild(i).GetComponent<Image>().color = new Color32(255, 255, 255, 107);
            yield return new WaitForSeconds(0.3f);
            this.transform.GetChild(i).GetComponent<Image>().sprite = defaultcolor;
            this.transform.GetChild(i).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
        while(setWin._yWin != 4);
        
    }

}

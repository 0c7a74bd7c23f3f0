/*
 * Press feedback: _down scales the object to its Start size times _s, and _up restores that size.
 * For example, scale 1 with _s 1.1 grows to 1.1.
 */
using UnityEngine;

public class ScaleButton : MonoBehaviour {
    private Vector3 _scaleDefault;
    public float _s = 1.1f;
	// Use this for initialization
	void Start () {
        _scaleDefault = this.transform.localScale;
	}

    public void _down()
    {
        this.transform.localScale = _scaleDefault * _s;
    }
    public void _up()
    {
        this.transform.localScale = _scaleDefault ;
    }
}

/*
 * A draggable hexagon piece that measures its distance to each child of a board object and then
 * either snaps onto a free slot and recolours it or tweens back to its starting point. _check
 * stores the matched child index in _slot, so it must run before _setPositon and _changeSprite;
 * _slot is 0 until a match. Snapping sets that index in the static CreteMap._checkYWin array.
 */
using UnityEngine;

public class hexagon : MonoBehaviour
{
    public bool  _checkSet = false;
    float[] _distance;
    public Vector2 _startPosition;
    public Transform _cam;
    Vector2 _testPosition;
    public Sprite _defaultColor;
    public Sprite _colorChange;
    int _slot, n;
    void Start()
    {
        _startPosition = transform.localPosition;
        _cam = Camera.main.transform;
    }

    /// <summary>
    /// Returns on the first child closer than 0.3 world units whose name is not "un", so when two
    /// slots are in range the lower index wins.
    /// </summary>
    public  bool  _check(GameObject _df)
    {
        _distance = new float[_df.transform.childCount];
        for(int i = 0;i < _df.transform.childCount; i++)
        {
            _distance[i] = Vector2.Distance(transform.position, _df.transform.GetChild(i).transform.position);
            if (_distance[i] < 0.3 && _df.transform.GetChild(i).name != "un" )
            {
                _slot = i;
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns false if any child lies in the 0.3 to 0.5 band, near a slot but outside snap range;
    /// a piece at 0.2 or 0.6 from every child passes.
    /// </summary>
    public bool _check2(GameObject _df)
    {
        _distance = new float[_df.transform.childCount];
        for (int i = 0; i < _df.transform.childCount; i++)
        {
            _distance[i] = Vector2.Distance(transform.position, _df.transform.GetChild(i).transform.position);
            if (_distance[i] >= 0.3 && _distance[i] < 0.5f )
            {
                return false;
            }
        }
        return true;
    }

    public void _setPositon( GameObject _df)
    {
        transform.position = _df.transform.GetChild(_slot).transform.position;
        CreteMap._checkYWin[_slot] = 1;
    }

    public void _changeSprite (GameObject _df)
    {
        if (_df.transform.GetChild(_slot).name != "un")
        {
            _df.transform.GetChild(_slot).gameObject.GetComponent<UnityEngine.UI.Image>().sprite = _colorChange;
        }
    }

    public void _changeDefault( GameObject _df)
    {
        for (int i = 0; i < _df.transform.childCount; i++)
        {
            if (_df.transform.GetChild(i).name != "un" && CreteMap._checkChange[i] != 1)
            {
                _df.transform.GetChild(i).gameObject.GetComponent<UnityEngine.UI.Image>().sprite = _defaultColor;
            }
        }
    }

    public void _setStartPosition()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", _cam.InverseTransformPoint(_startPosition), "islocal", true, "time", 0.3f));
    }
    public void _unDrag()
    {
        // stop drag when done
        if (setWin._yWin == 4)
        {
            GetComponent<Drag>().enabled = false;
            StopAllCoroutines();
        }
    }
    public void _fire()
    {
        Rigidbody2D _rd = GetComponent<Rigidbody2D>();
        _rd.isKinematic = false;
        // Random.Range gets int arguments here, so x is a whole number from -200 to 199 and y from
        // 500 to 599.
        float _x= Random.Range(-200, 200);
        float _y =  Random.Range(500, 600);
        _rd.AddForce(new Vector2(_x, _y));
    }
}

/*
 * Each frame, this piece checks its hexagons against _default and against the children of the
 * blocks in _blockhexa. It then either settles every hexagon on the board or sends the piece back
 * to its start at half scale. The string _in works as a one-shot trigger: it is set to "y" outside
 * this code, and every branch that acts on "y" resets it to "n", so a drop is judged only once.
 * Awake builds any missing hexagons before Start records the start position.
 */
using UnityEngine;

public class BlockHexagon : MonoBehaviour
{

    public hexagon[] hexagons;
    public BlockHexagon[] _blockhexa;
    public GameObject _default;
    Vector3 _startPosition;
    /// <summary>
    /// Number of hexagons whose _check against _default returns true; the piece fits only when this
    /// equals hexagons.Length.
    /// </summary>
    int _check;
    int _check2;
    /// <summary>
    /// Count of hexagon pairs closer than 0.3 units to a child of another block; any nonzero value
    /// blocks placement.
    /// </summary>
    int _canset;
    hexagon _abc;
    public string _in = string.Empty;

    public GameObject _hexablock;
    public Vector3[] _tran;
    bool _effectPlayed;

    void Awake()
    {
        _effectPlayed = false;
        _createBlock();
    }
    private void Start()
    {
        _startPosition = gameObject.transform.position;
    }
    void Update()
    {
        _drop();
        // Runs after _drop, so every hexagon gets its _unDrag call after the frame's placement
        // decision.
        _unD();
    }

    void _createBlock()
    {
        for(var i = 0; i < hexagons.Length; i++)
        {
            if (hexagons[i] == null)
            {
                // Only empty slots are filled, and each slot i takes its local position from
                // _tran[i], so _tran needs at least hexagons.Length entries.
                hexagons[i] = Instantiate(_hexablock, _tran[i], Quaternion.identity).GetComponent<hexagon>();
                hexagons[i].transform.SetParent(transform);
                hexagons[i].GetComponent<RectTransform>().localScale = Vector3.one;
                hexagons[i].transform.localPosition = _tran[i];
            }
        }
    }
    void _drop()
    {
        // Counters restart every frame, so they describe only the current position.
        _check = 0; _canset = 0; _check2 = 0;
        for (int i = 0; i < hexagons.Length; i++)
        {
            if (hexagons[i]._check(_default))
            {
                _check++;
            }
            if (!hexagons[i]._check2(_default))
            {
                _check2++;
            }
            for (int j = 0; j < _blockhexa.Length; j++)
            {
                for (int k = 0; k < _blockhexa[j].transform.childCount; k++)
                {
                    var distance = Vector2.Distance(hexagons[i].transform.position, _blockhexa[j].transform.GetChild(k).transform.position);
                    if (distance < 0.3)
                    {
                        // One hexagon near two children adds 2 here.
                        _canset++;
                    }
                }
            }
        }
        // With no other blocks and a partial fit, the piece jumps straight back without a tween.
        if (_blockhexa.Length == 0 && _in == "y" && _check != hexagons.Length) 
        {
            _in = "n";
            transform.position = _startPosition;
            GetComponent<RectTransform>().localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
        if (_blockhexa.Length == 0 && _in == "y" && _check == hexagons.Length) 
        {
            setAllHexagon();
            _in = "n";
        }
        // The piece has moved off its start, does not fully fit and overlaps nothing.
        if (_check != hexagons.Length && _in == "n" && transform.position != _startPosition && _canset == 0)
        {
            _changeSprite();
        }
        for (int i = 0; i < hexagons.Length; i++)
        {
            if (_check == hexagons.Length && _in == "n" && _canset == 0)
            {
                hexagons[i]._changeSprite(_default);
            }
        }
        if (_check == hexagons.Length && _in == "y" && _canset == 0) // stand
        {
            _in = "n";
            setAllHexagon();
        }
        // && binds tighter than ||, so either a partial fit or any overlap while _in is "y"
        // returns the piece.
        if (_check != hexagons.Length && _in == "y" || _canset != 0 && _in == "y") // nomal
        {
            _in = "n";
            iTween.MoveTo(gameObject, _startPosition, 0.3f);
            ResetAllHexagon();
            GetComponent<RectTransform>().localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
        // _effectPlayed keeps _effect to a single run even though this check repeats every frame.
        if (setWin._yWin == 4 && !_effectPlayed) // win
        {
            _effectPlayed = true;
            _effect();
        }
    }
    public void ResetAllHexagon()
    {
        foreach (var item in hexagons)
        {
            item._setStartPosition();
        }
    }
    public void setAllHexagon()
    {
        foreach (var item in hexagons)
        {
            item._setPositon(_default);
        }
    }
    public void _changeSprite()
    {
        foreach (var item in hexagons)
        {
            item._changeDefault(_default);
        }
    }
    public void _unD()
    {
        foreach (var item in hexagons)
        {
            item._unDrag();
        }
    }
    public void _effect()
    {
        foreach (var item in hexagons)
        {
            item._fire();
        }
    }
}

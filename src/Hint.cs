/*
 * Gives the player hints for a piece puzzle. Each _hint call measures how far every piece sits
 * from its target cell. If the shared counter DailyBonusCTL._num is above zero, it picks one piece
 * still more than 0.3 units away and blinks that piece's board cells. The first hint takes the
 * lowest-index misplaced piece. After that _stage is 2, and any remaining misplaced piece can be
 * picked, again scanning from index 0. Each hinted piece is flagged in _checkset and skipped
 * afterwards. Blinking runs as coroutines until setWin._yWin reaches 4, and Update also stops them
 * then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Hint : MonoBehaviour {

    /// <summary>
    /// Overwritten in Start with the Text component of this object's first child, replacing
    /// whatever was set in the inspector; if that child has no Text, the field becomes null.
    /// </summary>
    public Text _txt;
    /// <summary>
    /// Root under which every target cell and every hint cell is looked up by name, both for
    /// distance checks and for blinking.
    /// </summary>
    public GameObject _default;
    /// <summary>
    /// Blink sprite for each piece: _colorN is shown on the cells listed in _blockN while hinting
    /// piece index N-1. For example, _color3 belongs to _block[2].
    /// </summary>
    public Sprite _color1,_color2,_color3,_color4,_color5,_color6;
    /// <summary>
    /// Sprite each blinking cell returns to between flashes.
    /// </summary>
    public Sprite _defaultColor;
    /// <summary>
    /// Cell names under _default to blink for each piece: _block1 belongs to _block[0], up to
    /// _block6 for _block[5]. An empty array shows no blinking, but hinting that piece still spends
    /// a counter unit and sets its flag.
    /// </summary>
    public string[] _block1,_block2,_block3,_block4,_block5,_block6;
    public GameObject _btnhint;
    /// <summary>
    /// Pieces to check. Only lengths 2 to 6 have a branch in _hint, so any other length never
    /// hints. Each piece needs at least one child, because that child's position is what gets
    /// measured.
    /// </summary>
    public BlockHexagon[] _block;
    /// <summary>
    /// _check[i] names the cell under _default that the first child of _block[i] should sit on. It
    /// needs at least _block.Length entries.
    /// </summary>
    public string[] _check;
    /// <summary>
    /// Latest distance per piece, refilled by _measureDistances at the start of every _hint call.
    /// </summary>
    private float[] _dis;
    /// <summary>
    /// True once a piece has been hinted. Nothing in this class clears it, so each piece is hinted
    /// at most once for the life of this component.
    /// </summary>
    private bool[] _checkset;
    /// <summary>
    /// Stays 1 until a piece is flagged, then becomes 2. _hint can push it to 3, and Update pulls
    /// it back to 2.
    /// </summary>
    private int _stage = 1;

    // Use this for initialization
    void Start () {
        // Both arrays are sized from _block at Start. _block must be filled in before then and
        // must not grow later, or _measureDistances and _hint index past their ends.
        _dis = new float[_block.Length];
        _checkset = new bool[_block.Length];
        if (this.transform.GetChild(0) != null)
        {
            _txt = this.transform.GetChild(0).GetComponent<Text>();
        }
       
    }
	
	// Update is called once per frame
	void Update () {
        // _hint adds 1 to _stage after every call once any piece has been flagged, so a second
        // hint turns 2 into 3. Clamping here keeps _hint in its stage 2 branch. Example: stage 2,
        // a hint makes it 3, and the next frame sets it back to 2.
        if(_stage >= 3)
        {
            _stage = 2;
        }
        // Keeps the shared counter from staying negative. _hint itself only decrements it while it
        // is above zero.
        if(DailyBonusCTL._num <= 0)
        {
            DailyBonusCTL._num = 0;
        }

        // The win value 4 stops every coroutine this component started, which ends all blinking
        // from earlier hints at once.
        if(setWin._yWin == 4)
        {
            StopAllCoroutines();
        }
    }

    void _measureDistances()
    {
        // One distance per piece, index-aligned with _block and _check, so _check[i] must describe
        // _block[i].
        for (int i = 0; i < _block.Length; i++)
        {
            // World-space distance between the piece's first child and its target cell. Example:
            // child at (1, 2, 0) and cell at (1, 2.2, 0) give 0.2, which _hint treats as already
            // placed.
            _dis[i] = Vector3.Distance(_block[i].transform.GetChild(0).transform.position, _default.transform.Find(_check[i]).transform.position);
        }
    }
    public void _hint()
    {
         // Distances are measured on every call, so a hint reflects where the pieces are now, not
         // where they were at the previous hint.
         _measureDistances();
        // With the counter at zero no piece is hinted or spent. The _stage increment at the end
        // still runs if any piece was flagged earlier.
        if (DailyBonusCTL._num>0 )
        {
            // Stage 1 covers the time before any hint. It walks the pieces in index order and
            // hints the first one farther than 0.3 from its target. The extra flag checks in each
            // else-if require every earlier piece to be unflagged.
            if (_stage == 1)
            {
                // Two pieces, e.g. _dis = {0.1, 2.0}: piece 0 counts as placed, so piece 1 is
                // hinted with _block2 and _color2, and the counter drops by 1. If both distances
                // are at most 0.3, nothing is spent.
                if (_block.Length == 2)
                {
                    // 0.3 is the placement tolerance in world units. A piece at or below it is
                    // never chosen.
                    if (_dis[0] > 0.3 && !_checkset[0])
                    {
                        // One counter unit is spent per hinted piece, and only when a piece is
                        // actually chosen, never for a call that finds nothing to hint.
                        DailyBonusCTL._num--;
                        // Setting the flag keeps piece 0 from being chosen again and makes the
                        // check at the end of this call move _stage to 2.
                        _checkset[0] = true;
                        // Starts one coroutine per cell name, so all cells of the piece blink in
                        // parallel. For example, three names start three independent coroutines.
                        for (int i = 0; i < _block1.Length; i++)
                        {
                            // The coroutines are owned by this component, which is why Update's
                            // StopAllCoroutines can end them.
                            StartCoroutine(change(_block1[i], _color1,_defaultColor));
                        }
                    }
                    else if (_dis[1] > 0.3 && !_checkset[1]&& !_checkset[0])
                    {
                        DailyBonusCTL._num--;
                        _checkset[1] = true;
                        for (int i = 0; i < _block2.Length; i++)
                        {
                            StartCoroutine(change(_block2[i], _color2, _defaultColor));
                        }
                    }
                }
                // Three pieces, e.g. _dis = {0.2, 0.1, 1.4}: pieces 0 and 1 count as placed, so
                // piece 2 is hinted with _block3 and _color3.
                if (_block.Length == 3)
                {
                    if (_dis[0] > 0.3 && !_checkset[0])
                    {
                        DailyBonusCTL._num--;
                        _checkset[0] = true;
                        for (int i = 0; i < _block1.Length; i++)
                        {
                            StartCoroutine(change(_block1[i], _color1, _defaultColor));
                        }
                    }
                    else if (_dis[1] > 0.3 && !_checkset[1] && !_checkset[0])
                    {
                        DailyBonusCTL._num--;
                        _checkset[1] = true;
                        for (int i = 0; i < _block2.Length; i++)
                        {
                            StartCoroutine(change(_block2[i], _color2, _defaultColor));
                        }
                    }
                    else if (_dis[2] > 0.3 && !_checkset[2] && !_checkset[0]&& !_checkset[1])
                    {
                        DailyBonusCTL._num--;
                        _checkset[2] = true;
                        for (int i = 0; i < _block3.Length; i++)
                        {
                            StartCoroutine(change(_block3[i], _color3, _defaultColor));
                        }
                    }
                }
                // Four pieces follow the same order. For example, _dis = {0.0, 0.5, 3.0, 0.9}
                // hints piece 1 even though piece 2 is farther away, because the scan stops at the
                // first misplaced index.
                if (_block.Length == 4)
                {
                    if(_dis[0]>0.3 && !_checkset[0])
                    {
                        DailyBonusCTL._num--;
                        _checkset[0] = true;
                        for (int i = 0; i < _block1.Length; i++)
                        {
                            StartCoroutine(change(_block1[i], _color1, _defaultColor));
                        }
                    }
                    else if (_dis[1] > 0.3 && !_checkset[1] && !_checkset[0])
                    {
                        DailyBonusCTL._num--;
                        _checkset[1] = true;
                        for (int i = 0; i < _block2.Length; i++)
                        {
                            StartCoroutine(change(_block2[i], _color2, _defaultColor));
                        }
                    }
                    else if (_dis[2] > 0.3 && !_checkset[2] && !_checkset[0] && !_checkset[1])
                    {
                        DailyBonusCTL._num--;
                        _checkset[2] = true;
                        for (int i = 0; i < _block3.Length; i++)
                        {
                            StartCoroutine(change(_block3[i], _color3, _defaultColor));
                        }
                    }
                    else if (_dis[3] > 0.3 && !_checkset[3] && !_checkset[0] && !_checkset[1] && !_checkset[2])
                    {
                        DailyBonusCTL._num--;
                        _checkset[3] = true;
                        for (int i = 0; i < _block4.Length; i++)
                        {
                            StartCoroutine(change(_block4[i], _color4, _defaultColor));
                        }
                    }
                }
                // Five pieces: _block5 and _color5 cover index 4, which is reached only when
                // indices 0 to 3 are all within 0.3 of their targets.
                if (_block.Length == 5)
                {
                    if (_dis[0] > 0.3 && !_checkset[0])
                    {
                        DailyBonusCTL._num--;
                        _checkset[0] = true;
                        for (int i = 0; i < _block1.Length; i++)
                        {
                            StartCoroutine(change(_block1[i], _color1, _defaultColor));
                        }
                    }
                    else if (_dis[1] > 0.3 && !_checkset[1] && !_checkset[0])
                    {
                        DailyBonusCTL._num--;
                        _checkset[1] = true;
                        for (int i = 0; i < _block2.Length; i++)
                        {
                            StartCoroutine(change(_block2[i], _color2, _defaultColor));
                        }
                    }
                    else if (_dis[2] > 0.3 && !_checkset[2] && !_checkset[0] && !_checkset[1])
                    {
                        DailyBonusCTL._num--;
                        _checkset[2] = true;
                        for (int i = 0; i < _block3.Length; i++)
                        {
                            StartCoroutine(change(_block3[i], _color3, _defaultColor));
                        }
                    }
                    else if (_dis[3] > 0.3 && !_checkset[3] && !_checkset[0] && !_checkset[1] && !_checkset[2])
                    {
                        DailyBonusCTL._num--;
                        _checkset[3] = true;
                        for (int i = 0; i < _block4.Length; i++)
                        {
                            StartCoroutine(change(_block4[i], _color4, _defaultColor));
                        }
                    }
                    else if (_dis[4] > 0.3 && !_checkset[4] && !_checkset[0] && !_checkset[1] && !_checkset[2] && !_checkset[3])
                    {
                        DailyBonusCTL._num--;
                        _checkset[4] = true;
                        for (int i = 0; i < _block5.Length; i++)
                        {
                            StartCoroutine(change(_block5[i], _color5, _defaultColor));
                        }
                    }
                }
                // Six pieces: the last else-if covers index 5 with _block6 and _color6. If all six
                // pieces are within 0.3, no counter unit is spent.
                if (_block.Length == 6)
                {
                    if (_dis[0] > 0.3 && !_checkset[0])
                    {
                        DailyBonusCTL._num--;
                        _checkset[0] = true;
                        for (int i = 0; i < _block1.Length; i++)
                        {
                            StartCoroutine(change(_block1[i], _color1, _defaultColor));
                        }
                    }
                    else if (_dis[1] > 0.3 && !_checkset[1] && !_checkset[0])
                    {
                        DailyBonusCTL._num--;
                        _checkset[1] = true;
                        for (int i = 0; i < _block2.Length; i++)
                        {
                            StartCoroutine(change(_block2[i], _color2, _defaultColor));
                        }
                    }
                    else if (_dis[2] > 0.3 && !_checkset[2] && !_checkset[0] && !_checkset[1])
                    {
                        DailyBonusCTL._num--;
                        _checkset[2] = true;
                        for (int i = 0; i < _block3.Length; i++)
                        {
                            StartCoroutine(change(_block3[i], _color3, _defaultColor));
                        }
                    }
                    else if (_dis[3] > 0.3 && !_checkset[3] && !_checkset[0] && !_checkset[1] && !_checkset[2])
                    {
                        DailyBonusCTL._num--;
                        _checkset[3] = true;
                        for (int i = 0; i < _block4.Length; i++)
                        {
                            StartCoroutine(change(_block4[i], _color4, _defaultColor));
                        }
                    }
                    else if (_dis[4] > 0.3 && !_checkset[4] && !_checkset[0] && !_checkset[1] && !_checkset[2] && !_checkset[3])
                    {
                        DailyBonusCTL._num--;
                        _checkset[4] = true;
                        for (int i = 0; i < _block5.Length; i++)
                        {
                            StartCoroutine(change(_block5[i], _color5, _defaultColor));
                        }
                    }
                    else if (_dis[5] > 0.3 && !_checkset[5] && !_checkset[0] && !_checkset[1] && !_checkset[2] && !_checkset[3] && !_checkset[4])
                    {
                        DailyBonusCTL._num--;
                        _checkset[5] = true;
                        for (int i = 0; i < _block6.Length; i++)
                        {
                            StartCoroutine(change(_block6[i], _color6, _defaultColor));
                        }
                    }
                }
            }
            else if (_stage == 2)
            {
                // Stage 2: a piece is hinted only if it is unflagged, still farther than 0.3, and
                // at least one other piece has already been flagged. With two pieces, flags {true,
                // false} and _dis[1] = 1.5 hint piece 1 next.
                if (_block.Length == 2)
                {

                    // Once both pieces are flagged, neither condition holds, so further calls
                    // spend nothing and only raise _stage.
                    if (!_checkset[0] && _dis[0] > 0.3 && _checkset[1])
                    {
                        DailyBonusCTL._num--;
                        _checkset[0] = true;
                        for (int i = 0; i < _block1.Length; i++)
                        {
                            StartCoroutine(change(_block1[i], _color1, _defaultColor));
                        }
                    }
                    else if (!_checkset[1] && _dis[1] > 0.3 && _checkset[0])
                    {
                        DailyBonusCTL._num--;
                        _checkset[1] = true;
                        for (int i = 0; i < _block2.Length; i++)
                        {
                            StartCoroutine(change(_block2[i], _color2, _defaultColor));
                        }
                    }
                }
                    
                // Three pieces: the first unflagged, misplaced piece in index order is hinted. For
                // example, flags {false, true, false} with _dis = {0.1, 2.0, 0.8} skip piece 0 as
                // placed and piece 1 as flagged, then hint piece 2.
                if (_block.Length == 3)
                {
                    // Each stage 2 condition ORs the flags of every other piece, so a piece
                    // becomes eligible as soon as any other piece has been hinted.
                    if (!_checkset[0] && _dis[0] > 0.3 && (_checkset[1] || _checkset[2]))
                    {
                        DailyBonusCTL._num--;
                        _checkset[0] = true;
                        for (int i = 0; i < _block1.Length; i++)
                        {
                            StartCoroutine(change(_block1[i], _color1, _defaultColor));
                        }

                    }
                    else 
                     if (!_checkset[1] && _dis[1] > 0.3 && (_checkset[0] || _checkset[2]))
                    {
                        DailyBonusCTL._num--;
                        _checkset[1] = true;
                        for (int i = 0; i < _block2.Length; i++)
                        {
                            StartCoroutine(change(_block2[i], _color2, _defaultColor));
                        }

                    }
                    else if (!_checkset[2] && _dis[2] > 0.3 && (_checkset[0] || _checkset[1]))
                    {
                        DailyBonusCTL._num--;
                        _checkset[2] = true;
                        for (int i = 0; i < _block3.Length; i++)
                        {
                            StartCoroutine(change(_block3[i], _color3, _defaultColor));
                        }

                    }
                }
                // Four pieces: flags {true, false, false, false} with _dis = {0.0, 0.2, 1.1, 0.7}
                // skip piece 1 as placed and hint piece 2. The next call would hint piece 3 if it
                // is still more than 0.3 away.
                if (_block.Length == 4)
                {
                    if (!_checkset[0] && _dis[0] > 0.3 && (_checkset[1] || _checkset[2] || _checkset[3]))
                    {
                        DailyBonusCTL._num--;
                        _checkset[0] = true;
                        for (int i = 0; i < _block1.Length; i++)
                        {
                            StartCoroutine(change(_block1[i], _color1, _defaultColor));
                        }

                    }
                    else if (!_checkset[1] && _dis[1] > 0.3 && (_checkset[0] || _checkset[2] || _checkset[3]))
                    {
                        DailyBonusCTL._num--;
                        _checkset[1] = true;
                        for (int i = 0; i < _block2.Length; i++)
                        {
                            StartCoroutine(change(_block2[i], _color2, _defaultColor));
                        }

                    }
                    else if (!_checkset[2] && _dis[2] > 0.3 && (_checkset[0] || _checkset[1] || _checkset[3]))
                    {
                        DailyBonusCTL._num--;
                        _checkset[2] = true;
                        for (int i = 0; i < _block3.Length; i++)
                        {
                            StartCoroutine(change(_block3[i], _color3, _defaultColor));
                        }

                    }
                    else if (!_checkset[3] && _dis[3] > 0.3 && (_checkset[0] || _checkset[1] || _checkset[2]))
                    {
                        DailyBonusCTL._num--;
                        _checkset[3] = true;
                        for (int i = 0; i < _block4.Length; i++)
                        {
                            StartCoroutine(change(_block4[i], _color4, _defaultColor));
                        }

                    }
                }
                // Five pieces, same rule: within one call a lower misplaced index is chosen before
                // a higher one, however far each piece is.
                if (_block.Length == 5)
                {
                    if (!_checkset[0] && _dis[0] > 0.3 && (_checkset[1] || _checkset[2] || _checkset[3] || _checkset[4]))
                    {
                        DailyBonusCTL._num--;
                        _checkset[0] = true;
                        for (int i = 0; i < _block1.Length; i++)
                        {
                            StartCoroutine(change(_block1[i], _color1, _defaultColor));
                        }

                    }
                    else if (!_checkset[1] && _dis[1] > 0.3 && (_checkset[0] || _checkset[2] || _checkset[3] || _checkset[4]))
                    {
                        DailyBonusCTL._num--;
                        _checkset[1] = true;
                        for (int i = 0; i < _block2.Length; i++)
                        {
                            StartCoroutine(change(_block2[i], _color2, _defaultColor));
                        }

                    }
                    else if (!_checkset[2] && _dis[2] > 0.3 && (_checkset[0] || _checkset[1] || _checkset[3] || _checkset[4]))
                    {
                        DailyBonusCTL._num--;
                        _checkset[2] = true;
                        for (int i = 0; i < _block3.Length; i++)
                        {
                            StartCoroutine(change(_block3[i], _color3, _defaultColor));
                        }

                    }
                    else if (!_checkset[3] && _dis[3] > 0.3 && (_checkset[0] || _checkset[1] || _checkset[2] || _checkset[4]))
                    {
                        DailyBonusCTL._num--;
                        _checkset[3] = true;
                        for (int i = 0; i < _block4.Length; i++)
                        {
                            StartCoroutine(change(_block4[i], _color4, _defaultColor));
                        }

                    }
                    else if (!_checkset[4] && _dis[4] > 0.3 && (_checkset[0] || _checkset[1] || _checkset[2] || _checkset[3]))
                    {
                        DailyBonusCTL._num--;
                        _checkset[4] = true;
                        for (int i = 0; i < _block5.Length; i++)
                        {
                            StartCoroutine(change(_block5[i], _color5, _defaultColor));
                        }

                    }
                }
                // Six pieces. After all six are flagged, or every unflagged piece is within 0.3,
                // calls reaching here change nothing but _stage.
                if (_block.Length == 6)
                {
                    if (!_checkset[0] && _dis[0] > 0.3 && (_checkset[1] || _checkset[2] || _checkset[3] || _checkset[4] || _checkset[5]))
                    {
                        DailyBonusCTL._num--;
                        _checkset[0] = true;
                        for (int i = 0; i < _block1.Length; i++)
                        {
                            StartCoroutine(change(_block1[i], _color1, _defaultColor));
                        }

                    }
                    else if (!_checkset[1] && _dis[1] > 0.3 && (_checkset[0] || _checkset[2] || _checkset[3] || _checkset[4] || _checkset[5]))
                    {
                        DailyBonusCTL._num--;
                        _checkset[1] = true;
                        for (int i = 0; i < _block2.Length; i++)
                        {
                            StartCoroutine(change(_block2[i], _color2, _defaultColor));
                        }

                    }
                    else if (!_checkset[2] && _dis[2] > 0.3 && (_checkset[0] || _checkset[1] || _checkset[3] || _checkset[4] || _checkset[5]))
                    {
                        DailyBonusCTL._num--;
                        _checkset[2] = true;
                        for (int i = 0; i < _block3.Length; i++)
                        {
                            StartCoroutine(change(_block3[i], _color3, _defaultColor));
                        }

                    }
                    else if (!_checkset[3] && _dis[3] > 0.3 && (_checkset[0] || _checkset[1] || _checkset[2] || _checkset[4] || _checkset[5]))
                    {
                        DailyBonusCTL._num--;
                        _checkset[3] = true;
                        for (int i = 0; i < _block4.Length; i++)
                        {
                            StartCoroutine(change(_block4[i], _color4, _defaultColor));
                        }

                    }
                    else if (!_checkset[4] && _dis[4] > 0.3 && (_checkset[0] || _checkset[1] || _checkset[2] || _checkset[3] || _checkset[5]))
                    {
                        DailyBonusCTL._num--;
                        _checkset[4] = true;
                        for (int i = 0; i < _block5.Length; i++)
                        {
                            StartCoroutine(change(_block5[i], _color5, _defaultColor));
                        }

                    }
                    else if (!_checkset[5] && _dis[5] > 0.3 && (_checkset[0] || _checkset[1] || _checkset[2] || _checkset[3] || _checkset[4]))
                    {
                        DailyBonusCTL._num--;
                        _checkset[5] = true;
                        for (int i = 0; i < _block6.Length; i++)
                        {
                            StartCoroutine(change(_block6[i], _color6, _defaultColor));
                        }

                    }
                }
            }

        }
        // Runs whether or not this call hinted anything: any flag, set now or earlier, raises
        // _stage. The first hint moves it from 1 to 2, and later calls move 2 to 3, which Update
        // resets to 2.
        if (System.Array.IndexOf(_checkset, true) >= 0)
        {
            _stage++;
        }
    }

    /// <summary>
    /// Blinks the cell named i under _default: wait 0.1 s, show color, wait 0.1 s, restore
    /// defaultcolor. That gives one flash every 0.2 s.
    /// </summary>
    IEnumerator change(string i,Sprite color,Sprite defaultcolor)
    {
        // A do-while, so at least one full flash runs. _yWin is checked only after the default
        // sprite is restored, so when the loop ends by itself the cell keeps its default look.
        do
        {
            yield return new WaitForSeconds(0.1f);
            // The cell is looked up again on every step. The name must resolve under _default
            // through Transform.Find, or GetComponent is called on null and the coroutine throws.
            _default.transform.Find(i).GetComponent<Image>().sprite = color;
            yield return new WaitForSeconds(0.1f);
            _default.transform.Find(i).GetComponent<Image>().sprite = defaultcolor;
        } while (setWin._yWin != 4);
    }


}

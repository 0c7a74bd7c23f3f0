/*
 * Lays out a staggered hexagon grid as UI children at Start, removes or reskins cells listed by
 * name, then every frame tests whether the puzzle is solved and refreshes the hint label. A win
 * needs two counts to equal _tong. _countWin counts grid-cell/block-cell pairs closer than 0.3
 * while _out is set. _count2Win counts grid cells flagged in _checkYWin. On a win the code sets
 * setWin._yWin to 4 and disables this component. _hint spends one hint to flash the target cells
 * of one unhinted block, using distances from _measureDistances, and _stage decides which blocks
 * are still eligible.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class CreteMap : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so it stays null until this component has started.
	/// </summary>
	public static CreteMap _instance;
	public hexagon _nhex;  
	/// <summary>
	/// Filled by _createMap and indexed [row i, column n], with _dong rows and _cot columns.
	/// </summary>
	public hexagon[,] _hexa;
	public int _dong;
	public int _cot;
	/// <summary>
	/// Insets of this RectTransform, applied after the grid is built. Right and top are negated
	/// because offsetMax is measured outward from the upper-right anchor.
	/// </summary>
	public int _setRight,_setLeft,_setTop,_setBotton;
	private hexagon _cell;

	/// <summary>
	/// Names of grid children destroyed at Start, using the names _createMap gives, e.g. "23" for
	/// row 2, column 3.
	/// </summary>
	public string[] _name2;

	public GameObject _x;
	/// <summary>
	/// Names of grid children that take _x's sprite at Start and are then renamed "un".
	/// </summary>
	public string[] _name3;

	public BlockHexagon[] _block;
	/// <summary>
	/// Static flag shared with other scripts. While it is false no pair counts toward _countWin, so
	/// no win can be detected.
	/// </summary>
	public static bool _out;
	int _countWin =0;
	int _count2Win = 0;
	/// <summary>
	/// Exact number of close pairs, and also of flagged cells, that a win requires.
	/// </summary>
	public int _tong=0;
	public GameObject _color1,_color2,_color3,_color4,_color5,_color6,_defaultColor;
	/// <summary>
	/// Child indices of the grid cells flashed when block 1 to 6 gets its hint. Every index must be
	/// below the map's child count, since it indexes GetChild and _checkChange.
	/// </summary>
	public int[]  _block1,_block2,_block3,_block4,_block5,_block6;
	/// <summary>
	/// One entry per map child. A hint sets the entry to 1 for each cell it flashes.
	/// </summary>
	public static int[] _checkChange;
	/// <summary>
	/// One entry per map child. Entries equal to 1 count toward _count2Win; this class only reads
	/// them.
	/// </summary>
	public static int[] _checkYWin;
	/// <summary>
	/// _check[n] is the child index of the grid cell that block n's first child is measured
	/// against. It needs at least _block.Length entries.
	/// </summary>
	public int[] _check;
	/// <summary>
	/// Layout steps: rows are _Xoffset apart horizontally, and column positions are divided by
	/// _Yoffset.
	/// </summary>
	float _Yoffset = 1.27f;
	float _Xoffset = 0.672f;
	public Text _txt;
	/// <summary>
	/// Per-block distance filled by _measureDistances. A value above 0.3 makes the block eligible
	/// for a hint.
	/// </summary>
	float[] _dis;
	/// <summary>
	/// True once block n has had its hint. Every hint branch requires it to be false, so no block
	/// is hinted twice.
	/// </summary>
	bool[] _checkset;
	/// <summary>
	/// Hint phase. It is 1 until the first hint lands and then 2; see Update and the end of _hint.
	/// </summary>
	int _stage=1;
	void Start()
	{    
		_instance = this;
		// The grid array must exist before _createMap writes into it.
		_hexa = new hexagon[_dong, _cot];
		_createMap (_dong,_cot);
		// Destroy only takes effect at the end of the frame, so the childCount read below still
		// includes the removed cells.
		_destroy2 (_name2);
		_changeX (_name3, _x);
		// Both per-block arrays are sized from _block, so _hint and _measureDistances index them
		// from 0 to _block.Length-1.
		_dis = new float[_block.Length];
		_checkset =new bool[_block.Length]; 
		_checkChange = new int[transform.childCount];
		_checkYWin = new int[transform.childCount];
	}
	// Update is called once per frame
	void Update()
	{
		_checkWin ();

		// When _tong is not 2, the _stage++ at the end of _hint is pulled back to 2 on the next
		// frame, keeping later hints under the stage-2 rule. When _tong is 2 the stage keeps
		// rising, and at 3 or more neither hint stage matches.
		if (_tong != 2 && _stage >=3) {
			_stage = 2;
		}

		// Keeps the shared hint count from going below zero.
		if (UnDestroy._hint <= 0) {
			UnDestroy._hint = 0;
		}
		// Refreshes the hint label each frame from the count stored by UnDestroy.
		if (_txt != null) {
			_txt.text = "" + UnDestroy._instance._getNumOfHint ();
		}
	}

	/// <summary>
	/// Looks each name up among the direct children of this map and destroys that cell. An empty
	/// array does nothing.
	/// </summary>
	void _destroy2(string[] name){
		if (name.Length != 0) {
			for (int i = 0; i < name.Length; i++) {
				Destroy (transform.Find (name [i]).gameObject);
			}
		}
	}

	/// <summary>
	/// Copies the sprite of x's Image onto each named child and renames it "un", so later lookups
	/// by its grid name no longer find it.
	/// </summary>
	void _changeX(string[] name,GameObject x){
		if (name.Length != 0) {
			for (int i = 0; i < name.Length; i++) {
				transform.Find (name [i]).GetComponent<Image> ().sprite = x.GetComponent<Image> ().sprite;
				transform.Find (name [i]).name = "un";
			}
		}
	}

	/// <summary>
	/// Row i sits at x = i*0.672 - 0.336. Column n sits at y = n/1.27, moved down by 0.5/1.27 on
	/// even rows to stagger the hexes. Example: i=1, n=2 gives x=0.336, y≈1.575, and i=2, n=2 gives
	/// x=1.008, y≈1.181.
	/// </summary>
	void  _createMap(int soDong, int soCot){
		for (int i = 0; i < soDong; i++) {
			for (int n = 0; n < soCot; n++) {
				float xpos = i * _Xoffset  ;
				float ypos = n ;
				if (i % 2 == 0) {
					ypos = ypos - 0.5f;
				}
				xpos = xpos - _Xoffset/2;
				// The position is in world space. SetParent with one argument keeps that world
				// position, and the scale is then reset to one.
				_cell = Instantiate(_nhex, new Vector2(xpos, ypos/_Yoffset),Quaternion.identity);
				_hexa[i,n] = _cell;
				_cell.transform.SetParent (transform);
				_cell.transform.GetComponent<RectTransform>().localScale = Vector3.one;
				// The name is the row and the column joined as text, e.g. row 3, column 4 gives
				// "34". _name2 and _name3 refer to cells by these names.
				_cell.name = ""+i+n;
			}
		}
		// Insets are applied only after all cells are parented, and then the whole map is shrunk
		// to 0.9.
		GetComponent<RectTransform> ().offsetMax = new Vector2 (-_setRight,-_setTop);
		GetComponent<RectTransform> ().offsetMin = new Vector2 (_setLeft,_setBotton);
		GetComponent<RectTransform> ().localScale = new Vector3 (0.9f,0.9f,0.9f);
	}

	/// <summary>
	/// Both counters and setWin._yWin are reset at the start of every call, so the win state must
	/// be found again on each frame.
	/// </summary>
	void _checkWin(){
		_countWin = 0;
		_count2Win = 0;
		setWin._yWin = 0;

		for (int i = 0; i < transform.childCount; i++) {
			if (_checkYWin [i] == 1) {
				_count2Win += 1;
			}
			for (int n = 0; n < _block.Length; n++) {
				for (int z = 0; z < _block [n].transform.childCount; z++) {
					// Every pair of map child and block child closer than 0.3 adds one, so a cell
					// near two block cells counts twice. Both sides of & are evaluated.
					float _distance = Vector2.Distance (transform.GetChild (i).transform.position, _block [n].transform.GetChild (z).transform.position);
					if (_distance < 0.3 & _out == true) {
						_countWin += 1;
					} 

				}
			}
		}

		// Example: with _tong = 3 the code needs exactly three close pairs and exactly three
		// flagged cells; a count above 3 also fails.
		if (_countWin == _tong && _count2Win == _tong ) {
			setWin._yWin = 4;
			// Disabling the component stops Update, so _yWin is no longer reset to 0 and the
			// change loops end after their current flash.
			GetComponent<CreteMap> ().enabled = false;
		} 
	}

	void _measureDistances(){
		for (int n = 0; n < _block.Length; n++) {
			// Measures from grid child _check[n] to the first child of block n, so each block
			// needs at least one child.
			_dis [n] = Vector2.Distance (transform.GetChild (_check [n]).transform.position, _block [n].transform.GetChild (0).transform.position);
		}
	}

	/// <summary>
	/// Plays the click through UnDestroy on every call, even when no hint is left. At most one
	/// block is hinted per call, picked by an else-if chain over block indices in order.
	/// </summary>
	public void _hint(){
		UnDestroy._instance._Click ();
		_measureDistances ();
		// Tests the static count. Each branch then reads the stored count through _getNumOfHint,
		// subtracts one and writes the result back to both places.
		if (UnDestroy._hint > 0) {
			// Stage 1: block k qualifies when it is more than 0.3 from its target, has no hint
			// yet, and no lower-numbered block has one. Example with 3 blocks and _dis = {0.1,
			// 0.5, 0.8}: block 0 is too close, so block 1 is hinted.
			if (_stage == 1) {
				// Only block counts from 2 to 6 have branches, so any other count spends no hint.
				if (_block.Length == 2) {
					if (_dis [0] > 0.3 & _checkset[0] ==false  ) {

						// Each branch spends one hint, marks its block in _checkset, starts one
						// flash per listed cell and flags those cells in _checkChange.
						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [0] = true;
						for (int i = 0; i < _block1.Length; i++) {
							StartCoroutine (change (_block1 [i], _color1, _defaultColor));
						}
						for (int i = 0; i < _block1.Length; i++) {
							_checkChange [_block1 [i]] = 1;
						}
					} else if (_dis [1] > 0.3 & _checkset[1] ==false & _checkset [0] ==false) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [1] = true;
						for (int i = 0; i < _block2.Length; i++) {
							StartCoroutine (change (_block2 [i], _color2, _defaultColor));
						}
						for (int i = 0; i < _block2.Length; i++) {
							_checkChange [_block2 [i]] = 1;
						}
					}
				}

				if (_block.Length == 3) {
					if (_dis [0] > 0.3 & _checkset[0] ==false) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [0] = true;
						for (int i = 0; i < _block1.Length; i++) {
							StartCoroutine (change (_block1 [i], _color1, _defaultColor));
						}
						for (int i = 0; i < _block1.Length; i++) {
							_checkChange [_block1 [i]] = 1;
						}
					} else if (_dis [1] > 0.3 & _checkset[1] ==false & _checkset[0] ==false ) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [1] = true;
						for (int i = 0; i < _block2.Length; i++) {
							StartCoroutine (change (_block2 [i], _color2, _defaultColor));
							_checkChange [_block2 [i]] = 1;
						}
					}
					else if (_dis [2] > 0.3 & _checkset[2] ==false & _checkset[0] ==false & _checkset[1] ==false) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [2] = true;
						for (int i = 0; i < _block3.Length; i++) {
							StartCoroutine (change (_block3 [i], _color3, _defaultColor));
							_checkChange [_block3 [i]] = 1;
						}
					}
				}
				if (_block.Length == 4) {
					if (_dis [0] > 0.3 & _checkset[0] ==false) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [0] = true;
						for (int i = 0; i < _block1.Length; i++) {
							StartCoroutine (change (_block1 [i], _color1, _defaultColor));
							_checkChange [_block1 [i]] = 1;
						}
					} else if (_dis [1] > 0.3 & _checkset[1] ==false & _checkset[0] ==false) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [1] = true;
						for (int i = 0; i < _block2.Length; i++) {
							StartCoroutine (change (_block2 [i], _color2, _defaultColor));
							_checkChange [_block2 [i]] = 1;
						}
					}
					else if (_dis [2] > 0.3 & _checkset[2] ==false & _checkset[0] ==false & _checkset[1] ==false) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [2] = true;
						for (int i = 0; i < _block3.Length; i++) {
							StartCoroutine (change (_block3 [i], _color3, _defaultColor));
							_checkChange [_block3 [i]] = 1;
						}
					}
					else if (_dis [3] > 0.3 & _checkset[3] ==false & _checkset[0] ==false & _checkset[1] ==false & _checkset[2] ==false) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [3] = true;
						for (int i = 0; i < _block4.Length; i++) {
							StartCoroutine (change (_block4 [i], _color4, _defaultColor));
							_checkChange [_block4 [i]] = 1;
						}
					}
				}
				if (_block.Length == 5) {
					if (_dis [0] > 0.3 & _checkset[0] ==false) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [0] = true;
						for (int i = 0; i < _block1.Length; i++) {
							StartCoroutine (change (_block1 [i], _color1, _defaultColor));
							_checkChange [_block1 [i]] = 1;
						}
					} else if (_dis [1] > 0.3 & _checkset[1] ==false & _checkset[0] ==false) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [1] = true;
						for (int i = 0; i < _block2.Length; i++) {
							StartCoroutine (change (_block2 [i], _color2, _defaultColor));
							_checkChange [_block2 [i]] = 1;
						}
					}
					else if (_dis [2] > 0.3 & _checkset[2] ==false& _checkset[0] ==false & _checkset[1] ==false) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [2] = true;
						for (int i = 0; i < _block3.Length; i++) {
							StartCoroutine (change (_block3 [i], _color3, _defaultColor));
							_checkChange [_block3 [i]] = 1;
						}
					}
					else if (_dis [3] > 0.3 & _checkset[3] ==false& _checkset[0] ==false & _checkset[1] ==false& _checkset[2] ==false) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [3] = true;
						for (int i = 0; i < _block4.Length; i++) {
							StartCoroutine (change (_block4 [i], _color4, _defaultColor));
							_checkChange [_block4 [i]] = 1;
						}
					}else if (_dis [4] > 0.3 & _checkset[4] ==false & _checkset[0] ==false & _checkset[1] ==false& _checkset[2] ==false & _checkset[3] ==false) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
							_checkset [4] = true;
						for (int i = 0; i < _block5.Length; i++) {
							StartCoroutine (change (_block5 [i], _color5, _defaultColor));
							_checkChange [_block5 [i]] = 1;
						}
					}
				}
				// With six blocks, block 5 is reached only when blocks 0 to 4 are all unhinted and
				// each failed its own test.
				if (_block.Length == 6) {
					if (_dis [0] > 0.3 & _checkset[0] ==false) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [0] = true;
						for (int i = 0; i < _block1.Length; i++) {
							StartCoroutine (change (_block1 [i], _color1, _defaultColor));
							_checkChange [_block1 [i]] = 1;
						}

					} else if (_dis [1] > 0.3 & _checkset[1] ==false& _checkset[0] ==false ) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [1] = true;
						for (int i = 0; i < _block2.Length; i++) {
							StartCoroutine (change (_block2 [i], _color2, _defaultColor));
							_checkChange [_block2 [i]] = 1;
						}

					}
					else if (_dis [2] > 0.3 & _checkset[2] ==false& _checkset[0] ==false & _checkset[1] ==false ) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [2] = true;
						for (int i = 0; i < _block3.Length; i++) {
							StartCoroutine (change (_block3 [i], _color3, _defaultColor));
							_checkChange [_block3 [i]] = 1;
						}
					}
					else if (_dis [3] > 0.3 & _checkset[3] ==false & _checkset[0] ==false & _checkset[1] ==false & _checkset[2] ==false ) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [3] = true;
						for (int i = 0; i < _block4.Length; i++) {
							StartCoroutine (change (_block4 [i], _color4, _defaultColor));
							_checkChange [_block4 [i]] = 1;
						}
					}
					else if (_dis [4] > 0.3 & _checkset[4] ==false & _checkset[0] ==false & _checkset[1] ==false & _checkset[2] ==false & _checkset[3] ==false) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [4] = true;
						for (int i = 0; i < _block5.Length; i++) {
							StartCoroutine (change (_block5 [i], _color5, _defaultColor));
							_checkChange [_block5 [i]] = 1;
						}
					}
					else if (_dis [5] > 0.3 & _checkset[5] ==false & _checkset[0] ==false & _checkset[1] ==false & _checkset[2] ==false & _checkset[3] ==false & _checkset[4] ==false) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [5] = true;
						for (int i = 0; i < _block6.Length; i++) {
							StartCoroutine (change (_block6 [i], _color6, _defaultColor));
							_checkChange [_block6 [i]] = 1;
						}
					}
				}


			} else if (_stage == 2) {
				// Stage 2: block k qualifies when it is unhinted, more than 0.3 from its target,
				// and at least one other block already has a hint; the first index that qualifies
				// wins. Example with 2 blocks after block 1 was hinted: block 0 is hinted if
				// _dis[0] > 0.3.
				if (_block.Length == 2) {
					if (_checkset [0] == false & _dis [0] > 0.3 & _checkset [1] == true) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [0] = true;
						for (int i = 0; i < _block1.Length; i++) {
							StartCoroutine (change (_block1 [i], _color1, _defaultColor));
							_checkChange [_block1 [i]] = 1;
						}
					} else if (_checkset [1] == false & _dis [1] > 0.3 & _checkset [0] == true) {

						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [1] = true;
						for (int i = 0; i < _block2.Length; i++) {
							StartCoroutine (change (_block2 [i], _color2, _defaultColor));
							_checkChange [_block2 [i]] = 1;
						}
					}
				}
				if (_block.Length == 3) {
					// From three blocks up, "another block hinted" is an OR over every other
					// index.
					if (_checkset [0] == false & _dis [0] > 0.3 & (_checkset [1] == true || _checkset [2] == true)) {
						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [0] = true;
						for (int i = 0; i < _block1.Length; i++) {
							StartCoroutine (change (_block1 [i], _color1, _defaultColor));
							_checkChange [_block1 [i]] = 1;
						}
					} else if (_checkset [1] == false & _dis [1] > 0.3 & (_checkset [0] == true || _checkset [2] == true)) {
						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [1] = true;
						for (int i = 0; i < _block2.Length; i++) {
							StartCoroutine (change (_block2 [i], _color2, _defaultColor));
							_checkChange [_block2 [i]] = 1;
						}
					} else if (_checkset [2] == false & _dis [2] > 0.3 & (_checkset [0] == true || _checkset [1] == true)) {
						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [2] = true;
						for (int i = 0; i < _block3.Length; i++) {
							StartCoroutine (change (_block3 [i], _color3, _defaultColor));
							_checkChange [_block3 [i]] = 1;
						}
					}
				}
				if (_block.Length == 4) {
					if (_checkset [0] == false & _dis [0] > 0.3 & (_checkset [1] == true || _checkset [2] == true || _checkset [3] == true)) {
						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [0] = true;
						for (int i = 0; i < _block1.Length; i++) {
							StartCoroutine (change (_block1 [i], _color1, _defaultColor));
							_checkChange [_block1 [i]] = 1;
						}
					} else if (_checkset [1] == false & _dis [1] > 0.3 & (_checkset [0] == true || _checkset [2] == true || _checkset [3] == true)) {
						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [1] = true;
						for (int i = 0; i < _block2.Length; i++) {
							StartCoroutine (change (_block2 [i], _color2, _defaultColor));
							_checkChange [_block2 [i]] = 1;
						}
					} else if (_checkset [2] == false & _dis [2] > 0.3 & (_checkset [0] == true || _checkset [1] == true || _checkset [3] == true)) {
						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [2] = true;
						for (int i = 0; i < _block3.Length; i++) {
							StartCoroutine (change (_block3 [i], _color3, _defaultColor));
							_checkChange [_block3 [i]] = 1;
						}
					} else if (_checkset [3] == false & _dis [3] > 0.3 & (_checkset [0] == true || _checkset [1] == true || _checkset [2] == true)) {
						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [3] = true;
						for (int i = 0; i < _block4.Length; i++) {
							StartCoroutine (change (_block4 [i], _color4, _defaultColor));
							_checkChange [_block4 [i]] = 1;
						}
					}
				}
				if (_block.Length == 5) {
					if (_checkset [0] == false & _dis [0] > 0.3 & (_checkset [1] == true || _checkset [2] == true || _checkset [3] == true || _checkset [4] == true)) {
						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [0] = true;
						for (int i = 0; i < _block1.Length; i++) {
							StartCoroutine (change (_block1 [i], _color1, _defaultColor));
							_checkChange [_block1 [i]] = 1;
						}
					} else if (_checkset [1] == false & _dis [1] > 0.3 & (_checkset [0] == true || _checkset [2] == true || _checkset [3] == true || _checkset [4] == true)) {
						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [1] = true;
						for (int i = 0; i < _block2.Length; i++) {
							StartCoroutine (change (_block2 [i], _color2, _defaultColor));
							_checkChange [_block2 [i]] = 1;
						}
					} else if (_checkset [2] == false & _dis [2] > 0.3 & (_checkset [0] == true || _checkset [1] == true || _checkset [3] == true || _checkset [4] == true)) {
						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [2] = true;
						for (int i = 0; i < _block3.Length; i++) {
							StartCoroutine (change (_block3 [i], _color3, _defaultColor));
							_checkChange [_block3 [i]] = 1;
						}
					} else if (_checkset [3] == false & _dis [3] > 0.3 & (_checkset [0] == true || _checkset [1] == true || _checkset [2] == true || _checkset [4] == true)) {
						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [3] = true;
						for (int i = 0; i < _block4.Length; i++) {
							StartCoroutine (change (_block4 [i], _color4, _defaultColor));
							_checkChange [_block4 [i]] = 1;
						}
					} else if (_checkset [4] == false & _dis [4] > 0.3 & (_checkset [0] == true || _checkset [1] == true || _checkset [2] == true || _checkset [3] == true)) {
						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [4] = true;
						for (int i = 0; i < _block5.Length; i++) {
							StartCoroutine (change (_block5 [i], _color5, _defaultColor));
							_checkChange [_block5 [i]] = 1;
						}
					}
				}
				if (_block.Length == 6) {
					if (_checkset [0] == false & _dis [0] > 0.3 & (_checkset [1] == true || _checkset [2] == true || _checkset [3] == true || _checkset [4] == true || _checkset [5] == true)) {
						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [0] = true;
						for (int i = 0; i < _block1.Length; i++) {
							StartCoroutine (change (_block1 [i], _color1, _defaultColor));
							_checkChange [_block1 [i]] = 1;
						}
					} else if (_checkset [1] == false & _dis [1] > 0.3 & (_checkset [0] == true || _checkset [2] == true || _checkset [3] == true || _checkset [4] == true || _checkset [5] == true)) {
						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [1] = true;
						for (int i = 0; i < _block2.Length; i++) {
							StartCoroutine (change (_block2 [i], _color2, _defaultColor));
							_checkChange [_block2 [i]] = 1;
						}
					}
					else if (_checkset [2] == false & _dis [2] > 0.3 & (_checkset [0] == true || _checkset [1] == true || _checkset [3] == true || _checkset [4] == true || _checkset [5] == true)) {
						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [2] = true;
						for (int i = 0; i < _block3.Length; i++) {
							StartCoroutine (change (_block3 [i], _color3, _defaultColor));
							_checkChange [_block3 [i]] = 1;
						}
					}
					else if (_checkset [3] == false & _dis [3] > 0.3 & (_checkset [0] == true || _checkset [1] == true || _checkset [2] == true || _checkset [4] == true || _checkset [5] == true)) {
						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [3] = true;
						for (int i = 0; i < _block4.Length; i++) {
							StartCoroutine (change (_block4 [i], _color4, _defaultColor));
							_checkChange [_block4 [i]] = 1;
						}
					}
					else if (_checkset [4] == false & _dis [4] > 0.3 & (_checkset [0] == true || _checkset [1] == true || _checkset [2] == true || _checkset [3] == true || _checkset [5] == true)) {
						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [4] = true;
						for (int i = 0; i < _block5.Length; i++) {
							StartCoroutine (change (_block5 [i], _color5, _defaultColor));
							_checkChange [_block5 [i]] = 1;
						}
					}
					else if (_checkset [5] == false & _dis [5] > 0.3 & (_checkset [0] == true || _checkset [1] == true || _checkset [2] == true || _checkset [3] == true || _checkset [4] == true)) {
						UnDestroy._hint = UnDestroy._instance._getNumOfHint () - 1;
						UnDestroy._instance._setNumOfHint (UnDestroy._hint);
						_checkset [5] = true;
						for (int i = 0; i < _block6.Length; i++) {
							StartCoroutine (change (_block6 [i], _color6, _defaultColor));
							_checkChange [_block6 [i]] = 1;
						}
					}
				}

			}
		}
		// Any block hinted so far raises the stage on every call, not only on calls that spent a
		// hint. The first hint takes 1 to 2, and further calls push it to 3 or more until Update
		// pulls it back when _tong is not 2.
		if (System.Array.IndexOf (_checkset, true) >= 0) {
			_stage++;
		}
	}

	/// <summary>
	/// Repeats a flash on map child i: after 0.3 s it shows color's sprite at alpha 107, then after
	/// another 0.3 s it restores defaultcolor's sprite at full alpha. The do-while completes at
	/// least one cycle and stops only when it finds setWin._yWin at 4.
	/// </summary>
	IEnumerator change(int i,GameObject color,GameObject defaultcolor){
			do {
				yield return new WaitForSeconds (0.3f);
				transform.GetChild (i).GetComponent<Image> ().sprite = color.GetComponent<Image> ().sprite;
				transform.GetChild (i).GetComponent<Image> ().color = new Color32 (255, 255, 255, 107);
				yield return new WaitForSeconds (0.3f);
				transform.GetChild (i).GetComponent<Image> ().sprite = defaultcolor.GetComponent<Image> ().sprite;
				transform.GetChild (i).GetComponent<Image> ().color = new Color32 (255, 255, 255, 255);
		} while  (setWin._yWin != 4);
	}
}

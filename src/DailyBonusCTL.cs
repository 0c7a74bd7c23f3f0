/*
 * Decides at Start whether a gift is available, from the day saved under the PlayerPrefs key
 * "LastDay", then grants a random box and shows the matching panel state.
 */
using UnityEngine;
using System;

public class DailyBonusCTL : MonoBehaviour {
	public DateTime _lastGiftDateTime;
	public GameObject[] _box;
	public GameObject _pnlDaily;
	public static int _num;
	// set this variable to true when the user should get his gift!
	private bool _canUserGetGift = true;
	// Use this for initialization
	void Start () {
		_num = 0;
		// With no saved day, DateTime.MinValue is used. Any day other than yesterday or today
		// leaves the default true.
		_lastGiftDateTime = DateTime.Parse (PlayerPrefs.GetString ("LastDay", DateTime.MinValue.ToLongDateString ()));
		if (DateTime.Now.AddDays(-1).Date == _lastGiftDateTime.Date) {
			Debug.Log("1");
			
			_canUserGetGift = true;
		}else if (DateTime.Now.Date == _lastGiftDateTime.Date) {
			Debug.Log("2");
			
			_canUserGetGift = false;
		}

	}
	
	public void _getGift () {
		if (_canUserGetGift) {
			// update last gift
			_lastGiftDateTime = DateTime.Now;
			// reset the bool
			_canUserGetGift = false;

			_random ();
		}

		// Saved on every call, so a refused claim rewrites the stored day unchanged.
		PlayerPrefs.SetString ("LastDay", _lastGiftDateTime.ToLongDateString());
	}

	void _random(){
		// Range(0,2) returns 0 or 1, so one of the first two boxes is shown and _num rises by 1 or
		// 2.
		int i = UnityEngine.Random.Range (0,2);
		_box [i].SetActive (true);
		_num += i+1;
	}

	public void _hidePanel(){
		_pnlDaily.transform.GetChild (1).gameObject.SetActive (false);
		_pnlDaily.transform.GetChild (2).gameObject.SetActive (false);
		_pnlDaily.transform.GetChild (3).gameObject.SetActive (false);
		_pnlDaily.SetActive (false);
	}

	public void _showPanel(){
		Debug.Log ("" + _canUserGetGift);
			
		_pnlDaily.SetActive (true);
		if (_canUserGetGift == false) {
		
			_pnlDaily.transform.GetChild (4).gameObject.SetActive (true);
			_pnlDaily.transform.GetChild (0).gameObject.SetActive (false);

		} else {
			_pnlDaily.transform.GetChild (4).gameObject.SetActive (false);
			_pnlDaily.transform.GetChild (0).gameObject.SetActive (true);
		}



	}
}

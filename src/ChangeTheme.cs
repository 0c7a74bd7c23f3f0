/*
 * Switches the _theme image between two sprites and keeps the choice under PlayerPrefs key
 * "Theme", which starts at 1 when unset.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChangeTheme : MonoBehaviour {


	public static ChangeTheme _instance;
	public GameObject _theme;

	Sprite _default;
	public Sprite _them1;
	public Sprite _them2;
	int num = 1;
	int _checkTheme = 1;

	public int CheckTheme {
		get { return PlayerPrefs.GetInt ("Theme", 1); }
		set {
			// The setter ignores the assigned value and stores num, so num must be changed before
			// assigning.
			PlayerPrefs.SetInt ("Theme", num); }
	}
	private void Start()
	{
		_instance = this;
		num = CheckTheme;
		// Stored 1 shows _them2 and stored 2 shows _them1.
		if (CheckTheme == 1) {
			_theme.GetComponent<Image>().sprite = _them2;

		} else if (CheckTheme == 2) {
			_theme.GetComponent<Image>().sprite = _them1;
		}
	}
	public void changeTheme()
	{
		if(CheckTheme == 1)
		{
			num++;
			CheckTheme = num;
			_theme.GetComponent<Image> ().sprite = _them1;
		} else if (CheckTheme == 2)
		{
			num--;
			CheckTheme = num;
            Debug.Log("dcm");
			_theme.GetComponent<Image> ().sprite = _them2;
		}
	}
}

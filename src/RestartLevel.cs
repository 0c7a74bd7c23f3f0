using UnityEngine;
using UnityEngine.SceneManagement;
public class RestartLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnClick()
    {
        PlayerPrefs.DeleteAll();
        Debug.Log("delete");
    }
}

/*
 * Routes launch: with no stored flag it opens Tutorial and saves the flag, otherwise it opens
 * Level1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class checkloadScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        _isGameStartedForTheFirstTime();
    }

    void _isGameStartedForTheFirstTime()
    {
        // Only the key's presence matters; the stored 0 is never read.
        if (!PlayerPrefs.HasKey("IsGameStartedForTheFirstTime"))
        {
            // Is first time
            SceneManager.LoadScene("Tutorial");

            // Set the key to something so that next time this is not executed.
            PlayerPrefs.SetInt("IsGameStartedForTheFirstTime",0);
        }
        else
        {
            SceneManager.LoadScene("Level1");
        }
    }
}

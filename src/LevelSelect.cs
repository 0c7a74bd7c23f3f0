/*
 * At scene start, hides each level's lock object whose saved PlayerPrefs value under "Level" plus
 * its index equals 3, and shows every other lock.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class LevelSelect : MonoBehaviour {
    public GameObject[] levelLocks;


    void Start () {
        for(int i = 0; i <levelLocks.Length;i++)
        {
            // A missing key reads 0, so for example an unsaved "Level2" leaves levelLocks[2]
            // visible.
            if (PlayerPrefs.GetInt("Level" + i) == 3)
            {
                levelLocks[i].SetActive(false);
            }
            else
            {
                levelLocks[i].SetActive(true);
            }


        }
      
	}
	
	
	void Update () {
		
	}

}

/*
 * Builds the current level at scene start. It shows "Level N" using the saved level from UnDestroy
 * and instantiates the Resources prefab Stage/levelN as a child of this object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LoadLevel : MonoBehaviour
{
    public static LoadLevel _instance;
    public Text _levelshow;
    private GameObject _leveln;
    


    void Start()
    {
        _levelshow.text = "Level " + UnDestroy._instance._getLevel();
        _leveln = Instantiate(Resources.Load("Stage/level" + UnDestroy._instance._getLevel()) as GameObject);
        _leveln.transform.SetParent(this.transform);
        // The new level is scaled by 1.5 after parenting. Zero offsets on both corners then
        // stretch its RectTransform to fill its anchors inside this object.
        _leveln.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        _leveln.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
        _leveln.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
    }
    
    

}

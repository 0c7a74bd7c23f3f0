/*
 * Settings handlers. Only _RateUs acts, opening the app's store page through Application.OpenURL.
 */
using UnityEngine;

public class Setting : MonoBehaviour
{

    public void _RemoveAds()
    {
    }
    public void _Share()
    {
        
    }
    public void _RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.blockhexapuzzle");
    }
    public void _FreeHint()
    {

    }
}

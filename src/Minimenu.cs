/*
 * Shows and hides its own GameObject. On Start it fills the music and SFX sliders from the volumes
 * stored in MainManager.Instance.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Minimenu : MonoBehaviour
{

    public Slider musicSlider, SFXSlider;
    public void Start() 
    {
        GetSettings();
    }

    public void ShowMiniMenu()
    {
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Does the same as ShowMiniMenu.
    /// </summary>
    public void alenotak()
    {
        this.gameObject.SetActive(true);
    }

    public void HideMiniMenu()
    {
        this.gameObject.SetActive(false);
    }

    public void GetSettings()
   { 
        musicSlider.value = MainManager.Instance.MusicVolume;

        SFXSlider.value = MainManager.Instance.SFXVolume;
   }
}

/*
 * Prepares the main menu. Start hides both sub-panels, asks for a 1920x1080 fullscreen resolution,
 * fills the sliders and the sus toggle from MainManager.Instance, and relabels the start button
 * from the stored level. The public methods show or hide the panels, and SusMode stores the toggle
 * state in MainManager.Instance along with a sound.
 */
using UnityEngine.UI;
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public GameObject nastaveni;
    public GameObject galerie;
    public AudioManager audioManager;
    public Toggle susToggle;

    public Slider musicSlider, SFXSlider;

    

    public Text zacit;

    // Start is called before the first frame update
    void Start()
    {
        galerie.SetActive(false);
        nastaveni.SetActive(false);
        

        //Rozliseni okna
        Screen.SetResolution(1920, 1080, true);

        GetSettings();

        // Level 5 is reset to 0 here, so the check below no longer matches and this label stays.
        if (MainManager.Instance.lvl == 5)
        {
            zacit.text = "Začít znovu";
            MainManager.Instance.lvl = 0;
            Debug.Log("Začít znovu");
        }

        if (MainManager.Instance.lvl > 0)
        {
            
            zacit.text = "Pokračovat";
            Debug.Log("Pokračovat");
            
        }
    }

   public void Zpet()
   {
    galerie.SetActive (false);
    nastaveni.SetActive (false);
   }

    public void ZapniNastaveni()
   {
    nastaveni.SetActive (true);
   }
   public void ZapniGalerie()
   {
    galerie.SetActive (true);
   }

   public void SusMode()
   {

    // The toggle is read after it changes, so isOn is the new state.
    if (susToggle.isOn)
        {

            audioManager.PlaySFX(audioManager.sus);
            MainManager.Instance.susModeOn = true;
        }
    else
        {
            audioManager.PlayButtonSFX();
            MainManager.Instance.susModeOn = false;

        }
    
   }

    //při startu se nastaví naposled nastavená hlasitost a zapnutí/vyptní SUS režimu
   public void GetSettings()
   {

        // This only turns the toggle on; when the setting is false the toggle keeps its scene
        // default.
        if(MainManager.Instance.susModeOn == true)
        {

        susToggle.isOn = true;
        
        }
        
        musicSlider.value = MainManager.Instance.MusicVolume;

        SFXSlider.value = MainManager.Instance.SFXVolume;
   }
}

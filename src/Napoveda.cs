/*
 * Holds references to the mimicHint and akceHint objects and exposes five public hint methods.
 * None of these methods reads or changes any state.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Napoveda : MonoBehaviour
{

    public GameObject mimicHint;
    public GameObject akceHint;
   public void HintHraciPlocha ()
   {
   
   }
   public void HintKarty ()
   {
    
   }

    public void HintMimikove ()
    {
    }
   public void HintAkce ()
   {
    
   }
   public void HintEsence ()
   {
   }
}

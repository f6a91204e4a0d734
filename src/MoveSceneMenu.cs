/*
 * Loads scenes by build index behind a transition. Each entry point starts LoadLevel, which fires
 * the animator's Start trigger, plays a transition video, waits transitionTime seconds and then
 * loads the scene. StartDemo chooses the scene from the stored level. MainMenu switches to the
 * crossfade animator first. DokonciHru marks the game as finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MoveSceneMenu : MonoBehaviour
{   
    public float transitionTime=1f;

    public Animator transition;
    public GameObject vidPlayer;

    public GameObject crossfade;
    public Animator crossfadeImage;

    //spuštění scény
    public void StartDemo()
    { 
        
        Debug.Log("klik");
        // Level 4 loads scene 3, level 2 loads scene 2, and any other level loads scene 1.
        if(MainManager.Instance.lvl == 4)
        {
            StartCoroutine(LoadLevel(3));
            

        }
        else if(MainManager.Instance.lvl == 2)
        {
            StartCoroutine(LoadLevel(2));
            
        }
        else 
        {
            //Scena Herní plocha, Coroutine kvůli animaci po kliknutí Start
            StartCoroutine(LoadLevel(1));
            
        }
    }

    //ukončení hry
    public void Quit()
    {
        
        Debug.Log("Konec");
        Application.Quit();
    }

    public void MainMenu()
    {
        
        
        crossfade.SetActive(true);
        // Because transition is replaced, every later LoadLevel on this object also uses the
        // crossfade animator.
        transition = crossfadeImage;
        StartCoroutine(LoadLevel(0));
        
    }


    IEnumerator LoadLevel(int levelIndex)
    {
        transition.SetTrigger("Start");
        

        
        // In the scene named Menu, vidPlayer is used without a check, so it must be assigned
        // there.
        if(SceneManager.GetActiveScene().name == "Menu")
        { 
            vidPlayer.GetComponent<VidPlayer>().PlayVideo("prechodLV0.mp4");
            transition.SetTrigger("Start");

            
        }
        else if (vidPlayer)
        {
            vidPlayer.GetComponent<VidPlayer>().PlayVideo("prechodLV3.mp4");

        }

        yield return new WaitForSeconds(transitionTime);

        SceneManager.LoadScene(levelIndex);

    }

    public void NextLevel()
    {
        StartCoroutine(LoadLevel(1));
        
    }

    public void DokonciHru() {

        // MenuManager.Start looks for level 5 to relabel its button and reset the level to 0.
        MainManager.Instance.lvl = 5;
        Debug.Log("demo dokončeno");
    }

}

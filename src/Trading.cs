/*
 * Runs a trading room. EnterTrading plays a door sound and opens the panel one second later.
 * PrijmiNabidku hides an accepted offer and records it. CloseTrading hides the panel and shows the
 * leave option. Odejit loads build scene 1, and Pokracovat stores level 3 in MainManager.Instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Trading : MonoBehaviour
{
    public int lvl = 3;

    public GameObject tradingPanel;
    
    public GameObject odejit;


    public MoveSceneMenu moveMenu;
    public AudioManager audioManager;

    private bool nabidka1Prijata;
    private bool nabidka2Prijata;
    private bool nabidka3Prijata;
    public GameObject nabidka1, nabidka2, nabidka3;

    public Animator transition;
    public float transitionTime=1f;
    public GameObject vidPlayer;
    public string videoFileName;

    
    void Start()
    {
        tradingPanel.SetActive(false);
        odejit.SetActive(false);
        audioManager = FindAnyObjectByType<AudioManager>();

    }

    public void PrijmiNabidku(int nabidka)
    {
        // Offer numbers other than 1, 2 and 3 are ignored.
        if(nabidka==1)
        {
            nabidka1.SetActive(false);
            nabidka1Prijata = true;
        }

        else if(nabidka == 2)
        {
            nabidka2.SetActive(false);
            nabidka2Prijata = true;
        }
        else if(nabidka == 3)
        {
            nabidka3.SetActive(false);
            nabidka3Prijata = true;
        }
    }
    
    public void EnterTrading()
    {
        audioManager.PlaySFX(audioManager.openDoor);
        StartCoroutine(Otevritrading());
        
    }

    IEnumerator Otevritrading()
    {
        yield return new WaitForSeconds(1);
        tradingPanel.SetActive(true);
        
        // PrijmiNabidku has already deactivated the accepted offers. Because the checks form an
        // else-if chain, this hides again only the first accepted one in the order 1, 2, 3.
        if(nabidka1Prijata){ nabidka1.SetActive(false); }
        else if(nabidka2Prijata){ nabidka2.SetActive(false); }
        else if(nabidka3Prijata){ nabidka3.SetActive(false); }
    }


    public void CloseTrading()
    {
        audioManager.PlaySFX(audioManager.closeDoor);
        tradingPanel.SetActive(false);
        
        odejit.SetActive(true);
        

    }

    public void Odejit()
    {
        SceneManager.LoadScene(1);
    }

    public void Pokracovat()
    {
        MainManager.Instance.lvl = 3;
        Debug.Log("LEVEL JE TŘI");
    }

    public void TriggerAnim(Animator animator)
    {
        // The animator passed in needs a trigger named prijat.
        animator.SetTrigger("prijat");
    }

    /// <summary>
    /// Follows the same sequence as MoveSceneMenu.LoadLevel, but plays videoFileName when vidPlayer
    /// is set.
    /// </summary>
    IEnumerator LoadLevel(int levelIndex)
    {
        transition.SetTrigger("Start");
        
        
        
        if (vidPlayer)
        {
            vidPlayer.GetComponent<VidPlayer>().PlayVideo(videoFileName);

        }

        yield return new WaitForSeconds(transitionTime);
        
        SceneManager.LoadScene(levelIndex);

    }
}

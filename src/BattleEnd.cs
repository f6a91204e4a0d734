/*
 * Shows the end-of-battle panel and moves the game between levels. CheckDeck calls Lose once no
 * object tagged "Card" remains, and Win picks the reward panel from MainManager.Instance.lvl.
 * Pokracovat advances the level in both lvlManager and MainManager, starts the transition to the
 * matching scene and then grants the reward card; OpakovatLevel reloads the current scene instead.
 * LoadLevel triggers the transition animation, plays a video if vidPlayer is set, and loads the
 * scene after transitionTime seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BattleEnd : MonoBehaviour
{
    GameObject[] balicek;
    public GameObject panel;
    public GameObject vyhra;
    public GameObject prohra;
    public LvlManager lvlManager;
    public DeckManager deckManager;
    public GameObject odmena0;
    public GameObject odmena1;
    public GameObject odmena2;
    public AudioManager audioManager;
    public Animator transition;
    public float transitionTime = 1f;
    public GameObject vidPlayer;
    public string videoFileName;

    public void Start()
    {
        // The panel stays hidden until Win or Lose turns it on.
        gameObject.SetActive(false);
        vyhra.SetActive(false);
        prohra.SetActive(false);
    }

    public void Update()
    {
        // Pressing "+" calls Win directly.
        if (Input.GetKeyDown("+"))
        {
            Win();
        }
    }

    public void CheckDeck()
    {
        balicek = GameObject.FindGameObjectsWithTag("Card");
        Debug.Log("pocet karet v balicku je " + balicek.Length);

        if (balicek.Length < 1)
        {
            Lose();
        }
    }

    public void Lose()
    {
        // The AudioManager is looked up on each call rather than taken from the Inspector field.
        audioManager = FindAnyObjectByType<AudioManager>();
        audioManager.PlaySFX(audioManager.lose);
        audioManager.MuteMusic();
        panel.gameObject.SetActive(true);
        prohra.gameObject.SetActive(true);
        vyhra.gameObject.SetActive(false);
    }

    public void Win()
    {
        audioManager = FindAnyObjectByType<AudioManager>();
        audioManager.PlaySFX(audioManager.win);
        audioManager.MuteMusic();
        panel.gameObject.SetActive(true);
        vyhra.gameObject.SetActive(true);
        prohra.gameObject.SetActive(false);
        // Level 0 shows odmena0, level 1 shows odmena1, level 4 shows no reward panel, and any
        // other level shows odmena2.
        if (MainManager.Instance.lvl == 0)
        {
            odmena0.SetActive(true);
            odmena1.SetActive(false);
            odmena2.SetActive(false);
            Debug.Log("odmena: stit");
        }
        else if (MainManager.Instance.lvl == 1)
        {
            odmena0.SetActive(false);
            odmena1.SetActive(true);
            odmena2.SetActive(false);
            Debug.Log("odmena: neni");
        }
        else if (MainManager.Instance.lvl == 4)
        {
            Debug.Log("boss");
        }
        else
        {
            odmena0.SetActive(false);
            odmena1.SetActive(false);
            odmena2.SetActive(true);
        }
    }

    public void OpakovatLevel()
    {
        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex));
    }

    public void Pokracovat()
    {
        // Example: after winning level 1, lvl becomes 2, scene 2 loads and GetPrize adds "Modrá
        // mlha". Going from level 3 to 4 loads scene 3, and other values load scene 1.
        lvlManager.lvl += 1;
        MainManager.Instance.lvl = lvlManager.lvl;
        if (MainManager.Instance.lvl == 2)
        {
            StartCoroutine(LoadLevel(2));
        }
        else if (MainManager.Instance.lvl == 4)
        {
            StartCoroutine(LoadLevel(3));
        }
        else
        {
            StartCoroutine(LoadLevel(1));
        }
        // This runs before the scene changes because LoadLevel waits transitionTime seconds before
        // loading.
        GetPrize();
    }

    public void GetPrize()
    {
        if (MainManager.Instance.lvl == 1)
        {
            // Reached after finishing level 0, matching the odmena0 panel that Win showed.
            deckManager.AddCardToDeck("Štít");
        }
        else if (MainManager.Instance.lvl == 2)
        {
            deckManager.AddCardToDeck("Modrá mlha");
        }
    }

    IEnumerator LoadLevel(int levelIndex)
    {
        transition.SetTrigger("Start");

        if (vidPlayer)
        {
            // Uses the level as it is now; after Pokracovat that is the advanced level, so lvl 2
            // gives "prechodLV2.mp4".
            videoFileName = "prechodLV" + lvlManager.lvl + ".mp4";
            vidPlayer.GetComponent<VidPlayer>().PlayVideo(videoFileName);
        }

        yield return new WaitForSeconds(transitionTime);

        SceneManager.LoadScene (levelIndex);
    }
}

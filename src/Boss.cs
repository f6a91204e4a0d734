/*
 * Plays the boss intro. Start disables the three animators and hides the later stages.
 * TransformBoss removes the door and runs StartBossIntro, which reveals the stages in order
 * alongside timed sounds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss : MonoBehaviour
{
    // chalupa > teleport_telo > boss

    public Animator chalupaAnimator;
    public Animator teloAnimator;
    public Animator bossAnimator;

    public GameObject door;
    public Animator elementy;

    private AudioManager audioManager;

    void Start()
    {
        chalupaAnimator.enabled = false;
        teloAnimator.enabled = false;
        bossAnimator.enabled = false;
        teloAnimator.gameObject.SetActive(false);
        bossAnimator.gameObject.SetActive(false);
        elementy.gameObject.SetActive(false);
        audioManager = FindAnyObjectByType<AudioManager>();

    }

    public void TransformBoss()
    {
        door.SetActive(false);
        chalupaAnimator.enabled = true;
        StartCoroutine(StartBossIntro());
    }

    /// <summary>
    /// Cumulative timeline: doorFall and the music stop at 0 s, dive at 3.8 s, rumbling at 4.3 s,
    /// the teleport body at 6.6 s, the boss at 7.4 s, the elementy trigger at 8.4 s and boss music
    /// at 8.9 s.
    /// </summary>
    IEnumerator StartBossIntro()
    {
        audioManager.PlaySFX(audioManager.doorFall);
        audioManager.MuteInstantly();
        yield return new WaitForSeconds(3.8f);
        audioManager.PlaySFX(audioManager.dive);
        yield return new WaitForSeconds(0.5f);
        audioManager.PlaySFX(audioManager.rumbling);
        yield return new WaitForSeconds(2.3f);
        teloAnimator.gameObject.SetActive(true);
        teloAnimator.enabled = true;
        yield return new WaitForSeconds(0.8f);
        bossAnimator.gameObject.SetActive(true);
        bossAnimator.enabled = true;
        yield return new WaitForSeconds(1f);
        elementy.gameObject.SetActive(true);
        elementy.SetTrigger("IntroDokonceno");
        yield return new WaitForSeconds(0.5f);
        audioManager.StartMusic(audioManager.bossMusic);
    }
}

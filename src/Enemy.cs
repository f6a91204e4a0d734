/*
 * Runs one enemy in battle: it shows its next move through an indicator sprite and number, carries
 * that move out when the player ends the turn, and tracks its own health. ChangeIndicator picks an
 * enemy script by enemyType.name, which sets nextActionType and nextActionPower from turn.
 * ActivateIndicator then applies that pair to the play-area slots or to itself and advances turn.
 * An attack on a slot that is not plny kills a random hand card, or loses the battle when the hand
 * is empty. Update redraws health every frame, and health at or below zero leads to Die.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Enemy : MonoBehaviour
{
    /// <summary>
    /// Action codes read by ActivateIndicator and ChangeIndicator: AL hits slot 1, AR hits slot 2,
    /// AD hits both, and H heals this enemy; nextActionPower is the amount.
    /// </summary>
    public string nextActionType = "attack";
    public int nextActionPower = 1;
    public int health;
    public Text healthCount;
    public Image indicatorImage;
    public Image heart;
    public Text indicatorText;
    
    public EnemyTemplate enemyType;
    /// <summary>
    /// Position in the enemy's action cycle. The Choose methods read it and ActivateIndicator adds
    /// one after each action; a script that ends its cycle sets it to 0, so the increment brings it
    /// back to 1.
    /// </summary>
    public int turn;

    public Sprite attackLeftIndicator;
    public Sprite attackRightIndicator;
    public Sprite healIndicator;
    public Sprite attackDoubleIndicator;

    public Text mimicHealth1;
    public Text mimicHealth2;

    public bool isDead = false;

    public BattleEnd battleEnd;
    public AudioManager audioManager;

    public Animator bossTelo;
    /// <summary>
    /// Bonus on Vrana's attacks; it starts at 0 and only grows.
    /// </summary>
    private int anger;

    void Start()
    {
        health = enemyType.health;
        UpdateHealth();
        turn = 1;
        ChangeIndicator();
        audioManager = FindAnyObjectByType<AudioManager>();
    }

    private void Update()
    {
        UpdateHealth();
        
      
    }

    public void UpdateHealth()
    {
        healthCount.text = health + "/" + enemyType.health;
        
        // Health is clamped to 0 after Die, so the label never shows a negative value: at -3 of 20
        // it reads 0/20.
        if (health <= 0)
        {
            Die();
            health = 0;
            healthCount.text = health + "/" + enemyType.health;
        }
    }
    public void Die()
    {
        // UpdateHealth keeps running every frame while health is 0, so isDead limits the win call
        // and the death triggers to a single run.
        if (!isDead)
        {
        StopAllCoroutines();
        heart.gameObject.SetActive(false);
        indicatorImage.gameObject.SetActive(false);
        GetComponent<Animator>().SetTrigger("Dead");
        battleEnd.Win();
        if (bossTelo != null)
        {
            bossTelo.SetTrigger("Dead");
            Debug.Log("umri pls");
        }
            isDead = true;
        }

    }
    public void ActivateIndicator()
    {
        // Slots are looked up by object name on each action. Without PlayAreaSlot2 both references
        // point at slot 1, so AR hits slot 1 and AD hits it twice.
        AreaDisplay areaDisplay1 = GameObject.Find("PlayAreaSlot1").GetComponent<AreaDisplay>();
        GameObject areaGameObjectSlot2 = GameObject.Find("PlayAreaSlot2");
        AreaDisplay areadisplay2;
        if (areaGameObjectSlot2 != null)
        {
            areadisplay2 = areaGameObjectSlot2.GetComponent<AreaDisplay>();
        }
        else
        {
            areadisplay2 = areaDisplay1;
        }
        StopAllCoroutines();
        switch (nextActionType)
        {
            case "AL":
                // When slot 1 is not plny, the attack goes to RandomCardDies instead of a mimic.
                if (areaDisplay1.plny == true)
                {
                    areaDisplay1.currentMimicHealth = areaDisplay1.currentMimicHealth - nextActionPower;
                    areaDisplay1.UpdateMimicHealth();
                    // Unlike AR and AD, AL flashes the mimic only when the power is above zero.
                    if (nextActionPower > 0)
                    {
                        areaDisplay1.StartCoroutine("MimicFlash");
                    }

                }
                else
                {
                    RandomCardDies();
                }

                break;
            case "AR":
                

                if (areadisplay2 != null && areadisplay2.plny == true)
                {
                    
                    areadisplay2.currentMimicHealth = areadisplay2.currentMimicHealth - nextActionPower;
                    areadisplay2.UpdateMimicHealth();
                    areadisplay2.StartCoroutine("MimicFlash");
                }
                else
                {
                    RandomCardDies();
                }

                break;
            case "AD":
                if(areaDisplay1.plny == true)
                {
                    areaDisplay1.currentMimicHealth = areaDisplay1.currentMimicHealth - nextActionPower;
                    areaDisplay1.UpdateMimicHealth();
                    areaDisplay1.StartCoroutine("MimicFlash");
                } 
                else
                {
                    RandomCardDies();
                }

                // The two halves are checked on their own, so when neither slot is plny two random
                // hand cards die.
                if (areadisplay2 != null && areadisplay2.plny == true)
                {
                    areadisplay2.currentMimicHealth = areadisplay2.currentMimicHealth - nextActionPower;
                    areadisplay2.UpdateMimicHealth();
                    areadisplay2.StartCoroutine("MimicFlash");
                }
                else
                {
                    RandomCardDies();
                }

                break;
            case "H":
                health += nextActionPower;
                StartCoroutine("EnemyFlashHeal");
                // The heal is clamped to the template maximum: 25 of 30 healed by 8 gives 33,
                // which is cut to 30.
                if (health > enemyType.health)
                {
                    health = enemyType.health;
                    UpdateHealth();
                }
                break;

            default:
                Debug.Log("neexistující akce");
                break;
        }
        Debug.Log(nextActionType + " " + nextActionPower);
        // turn advances here, after the action, so the next ChangeIndicator reads the following
        // case.
        turn++;
    }

    public IEnumerator EnemyFlashHeal()
    {
        audioManager.PlaySFX(audioManager.heal);
        // GetComponentInChildren returns the first Image on this object or its children; that
        // Image is tinted and then set back to white after half a second.
        GetComponentInChildren<Image>().color = Color.green;
    
        yield return new WaitForSeconds(0.5f);
        GetComponentInChildren<Image>().color = Color.white;
        StopCoroutine("EnemyFlashHeal");
    }

    public IEnumerator EnemyFlashHit()
    {
        audioManager.PlaySFX(audioManager.enemyHit);
        GetComponentInChildren<Image>().color = Color.red;

        yield return new WaitForSeconds(0.5f);
        GetComponentInChildren<Image>().color = Color.white;
        StopCoroutine("EnemyFlashHit");
    }

    public void RandomCardDies()
    {
        GameObject hand = GameObject.Find("card-container");
        int index;
        int handSize;
        handSize = hand.transform.childCount;
        // Range with int bounds excludes the upper bound, so for any hand size above zero the
        // index names an existing child.
        index = UnityEngine.Random.Range(0, handSize);
        if (hand.transform.childCount == 0)
        {
            // An attack that finds no mimic while the hand holds no cards loses the battle.
            battleEnd.Lose();
        }
        else
        {
            hand.transform.GetChild(index).GetComponent<PlayCard>().DieCard();
        }

    }


    /// <summary>
    /// GameManager calls this right after ActivateIndicator, so it picks and shows the move for the
    /// coming turn. An unknown code keeps the previous sprite.
    /// </summary>
    public void ChangeIndicator()
    {
        GetEnemyActions();
        indicatorText.text = nextActionPower.ToString();

        switch (nextActionType)
        {
            case "AL":
                indicatorImage.sprite = attackLeftIndicator;
                break;
            case "AR":
                indicatorImage.sprite = attackRightIndicator;
                break;

            case "AD":
                indicatorImage.sprite = attackDoubleIndicator;
                break;
            case "H":
                indicatorImage.sprite = healIndicator;
                break;
            default:
                Debug.Log("neexistující akce");
                break;
        }
    }

    /// <summary>
    /// Dispatches on the template's name. An unknown name leaves the previous action in place, so
    /// that action repeats.
    /// </summary>
    public void GetEnemyActions()
    {
        if (enemyType.name == "Jelen")
        {
            ChooseActionJelen();
        }
        else if (enemyType.name == "Dummy")
        {
            ChooseActionDummy();

        }
        else if (enemyType.name == "Vrana")
        {
            ChooseActionVrana();

        }
        else if (enemyType.name == "Boss")
        {
            ChooseActionBoss();
        
        }
        else
        {
            Debug.Log("neexistujici enemy");
        }
    }
    public void UpdateIndicatorNumber()
    {
        indicatorText.text = nextActionPower.ToString();
    }

    public void ChooseActionJelen()
    {
        
        // Cycle: AL 5, AL 5, then H 8, after which case 3 resets turn and the cycle starts over.
        switch (turn)
        {
            case 1:
                nextActionType = "AL";
                nextActionPower = 5;
               
                break;

            case 2:
                nextActionType = "AL";
                nextActionPower = 5;
               
                break;

            case 3:
                nextActionType = "H";
                nextActionPower = 8;
                turn = 0;
                break;

            default:
                nextActionType = "AL";
                nextActionPower = 1;
                break;
        }
    }
    public void ChooseActionDummy()
    {
       
        // No case resets turn, so after AL 1, AL 1, H 5 and AL 50 the default AL 2 repeats for the
        // rest of the fight.
        switch (turn)
        {
            case 1:
                nextActionType = "AL";
                nextActionPower = 1;
               
                break;

            case 2:
                nextActionType = "AL";
                nextActionPower = 1;
               
                break;

            case 3:
                nextActionType = "H";
                nextActionPower = 5;
                
                break;

            case 4:
                nextActionType = "AL";
                nextActionPower = 50;
                
                break;

            default:
                nextActionType = "AL";
                nextActionPower = 2;
                break;
        }



    }

    public void ChooseActionVrana()
    {

        // anger is read before it grows, so the attacks go 1 and 3 in the first cycle, then 4 and
        // 6 in the next, with H 10 between them.
        switch (turn)
        {
            case 1:
                nextActionType = "AL";
                nextActionPower = 1 + anger;
                anger++;

                break;

            case 2:
                nextActionType = "H";
                nextActionPower = 10;
                anger++;


                break;

            case 3:
                nextActionType = "AL";
                nextActionPower = 1 + anger;
                anger++;
                break;

            case 4:
                nextActionType = "H";
                nextActionPower = 10;
                turn = 0;
               

                break;

            default:
                nextActionType = "AL";
                nextActionPower = 5;
                break;
        }



    }
    public void ChooseActionBoss()
    {

        // Five-step cycle: AL 20, H 2, AL 2, H 2, H 20, after which turn resets.
        switch (turn)
        {
            case 1:
                nextActionType = "AL";
                nextActionPower = 20;

                break;

            case 2:
                nextActionType = "H";
                nextActionPower = 2;


                break;

            case 3:
                nextActionType = "AL";
                nextActionPower = 2;

                break;

            case 4:
                nextActionType = "H";
                nextActionPower = 2;
                

                break;

            case 5:
                nextActionType = "H";
                nextActionPower = 20;
                turn = 0;
              

                break;

            default:
                nextActionType = "AL";
                nextActionPower = 2;
                break;
        }



    }


}

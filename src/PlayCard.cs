/*
 * Resolves playing one card onto a board area. The essence counts live in the RedCounter and
 * BlueCounter labels: ManaCountUpdate parses them into redCount and blueCount, and each changing
 * method writes them back, so the labels are the state that cards share. Play places a card with
 * otoceny set as a mimic on an empty area. On a filled area it pays the cost through CountMana and
 * applies the card type: attack damages the Enemy, energy refills the other color, and shield
 * marks the area. ReadMimicAbility then adds the area's mimic bonus.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using UnityEngine;

public class PlayCard : MonoBehaviour
{

    public GameObject redCounter;
    public GameObject blueCounter;
    public Text redCountText;
    public Text blueCountText;
    /// <summary>
    /// These are working copies of the counter labels and are reparsed from them before each rule.
    /// </summary>
    int redCount;
    int blueCount;
    CardDisplay cardDisplay;

    GameManager gm;

    /// <summary>
    /// The combined cap for both colors, copied once in Start. CountMana and ReadMimicAbility trim
    /// one color when the sum goes over it.
    /// </summary>
    int manaSlots;

    public bool isPlayable;

    public bool playedAsMimic;

    string currentMimicAbility;

    int enemyAttack;
    int myAttack;

    /// <summary>
    /// Once a b_shield play sets this to true, nothing in this class resets it, and from then on
    /// Defend leaves myAttack and enemyAttack unchanged.
    /// </summary>
    public bool blueShieldActive;

    public AudioManager audioManager;

    public Transform discartedDeck;

    public Enemy targetEnemy;

    Vector2 AreaPosition;
    public Transform Area1;

    CardContainer cc;

    void Start()
    {
        
        cardDisplay = GetComponent<CardDisplay>();

        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        manaSlots = GameObject.Find("GameManager").GetComponent<GameManager>().manaSlots;

        // The counts read from GameManager here are overwritten by the label values at the first
        // ManaCountUpdate.
        redCount = GameObject.Find("GameManager").GetComponent<GameManager>().redCount;


        blueCount = GameObject.Find("GameManager").GetComponent<GameManager>().blueCount;

        redCounter = GameObject.Find("RedCounter");
        redCountText = redCounter.GetComponent<Text>();
        blueCounter = GameObject.Find("BlueCounter");
        blueCountText = blueCounter.GetComponent<Text>();
        cc = GameObject.Find("card-container").GetComponent<CardContainer>();
        



        audioManager = FindAnyObjectByType<AudioManager>();



    }

    //Zkontroluj jestli je esence dostatečná, pokud ano, karta lze zahrát 
    public void CheckPlayability()
    {
        ManaCountUpdate();

        // Each cost is compared against the parsed label values. Purple is playable if either
        // color covers the cost; for example, cost 2 with red 1 and blue 3. An otoceny card is
        // playable regardless of essence, because Play sends it to PlayMimic, which charges
        // nothing.
        if (cardDisplay.card.color == Card.Color.Red && redCount >= cardDisplay.card.manaCost)
        {
            isPlayable = true;
        }
        else if (cardDisplay.card.color == Card.Color.Blue && blueCount >= cardDisplay.card.manaCost)
        {
            isPlayable = true;
        }
        else if (cardDisplay.card.color == Card.Color.Purple && (blueCount >= cardDisplay.card.manaCost || redCount >= cardDisplay.card.manaCost))
        {
            isPlayable = true;
        }
        else if (cardDisplay.otoceny)
        {
            isPlayable = true;
        }
        else { isPlayable = false; }

        ManaCountUpdate();
    }

    //logika pro hraní - simulace mana slotu
    public void Play(Transform area)
    {

        // This is read before branching, so the b_shield check and ReadMimicAbility see the
        // ability of the area being played on.
        currentMimicAbility = area.GetComponent<AreaDisplay>().mimicAbility;

        if (cardDisplay.otoceny)
        {
            PlayMimic(area);

        }
        else if (area.GetComponent<AreaDisplay>().plny) //zahra jen pokud area pln;
        {
            // The cost is paid first, so FillMana and ReadMimicAbility start from the counts after
            // payment.
            CountMana();

            if (cardDisplay.card.type == Card.Type.Attack)
            {
                targetEnemy = FindAnyObjectByType<Enemy>();
                enemyAttack = targetEnemy.nextActionPower;
                myAttack = cardDisplay.card.attackPower;




                // With b_shield, the attack also lowers the enemy's next action by myAttack,
                // clamped at 0. Enemy 5 against attack 3 leaves 2; enemy 2 against attack 3 leaves
                // 0. myAttack itself is not reduced.
                if(currentMimicAbility == "b_shield")
                {   
               
                    
                    blueShieldActive = true;
                    enemyAttack = enemyAttack - myAttack;
                    if(enemyAttack<0){
                    enemyAttack = 0;
                    }

                    }
                    

               

                // On a shielded area, Defend trades the attack against the enemy's action. Attack
                // 3 against action 5 leaves action 2 and deals no damage; attack 7 against action
                // 5 deals 2 damage and leaves action 0.
                if (area.GetComponent<AreaDisplay>().specialEffect == "shielded") { Defend(); }


                targetEnemy.nextActionPower = enemyAttack;

                // Runs after Defend, so the damage uses the possibly reduced myAttack.
                AttackEnemy();

                targetEnemy.UpdateIndicatorNumber();

            }

            if (cardDisplay.card.type == Card.Type.Energy)
            {

                // An energy card uses attackPower as the amount of essence it adds.
                FillMana(cardDisplay.card.attackPower);

            }
            if (cardDisplay.card.type == Card.Type.Shield)
            {

                // Marks the area, so later attack cards played on it go through Defend.
                area.GetComponent<AreaDisplay>().specialEffect = "shielded"; area.GetComponent<AreaDisplay>().ActivateEffect();

            }

            // Only an action played through the mimic gets its ability; a dead mimic's code stays on
            // the area.
            ReadMimicAbility();
        }
        ManaCountUpdate();

    }

    //počítání esence z mimika
    public void CountMana()
    {
        ManaCountUpdate();

        // A red card spends manaCost red and gains one blue, and if the total then exceeds
        // manaSlots, one red is dropped. With manaSlots 4, red 2, blue 2 and cost 1, the result is
        // red 1, blue 3, with no trim. With cost 0 it is red 2, blue 3, sum 5, so red is trimmed
        // to 1. Blue is the mirror case, and purple pays nothing.
        if (cardDisplay.card.color == Card.Color.Red)
        {
            Debug.Log("zahráno červený " + cardDisplay.card.name);
            redCount = redCount - cardDisplay.card.manaCost;
            blueCount++;
            if (redCount + blueCount > manaSlots) { redCount--; }





        }
        else if (cardDisplay.card.color == Card.Color.Blue)
        {
            Debug.Log("zahráno modrý " + cardDisplay.card.name);
            blueCount = blueCount - cardDisplay.card.manaCost;
            redCount++;
            if (redCount + blueCount > manaSlots) { blueCount--; }
            blueCountText.text = blueCount.ToString();

        }
        else { Debug.Log("zahráno fialový " + cardDisplay.card.name); }
        redCountText.text = redCount.ToString();
        blueCountText.text = blueCount.ToString();
    }

    //parsing 
    public void ManaCountUpdate()
    {
        // int.Parse throws unless a label holds an integer, so the counter texts must stay
        // numeric.
        redCount = int.Parse(redCountText.text);
        blueCount = int.Parse(blueCountText.text);

        // A payment larger than the count leaves a negative label, which is read back here as 0.
        if (redCount < 0) { redCount = 0; }
        if (blueCount < 0) { blueCount = 0; }
    }

    //útok na nepřítele
    public void AttackEnemy()
    {
        targetEnemy.health = targetEnemy.health - myAttack;
        targetEnemy.UpdateHealth();
        gm.UpdateManaCounter();

        // Starting the coroutine by name needs a coroutine method called EnemyFlashHit on Enemy.
        targetEnemy.StartCoroutine("EnemyFlashHit");
    }

    //obrana
    public void Defend()
    {
        if (!blueShieldActive)
        {
            if (myAttack <= enemyAttack) { enemyAttack = enemyAttack - myAttack; myAttack = 0; }
            else if (myAttack > enemyAttack) { myAttack = myAttack - enemyAttack; enemyAttack = 0; }
        }

        Debug.Log("defend");

    }

    //zahrání karty doplní manu v protější barvě než karta
    public void FillMana(int i)
    {
        // Energy from a blue card adds i to red, capped at 5, and empties blue; red cards mirror
        // this. For example, red 2, blue 3 and i 2 from a blue card give red 4, blue 0. Purple
        // cards change nothing. The cap is a fixed 5, not manaSlots.
        if (cardDisplay.card.color == Card.Color.Blue) { redCount = redCount + i; blueCount = 0; if (redCount > 5) { redCount = 5; } }
        if (cardDisplay.card.color == Card.Color.Red) { blueCount = blueCount + i; redCount = 0; if (blueCount > 5) { blueCount = 5; } }
        Debug.Log(redCount + "+" + blueCount);
        redCountText.text = redCount.ToString();
        blueCountText.text = blueCount.ToString();
        gm.UpdateManaCounter();
    }

    //metoda zkouší mimika zahrát jako kartu
    public void PlayMimic(Transform area)
    {
        
        // A mimic only goes onto an empty area. It is reparented, moved onto the area, flagged
        // with playedAsMimic and then deactivated.
        if (!area.GetComponent<AreaDisplay>().plny)
        {
            this.transform.SetParent(area);
            AreaPosition = area.transform.position;
            this.transform.position = AreaPosition;

            playedAsMimic = true;

            this.gameObject.SetActive(false);
        }
        else Debug.Log("plnáArea");
    }

    public void EnableMe()
    {
        this.gameObject.SetActive(true);
    }


    //pokud mimik umře je kartu přidána do mrtvého balíčku
    public void DieCard()
    {   
        audioManager.PlaySFX(audioManager.mimicDeath);
        // GameObject.Find only returns active objects, so Dead Deck must be active. The freed slot
        // is then added back to availableCardSlots.
        Transform deadDeck = GameObject.Find("Dead Deck").transform;
        this.gameObject.transform.SetParent(deadDeck);
        this.gameObject.SetActive(false);


        GameObject.Find("GameManager").GetComponent<GameManager>().availableCardSlots++;
    }

    //funkce pro po zahrání efektu mimika

    void ReadMimicAbility()
    {
        // r_dmgx2 repeats AttackEnemy with the same myAttack, so a red attack card hits twice.
        if (currentMimicAbility == "r_dmgx2" && cardDisplay.card.color == Card.Color.Red && cardDisplay.card.type == Card.Type.Attack)
        { AttackEnemy(); }

        else if (currentMimicAbility == "bex2" && cardDisplay.card.color == Card.Color.Red)
        { if(redCount!= 0 || blueCount < manaSlots){blueCount++;}
        // With a red card, bex2 adds one more blue; the only case it skips is red 0 with blue
        // already at manaSlots. It then trims red if the sum is over the cap. For example,
        // manaSlots 4, red 1, blue 3 becomes blue 4, red 0.
        if (redCount + blueCount > manaSlots) { redCount--; }
        }

        else if (currentMimicAbility == "rex2" && cardDisplay.card.color == Card.Color.Blue)
        { if(blueCount!= 0){redCount++;}
            // With a blue card, rex2 adds a red only when blue is not 0, then trims blue in the
            // same way.
            if (redCount + blueCount > manaSlots) { blueCount--; }

            Debug.Log("redCOunt =" + redCount);Debug.Log("¨blueCOunt =" + blueCount);
        }

        
        // The labels are written back even when no ability matched.
        redCountText.text = redCount.ToString();
        blueCountText.text = blueCount.ToString();
        gm.UpdateManaCounter();
    }

}

/*
 * Runs the player's side of a battle: the hand, the draw, discard and dead piles, the two mana
 * colours and the turn cycle. drawList holds the CardDisplay of each drawable card. Draw moves a
 * random card into cardContainer while availableCardSlots lasts, and Shuffle refills drawDeck and
 * drawList from the discard pile when drawDeck runs dry. EndTurn lets each enemy act, and a second
 * later StartNewTurn draws two cards, adds mana and flips the hand back. Red and blue counts live
 * both in fields and in their labels, and are read back from the labels when a turn starts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GameManager : MonoBehaviour
{
    
    [SerializeField] public GameObject tutorialManager;

    public List<CardDisplay> drawList = new List<CardDisplay>();
    public int startingHand = 5;
    public float availableCardSlots;
    public bool volnySlotL = true;
    public bool volnySlotR = true;
    public Transform cardContainer;
    public Transform discardDeck;
    public Transform drawDeck;
    public Transform deadDeck;
    public Text deckSizeText;
    public Text discardSizeText;
    public Text deadSizeText;
    public Text redCountText;
    public Text blueCountText;
    public int redCount;
    public int blueCount;
    [SerializeField] public int manaSlots;

    public AreaDisplay areaDisplay;
    public MainManager mainManager;
    public GameObject[] enemies;

    public Image[] manaPoints;

    private GameObject[] handDisplay;

    public void Start()
    {
        
        CheckDrawList();
        StartGame();
        CountUpdate();
        Screen.SetResolution(1920, 1080, true);
    }
    private void BeforeStart()
    {
        CheckDrawList();
        StartGame();
        CountUpdate();
    }
    public void CheckDrawList() // update the list if we won a new card
    {
        for (int i = drawDeck.childCount - 1; i >= 0; i--)
        {
            CardDisplay card = drawDeck.GetChild(i).GetComponent<CardDisplay>();
            drawList.Add(card);
        }
    }

    public void StartGame()
    {
        for (int i = 0; i < startingHand; i++)
        {
            Draw();
        }
    }
    public void EndTurn() // end player turn and start enemy one
    {
        // Invoke calls StartNewTurn by name, so the player's turn begins one second after the
        // enemies act.
        EnemyTurn();
        Invoke("StartNewTurn",1f);
    }
    public void EnemyTurn()
    {
        enemies = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject enemy in enemies)
        {
            // Order matters: ActivateIndicator carries out the move already shown, then
            // ChangeIndicator picks and shows the next one.
            enemy.GetComponent<Enemy>().ActivateIndicator();
            enemy.GetComponent<Enemy>().ChangeIndicator();
        }
    }

    public void StartNewTurn() // start player turn
    {
        // The labels are what gets read here, so any change written to them since the last
        // CountUpdate carries into this turn.
        redCount = int.Parse(redCountText.text);
        blueCount = int.Parse(blueCountText.text);
        Draw();
        Draw();
        AddTurnMana();
        
        CountUpdate();
        DefaultOtoceni();
    }
    public void Draw() // pick a card and add it to the hand
    {
        // availableCardSlots counts free hand places; a played card gives one back through
        // DiscardCard.
        if (availableCardSlots >= 1)
        {
            // An empty drawDeck is refilled from the discard pile before a card is picked.
            if (drawDeck.childCount <= 0)
            {
                Shuffle();
            }
            if (drawList.Count != 0)
            {
                CardDisplay card = drawList[Random.Range(0, drawList.Count)];
                card.gameObject.SetActive(true);
                card.gameObject.transform.SetParent(cardContainer);
                drawList.Remove(card);
                availableCardSlots--;
                deckSizeText.text = drawDeck.childCount.ToString();
            }
            else
            {
                Debug.Log("všechny karty jsou v ruce...");
            }
        }
        else
        {
            Debug.Log("Full hand");
        }
    }

    public void Shuffle() // move the discard deck back to the draw deck
    {
        if (discardDeck.childCount > 0)
        {
            Debug.Log("shuffled");
            // SetParent removes the child from discardDeck, so the loop counts down to keep the
            // remaining indices valid.
            for (int i = discardDeck.childCount - 1; i >= 0; i--)
            {
                Transform deckCard = discardDeck.GetChild(i);
                CardDisplay card = deckCard.GetComponent<CardDisplay>();
                // Passing false places the card by its local values under drawDeck instead of
                // keeping its world position.
                deckCard.SetParent(drawDeck.transform, false);
                
                drawList.Add(card);
            }
        }
        else
        {
            Debug.Log("Empty discard pile");
        }
        CountUpdate();
    }
    public void CountUpdate()
    {
        deckSizeText.text = drawDeck.childCount.ToString();
        discardSizeText.text = discardDeck.transform.childCount.ToString();
        
        // The labels are written before UpdateManaCounter, which parses them back.
        redCountText.text = redCount.ToString();
        blueCountText.text = blueCount.ToString();

        deadSizeText.text = deadDeck.childCount.ToString();
        UpdateManaCounter();
    }

    public void UpdateManaCounter()
    {
        int redValue = int.Parse(redCountText.text);
        int blueValue = int.Parse(blueCountText.text);
        Debug.Log(redValue + " + " + blueValue);

        //deafault values
        for (int i = 0; i <= 4; i++)
        {
            // All five pips are reset to brown, then red fills from index 0 up and blue from index
            // 4 down: red 2 and blue 1 give red pips 0 and 1 and a blue pip 4.
            manaPoints[i].color = new Color(0.3254902f, 0.28235295f, 0.25490198f, 1); //brownish
        }
        //red
        for (int i = 1; i <= redValue; i++)
        {
            manaPoints[i - 1].color = new Color(0.8392157f, 0.25490198f, 0.25490198f, 1); //red
        }
        //blue
        for (int i = 1; i <= blueValue; i++)
        {
            manaPoints[5 - i].color = new Color(0.25490198f, 0.6117647f, 0.8392157f, 1); //blue
        }
    }
    public void DiscardCard() // add 1 to slots when card is played
    {
        availableCardSlots++;
    }

    public void AddTurnMana()
    {
        // Mana is added only while the total is under 5, in the colour of areaDisplay.mimicColor;
        // at red 3 and blue 2 nothing is added.
        if (redCount + blueCount < 5)
        {
            if (areaDisplay.mimicColor == Card.Color.Red)
            {
                redCount += 1;
            }
            else if (areaDisplay.mimicColor == Card.Color.Blue)
            {
                blueCount += 1;
            }
        }
        CountUpdate();
    }

    public void DefaultOtoceni()
    {
        // Each object tagged Card that has otoceny set is flipped back with OtocKartu at the start
        // of the player turn.
        handDisplay = GameObject.FindGameObjectsWithTag("Card");
        foreach (GameObject card in handDisplay)
        {
            CardDisplay cardDisplay = card.GetComponent<CardDisplay>();
            if (cardDisplay.otoceny)
            {
                cardDisplay.OtocKartu();
            }
        }
    }
}

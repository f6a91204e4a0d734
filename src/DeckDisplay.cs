/*
 * Shows a browsing panel for the cards under the draw, discard or dead deck objects. A Show method
 * first calls DisplayCardsInDeck, which creates one cardSlotPrefab slot under drawPanelContent for
 * each child of the chosen deck, hands it that child's card and sets ukazka. It then calls
 * OnOffDeck to toggle drawPanel. Start hides the panel, so the first press opens it and the next
 * press closes it and destroys every slot.
 */
using UnityEngine;

public class DeckDisplay : MonoBehaviour
{
    public GameObject drawPanel;
    public GameObject drawPanelContent;
    public GameObject drawDeck;
    public GameObject discardDeck;
    public GameObject deadDeck;
    public GameObject cardSlotPrefab;

    private void Start()
    {
        drawPanel.gameObject.SetActive(false);
    }

    public void ShowDraw()
    {
        DisplayCardsInDeck(drawDeck);
        OnOffDeck();
    }

    public void ShowDiscrad()
    {
        DisplayCardsInDeck(discardDeck);
        OnOffDeck();
    }

    public void ShowDead()
    {
        DisplayCardsInDeck(deadDeck);
        OnOffDeck();
    }

    private void OnOffDeck()
    {
        if (drawPanel.activeSelf)
        {
            drawPanel.SetActive(false);
            // Counts down from the last child, so each index still names a slot while the loop
            // runs.
            for (int j = drawPanelContent.transform.childCount - 1; j >= 0; j--)
            {
                Debug.Log("znič díte");
                Destroy(drawPanelContent.transform.GetChild(j).gameObject);
            }
        }
        else
        {
            drawPanel.SetActive(true);
        }
    }
    /// <summary>
    /// Only adds slots and never clears the panel; each Show method lists before OnOffDeck, so a
    /// press that closes the panel destroys the new slots with the old ones.
    /// </summary>
    public void DisplayCardsInDeck(GameObject deck)
    {
        for (int i = 0; i < deck.transform.childCount; i++)
        {
            Card thisCard = deck.transform.GetChild(i).GetComponent<CardDisplay>().card;
            GameObject slot = Instantiate(cardSlotPrefab, drawPanelContent.transform);
            CardDisplay cardDisplaySlot = slot.GetComponent<CardDisplay>();
            cardDisplaySlot.card = thisCard;
            cardDisplaySlot.ukazka = true;
            Debug.Log(thisCard.name);
        }
    }
}

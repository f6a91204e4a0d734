using UnityEngine;

/// <summary>
/// The hand: takes a card dropped on a play area, plays it when its esence allows, sends a played
/// action to the discard pile and frees the slot of a card that left the hand.
/// </summary>
public class CardContainer : MonoBehaviour
{
    GameManager gm;

    void Start()
    {
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    public void DropCard(PlayCard card, Transform area)
    {
        card.CheckPlayability();
        if (!card.isPlayable)
        {
            return;
        }
        // An action counts only on an area that already holds a mimic.
        bool akce = !card.GetComponent<CardDisplay>().otoceny && area.GetComponent<AreaDisplay>().plny;
        card.Play(area);
        if (akce)
        {
            card.transform.SetParent(gm.discardDeck);
        }
        if (card.transform.parent != transform)
        {
            gm.DiscardCard();
        }
        // The counter texts hold the esence after the play; CountUpdate writes the manager's counts.
        gm.redCount = int.Parse(gm.redCountText.text);
        gm.blueCount = int.Parse(gm.blueCountText.text);
        gm.CountUpdate();
    }
}

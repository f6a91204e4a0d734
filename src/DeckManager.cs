/*
 * Creates the card objects under drawDeck and keeps MainManager.Instance.playersDeck, a list of
 * Card assets, in step with them. Each created card gets its Card through the CardDisplay on
 * cardPrefab. AddCardToDeck looks a card up by name in cardTypes and adds it to the list, and to
 * the scene when drawDeck is set. RemoveCardFromDeck drops the first name match from the list
 * only.
 */
using System.Collections.Generic;
using UnityEngine;

public class DeckManager : MonoBehaviour
{
	public MainManager mainManager;
	public GameObject drawDeck;
	public List<Card> starterDeck;
	public GameObject cardPrefab;
	public List<Card> cardTypes;

    public void Awake()
    {
		// At level 0 the list is cleared and refilled from starterDeck; any other level rebuilds
		// the scene from the list as kept.
		if (MainManager.Instance.lvl == 0)
		{
			GetStarterDeck();
		}
		else
		{
		GetMyDeck();
		}
    }

	public void GetStarterDeck()
	{
		MainManager.Instance.playersDeck.Clear();
		foreach (Card thiscard in starterDeck)
		{
			GameObject newCard = Instantiate(cardPrefab, drawDeck.transform);
			CardDisplay cardScript = newCard.GetComponent<CardDisplay>();
			cardScript.card = thiscard;
			
			MainManager.Instance.playersDeck.Add(thiscard);
		}
	}
	public void AddCardToDeck(string cardName)
	{
		Card newCard = cardTypes.Find(x => x.name == cardName);
		MainManager.Instance.playersDeck.Add(newCard);
		if (drawDeck != null)
		{
			GameObject gameObjectCard = Instantiate(cardPrefab, drawDeck.transform);
			CardDisplay cardScript = gameObjectCard.GetComponent<CardDisplay>();
			cardScript.card = newCard;
		}
	}
	public void RemoveCardFromDeck(string cardName)
	{
		{
			Card card = MainManager.Instance.playersDeck.Find(x => x.name == cardName);
			MainManager.Instance.playersDeck.Remove(card);
		}
	}

	public void GetMyDeck()
	{
		foreach(Card card in MainManager.Instance.playersDeck)
		{
			GameObject gameObjectCard = Instantiate(cardPrefab, drawDeck.transform);
			CardDisplay cardScript = gameObjectCard.GetComponent<CardDisplay>();
			cardScript.card = card;
		}
	}


}

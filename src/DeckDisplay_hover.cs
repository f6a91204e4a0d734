using UnityEngine;
using UnityEngine.EventSystems;

public class DeckDisplay_hover : MonoBehaviour
{
    
/// <summary>
/// Flips this card's display once each time the mouse comes over its collider.
/// </summary>
private void OnMouseEnter() {
	GetComponent<CardDisplay>().OtocKartu();
}


}

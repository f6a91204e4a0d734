using UnityEngine;
using UnityEngine.EventSystems;

public class DeckDisplay_hover : MonoBehaviour
{
    
/// <summary>
/// Flips this card's display on every frame the mouse stays over its collider.
/// </summary>
private void OnMouseOver() {
	GetComponent<CardDisplay>().OtocKartu();
}


}

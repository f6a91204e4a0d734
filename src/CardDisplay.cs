/*
 * Draws a Card asset onto UI elements and flips between its action face and its mimic side.
 * Display fills the face and tints the border by card colour. OtocKartu switches to the mimic
 * artwork, description and health, and calls Display to flip back, with otoceny tracking which
 * side is showing. Flips come from a right-click or, for preview cards marked ukazka, from the
 * pointer entering and leaving.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardDisplay : MonoBehaviour
{
    public Card card;
    public Text nameText;
    public Text descriptionText;
    public Image artworkImage;
    public Image templateImage;
    public Text costText;
    public Image border;
    public Text mimicDescriptionText;
    public Text mimicHealthText;
    public bool ukazka;
    public bool volnySlotL = true;
    public bool volnySlotR = true;
    public bool tradeSlot;
    public bool otoceny = false;

    // Start is called before the first frame update
    void Start()
    {
        // Trade-slot cards skip this lookup, so they do not need an object named "GameManager" in
        // the scene.
        if (!tradeSlot)
        {
            volnySlotL = GameObject.Find("GameManager").GetComponent<GameManager>().volnySlotL;
            volnySlotR = GameObject.Find("GameManager").GetComponent<GameManager>().volnySlotR;
        }
        Display();
    }

    public void Display()
    {
        nameText.text = card.name;
        descriptionText.text = card.description;
        artworkImage.sprite = card.artwork;
        costText.text = card.manaCost.ToString();
        // A colour outside these three leaves the border tint unchanged.
        if (card.color == Card.Color.Red)
        {
            border.color = new Color(115 / 255f, 61 / 255f, 59 / 255f);
        }
        else if (card.color == Card.Color.Blue)
        {
            border.color = new Color(84 / 255f, 106 / 255f, 119 / 255f);
        }
        else if (card.color == Card.Color.Purple)
        {
            border.color = new Color(133 / 255f, 115 / 255f, 152 / 255f);
        }
        border.gameObject.SetActive(true);
        mimicDescriptionText.gameObject.SetActive(false);
        mimicHealthText.gameObject.SetActive(false);
        descriptionText.gameObject.SetActive(true);
        nameText.gameObject.SetActive(true);
        costText.gameObject.SetActive(true);
        otoceny = false;
        Debug.Log("display void");
    }

    public void OtocKartu()
    {
        if (otoceny)
        {
            Display();
            return;
        }
        artworkImage.sprite = card.mimicArtwork;
        border.gameObject.SetActive(false);
        mimicDescriptionText.gameObject.SetActive(true);
        mimicDescriptionText.text = card.mimicDescription;
        mimicHealthText.gameObject.SetActive(true);
        mimicHealthText.text = card.mimicMaxHealth;
        descriptionText.gameObject.SetActive(false);
        nameText.gameObject.SetActive(false);
        costText.gameObject.SetActive(false);
        otoceny = true;
    }

    private void Update()
    {
        // Every instance checks this regardless of pointer position, so one right-click flips
        // every active card that uses this script.
        if (Input.GetMouseButtonDown(1))
        {
            OtocKartu();
        }
    }

    private void OnMouseEnter()
    {
        Debug.Log("aaa");
        // Entering flips to the mimic side and exiting flips back, provided the card was on its
        // face when the pointer entered.
        if (ukazka)
        {
            OtocKartu();
        }
    }

    private void OnMouseExit()
    {
        if (ukazka)
        {
            OtocKartu();
        }
    }
}

/*
 * Turns a card dropped into this area into a mimic. Update notices the first child, hides the card
 * and shows its mimic artwork, health and description, and plny stops this from repeating until
 * the slot is cleared. Other code lowers currentMimicHealth and then calls UpdateMimicHealth. At
 * zero health, that method schedules DieMimic, which moves the card to deadDeck and restores the
 * empty look. MimicFlash and the effect methods add hit feedback and a special-effect icon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AreaDisplay : MonoBehaviour
{

    private Sprite mimik;
    private Image areaImage;
    /// <summary>
    /// A nearly transparent tint (alpha 10/255) that DieMimic restores when the slot empties.
    /// </summary>
    private Color originalColor = new Color(149 / 255f, 194 / 255f, 204 / 255f, 10 / 255f);
    public Text mimicHealth;
    public int currentMimicHealth;
    public Transform deadDeck;
    public Text mimicDesc;
    public Card.Color mimicColor;
    public string mimicAbility;
    public string specialEffect;
    public Image effectIcon;
    public AudioManager audioManager;
    public bool plny = false;
    // Start is called before the first frame update
    void Start()
    {
        areaImage = gameObject.GetComponent<Image>();
        mimicHealth.gameObject.SetActive(false);
        mimicDesc.gameObject.SetActive(false);
        effectIcon.gameObject.SetActive(false);
        audioManager = FindAnyObjectByType<AudioManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.childCount > 0 && !plny)
        {
            // The card is activated first because GetComponentInChildren skips inactive children
            // by default.
            transform.GetChild(0).gameObject.SetActive(true);
            CardDisplay displayCard = GetComponentInChildren<CardDisplay>();
            areaImage.sprite = displayCard.card.mimicArtwork;
            areaImage.color = new Color(255, 255, 255, 255);
            plny = true;
            displayCard.gameObject.SetActive(false);
            mimicHealth.gameObject.SetActive(true);
            mimicDesc.gameObject.SetActive(true);
            mimicHealth.text = displayCard.card.mimicMaxHealth;
            // int.Parse throws if mimicMaxHealth is not a whole number.
            currentMimicHealth = int.Parse(displayCard.card.mimicMaxHealth);
            mimicDesc.text = displayCard.card.mimicDescription;
            mimicColor = displayCard.card.color;
            mimicAbility = displayCard.card.mimicAbilityCode;
        }
    }

    public void UpdateMimicHealth()
    {
        mimicHealth.text = currentMimicHealth.ToString();
        // Negative health is clamped to 0 and the area turns red; DieMimic runs by name one second
        // later.
        if (currentMimicHealth <= 0)
        {
            currentMimicHealth = 0;
            areaImage.color = Color.red;
            Invoke("DieMimic", 1f);
        }
    }

    public void DieMimic()
    {
        audioManager.PlaySFX(audioManager.mimicDeath);
        // Moving the card out drops childCount to zero, and with plny false, Update will accept
        // the next card.
        transform.GetChild(0).gameObject.transform.SetParent(deadDeck);
        plny = false;
        areaImage.sprite = null;
        areaImage.color = originalColor;
        mimicHealth.gameObject.SetActive(false);
        mimicDesc.gameObject.SetActive(false);
    }

    public IEnumerator MimicFlash()
    {
        audioManager.PlaySFX(audioManager.mimicHit);
        areaImage.color = Color.red;
        yield return new WaitForSeconds(0.5f);
        areaImage.color = Color.white;
        StopCoroutine("MimicFlash");
    }

    public void ActivateEffect()
    {
        effectIcon.gameObject.SetActive(true);
        if (specialEffect == "shielded")
        {
            audioManager.PlaySFX(audioManager.shield);
        }
    }

    public void ResetSpecialEffects()
    {
        // Cleared to null, so ActivateEffect will not play the shield sound until a new effect
        // string is set.
        specialEffect = null;
        effectIcon.gameObject.SetActive(false);
    }
}

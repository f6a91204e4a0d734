/*
 * Runs a help window made of sections. Start hides plocha, mimicHint and akceHint and clears the
 * text. Each Hint method then shows the images its section needs and writes that section's rich
 * text into textNapovedy, using TextMeshPro size and color tags and \r\n breaks. ShowHint opens or
 * closes the whole window by switching this object on or off.
 */
using UnityEngine;
using TMPro;

public class Hint : MonoBehaviour
{
    public GameObject mimicHint;
    public GameObject akceHint;

    public TMP_Text textNapovedy;

    public GameObject plocha;

    // Start is called before the first frame update
    void Start()
    {
        mimicHint.SetActive(false);
        akceHint.SetActive(false);
        plocha.SetActive(false);
        textNapovedy.text = "";
    }

    public void ShowHint()
    {
        // A second call undoes the first, so one method serves as both open and close.
        if (this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);

        }
    }

    public void HintHraciPlocha()
    {
        // Shows only the plocha image and empties the text, leaving the text object's active state
        // as it was.
        plocha.SetActive(true); mimicHint.SetActive(false); akceHint.SetActive(false);
        textNapovedy.text = "";
    }

    public void HintKarty()
    {
        plocha.SetActive(false);
        mimicHint.SetActive(true);
        akceHint.SetActive(true);
        // The text sections switch textNapovedy on explicitly, which HintHraciPlocha does not.
        textNapovedy.gameObject.SetActive(true);
        textNapovedy.text = "<size=30>Karty</size>\r\n• Každá karta má svou barvu - <color=#e06666> červenou </color> nebo <color=#3d85c6> modrou </color>(více o barvách v sekci esence)\r\n• Každá tvá karta má dvě strany - strana mimika a strana akce\r\n\r\n\r\n\r\n<size=30>Míchání balíčku</size>\r\n• Hráč si líže z lízacího balíčku dokud v něm zbývají karty\r\n• Zahrané karty míří do odkládacího balíčku\r\n• Po vyčerpání lízacího se karty v odkládacím balíčku zamíchají zpět do lízacího\r\n\r\n\r\n\r\n<size=30>Ruka</size>\r\n• V ruce můžes mít maximálně 5 karet \r\n• Každé kolo si lížeš 2 karty (pokud nemáš plnou ruku, nebo nedostatek karet v balíčku)";
    }

    public void HintMimikove()
    {
       

        // Only plocha is hidden here, so mimicHint and akceHint stay as the previous section left
        // them.
        plocha.SetActive(false);
        textNapovedy.gameObject.SetActive(true);
        textNapovedy.text = "<size=30>Mimikové</size>\r\n• Z mimika uděláš bojovníka přetažením na pole bojovníka\r\n• Pro zahrání akcí musí být vždy jeden na poli\r\n• pokud nepřítel zaútočí na prázdné pole (bez bojovníka) náhodná karta v ruce zemře\r\n\r\n\r\n\r\n<size=30>Smrt</size>\r\n• Každý mimik má omezený počet životů\r\n• Mrtvého mimika nemůžeš zahrát\r\n• Po smrti je ti celá karta sebrána a navrácena až po skončení boje";
    }

    public void HintAkce()
    {
        // Like HintMimikove, this leaves mimicHint and akceHint as they were.
        plocha.SetActive(false);
        textNapovedy.gameObject.SetActive(true);
        textNapovedy.text = "<size=30>Akce</size>\r\n• Akce můžou být zahrány přetažením karty na bojovníka (vyloženého mimika)\r\n• Bez bojovníka není možné akci zahrát\r\n• Někteří bojovníci mohou mít vliv na schopnost akcí";
    }

    public void HintEsence()
    {
        plocha.SetActive(false);
        // Hides plocha, mimicHint and akceHint alike, unlike HintMimikove and HintAkce.
        mimicHint.SetActive(false);
        akceHint.SetActive(false);
        textNapovedy.gameObject.SetActive(true);
        textNapovedy.text = "<size=30>Esence</size>\r\n• Esence je třeba k zahrání akcí\r\n• Existují dva druhy esence - <color=#e06666> červená</color> a <color=#3d85c6>modrá</color>\r\n• <color=#3d85c6>Modré</color> karty stojí  x <color=#3d85c6>modré</color> esence\r\n• <color=#e06666>Červené</color> karty stojí x <color=#e06666>červené</color> esence \r\n• Esence můžeš mít vždy maximálně 5, nezávisle na barvě\r\n\r\n\r\n\r\n<size=30>Jak získat esenci? </size>\r\n• Zahráním akce - Každá přidá 1 esenci opačné barvy\r\n• Ukončením kola - Přidá 1 esenci v barvě bojovníka";
    }
}

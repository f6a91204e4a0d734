/*
 * Runs the tutorial as a state machine on tutorialIndex, stepped from Update every frame. Teorie
 * handles the indices from -16 up to 0, showing board elements with the arrow. Once DokonciTeorii
 * sets teorieDokoncena, Praxe takes over from 0 upward and reacts to right clicks, the first area
 * filling, the discard and dead decks, and the enemy's turn and death. Most branches change the
 * index as they fire, so each runs once. NextDialog moves the index on, and WriteCoroutine types
 * each line one character at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using TMPro;
using System;

public class TutorialManager : MonoBehaviour

{

    public GameObject dialogOkno1;
     public TextMeshProUGUI dialog1;


    /// <summary>
    /// Seconds between typed characters.
    /// </summary>
    public float textSpeed;

    private int index;

    //Tady začíná o co běží
    public AreaDisplay area1;
    /// <summary>
    /// Rate of the arrow's sine sway in Update.
    /// </summary>
    float sipkaspeed = 5;
    public GameObject discardDeck;
    public GameObject deadDeck;
    public Enemy tutorialEnemy;

    //Interakce
    public Button ok;

    public GameObject sipkaEnergie;
    public GameObject sipkaBojovnik;
    public GameObject sipkaBalicky;
    public GameObject sipkaMrtvi;
    public GameObject sipkaNepritel;

    public GameObject cardContainer;

    /// <summary>
    /// During theory the card container sits 300 units below its normal position; ShowHiddenHand
    /// slides it back.
    /// </summary>
    Vector2 defaultCCpos = new Vector2(960, 0);
    Vector2 hiddenCCpos = new Vector2(960, -300);
    public Button endTurn;

    public GameObject vizualTutorialu;
    //Pocitadlo dialogu
    int tutorialIndex = -16;



    //bool pom hlidajici funkce

    bool teorieDokoncena;
    bool tutDokoncen;


    /// <summary>
    /// The arrow sways between startX - width and startX + width, that is from 570 to 630.
    /// </summary>
    float width = 30;
    float startX = 600;

    public Animator sipkaAnim;

    /// <summary>
    /// Units per second for the card container slide.
    /// </summary>
    float speed = 350f;

    AudioManager audioManager;

    public Animator animator;

    public GameObject Sipka;

    /// <summary>
    /// True while the right-click hint follows the mouse. ShowClick sets it, and a right click
    /// clears it.
    /// </summary>
    bool klikani;
    public Transform pravyKlik;

    // Start is called before the first frame update
    void Start()
    {
        vizualTutorialu.SetActive(true);
        sipkaEnergie.SetActive(false);
        sipkaBojovnik.SetActive(false);
        sipkaBalicky.SetActive(false);
        sipkaMrtvi.SetActive(false);
        sipkaNepritel.SetActive(false);
        cardContainer.transform.position = hiddenCCpos;
        // Disabling the Button component blocks ending the turn until Praxe step 8 enables it.
        endTurn.enabled = false;
        dialog1.text = string.Empty;
        pravyKlik.gameObject.SetActive(false);

        audioManager = FindAnyObjectByType<AudioManager>();

        




    }

    
    // Update is called once per frame


    void Update()
    {
       
        // Teorie and the arrow sway run until teorieDokoncena becomes true; after that, Praxe and
        // the hand slide run instead.
        if (!teorieDokoncena)
        {
            Teorie();

            //funkce pro sipku
            Vector3 TEMPpos = Sipka.transform.position; 
            float newX = startX + width * Mathf.Sin(Time.time * sipkaspeed);
            Sipka.transform.position = new Vector3(newX, TEMPpos.y, TEMPpos.z);
        
        
        }
        else
        {
            Praxe();
            ShowHiddenHand();

            if(klikani) { 
                FollowMouse();
                
                // A right click hides the hint and cancels every pending Invoke on this component.
                if(Input.GetMouseButtonDown(1))
                {   klikani = false;
                    pravyKlik.gameObject.SetActive(false);
                    CancelInvoke();
            
                    
                
                }
                    }
            
        }
        // This runs in both phases, so a right click before ShowClick's delay runs out keeps the
        // hint from appearing.
        if(Input.GetMouseButtonDown(1)) { CancelInvoke("ShowClick"); Debug.Log("zamezenKlik");}
        
    }

    

    /// <summary>
    /// Nothing calls it.
    /// </summary>
    void HelpMe()
    {
        if (tutorialIndex == 1) 
        { 
            WriteDialog("Dobrá myšlenka, ale nemůžeme útočit bez bojovníka.");
            ok.gameObject.SetActive(true);
            
        }
        else
        {   if(area1.plny)
            {
                ok.gameObject.SetActive(false);
            }
        }


    }

    void Praxe()
    {
       

            // Step 0 schedules the right-click hint for 3 seconds later and moves to 1.
            if (tutorialIndex == 0) 
            { WriteDialog("Dost bylo teorie! Jdeme útočit! Své bojovníky odkryješ pravým kliknutím.");
                
                Invoke("ShowClick", 3);

                tutorialIndex++;
                ok.gameObject.SetActive(false);
                sipkaMrtvi.SetActive(false);
            }

            else if (tutorialIndex == 1 && Input.GetMouseButtonDown(1))
            { WriteDialog("Každá tvá karta je z jedné strany mimik a z druhé akce. Akci nemůžeš zahrát bez mimika na poli.");
                // The index stays at 1 here. NextDialog takes it to 2, or placing a mimic first
                // jumps straight to 4 through the area1 branch below.
                ok.gameObject.SetActive(true);
                }

            else if(tutorialIndex == 2) 
            { WriteDialog("Vyber tedy mimika, který se ti zamlouvá a vyšli ho do boje!");
            tutorialIndex++;
                ok.gameObject.SetActive(false);
            }

            else if ((tutorialIndex == 1 || tutorialIndex == 3) && area1.plny)
            {
                    // Both 1 and 3 lead here once area1 holds a card, so placing a mimic early
                    // skips step 2.
                    tutorialIndex = 4;
                    WriteDialog("Správně, mimik je na poli. Teď mu zkus přikázat útok.");
                    Invoke("ShowClick", 7);
                    // This only catches a right click in this same frame; the check in Update
                    // handles later frames.
                    if(Input.GetMouseButtonDown(1)) { CancelInvoke("ShowClick"); }
                    ok.gameObject.SetActive(false);
            }

            else if (tutorialIndex == 4 && discardDeck.transform.childCount > 0)
            {
            
            // Waits for a played card to reach the discard deck, then reads the color of the first
            // child. A purple card gets no text, only the OK button.
            tutorialIndex++;
            CancelInvoke("ShowClick");
            Card.Color barvaKarty = discardDeck.transform.GetChild(0).GetComponent<CardDisplay>().card.color;
            if(barvaKarty == Card.Color.Red)
            {
            WriteDialog("Dobrá práce! Zahraná karta byla červená, stála tedy červenou esenci");
            }
           
            else if (barvaKarty == Card.Color.Blue)
            {
            WriteDialog("Dobrá práce! Zahraná karta byla modrá, stála tedy modrou esenci");
            }

            ok.gameObject.SetActive(true);
            

        }
            else if (tutorialIndex == 6) 
            {
                // Step 6 moves to 7, and NextDialog then brings it to 8.
                WriteDialog("Na oplátku se ti přidala esence opačné barvy.");
                tutorialIndex++;

                Debug.Log(tutorialEnemy.turn);
                Debug.Log(tutorialIndex);
                ok.gameObject.SetActive(true);
            }

            else if(tutorialIndex == 8 && tutorialEnemy.turn == 1)
            {
             // Step 8 also needs the enemy turn counter at 1. It enables endTurn, and step 9 then
             // waits for the turn to pass 1.
             WriteDialog("Až budeš ready, ukonči kolo. Dáš tak šanci nepříteli a získáš jednu bonusovou esenci.");
             tutorialIndex++;
             ok.gameObject.SetActive(false);
             endTurn.enabled = true;
            }
            
            else if(tutorialIndex == 9 && tutorialEnemy.turn > 1)
            {
                // Closes the dialog; step 10 then waits for the first dead card.
                dialogOkno1.SetActive(false);
                tutorialIndex++;
                Debug.Log("tutorialIndex = " + tutorialIndex);
            }
            else if(tutorialIndex == 10 && deadDeck.transform.childCount == 1)
            {
                dialogOkno1.SetActive(true);
                WriteDialog("Mrtví mimikové se do tvého balíčku vrátí až po skončení boje. Pokus se nepřijít o všechny...");
                ok.gameObject.SetActive(true);
                tutorialIndex ++;
                

            }
            else if (tutorialIndex == 13 && deadDeck.transform.childCount == 2)
            {
                // Reached at 13 once the first warning has closed. The second dead card shows this
                // warning, and NextDialog then moves it to 15.
                dialogOkno1.SetActive(true);
                WriteDialog("Pokud nepřítel zaútočí na prázdné pole, jeden z mimiků v tvé ruce zemře...Doporučiji nasaďit bojovníka.");
                ok.gameObject.SetActive(true);
                tutorialIndex ++;
            }
            // OK on each dead-card warning closes it: the first at 12, the second at 15.
            else if (tutorialIndex == 12 || tutorialIndex == 15)
            {
                dialogOkno1.SetActive(false);
                ok.gameObject.SetActive(false);
                tutorialIndex++;
            } 
            else if (tutorialEnemy.isDead && tutDokoncen == false)
            {
                // This is checked last, so the victory text only appears when no earlier branch
                // matches the index. tutDokoncen stops it from retyping every frame.
                dialogOkno1.SetActive(true);
                WriteDialog("Vítězství! Gratuluji k dokončení tutoriálu.");
                tutDokoncen = true;
            }
            

    }
    
   

    void Teorie()
    { 
        // Runs on the first frame: hides the arrow, shows the dialog and OK, and moves to -15.
        if (tutorialIndex == -16) 
             {

                    tutorialIndex++;
                    Sipka.SetActive(false);
                    dialogOkno1.SetActive(true);
                    ok.gameObject.SetActive(true);
                    
                    WriteDialog("Vítej! Než se vydáš do světa, je potřeba znát základy.");
                        

                                
            }

            else if (tutorialIndex == -14)
            {

                    tutorialIndex++;

                    WriteDialog("Tohle je tvůj nepřítel.");
                    Sipka.SetActive(true);

                
            }

            else if (tutorialIndex == -12)
            {
                    tutorialIndex++;
                    WriteDialog("Pod ním vidíš co vykoná příští kolo a kolik mu zbývá životů.");
                    // From here on, each step sets the arrow animator's SipkaPoradi to the next
                    // value, from 1 up to 6.
                    sipkaAnim.SetInteger("SipkaPoradi", 1);
            }
        
            else if (tutorialIndex == -10)
            {
                tutorialIndex++; 
                WriteDialog("Tohle je tvá esence. Momentálně máš 2 modré a 2 červené.");
                    sipkaAnim.SetInteger("SipkaPoradi", 2);
            }

            else if (tutorialIndex == -8)
            {
                tutorialIndex++; 
                WriteDialog("Sem se vykládá mimik, který se stane tvým bojovníkem. Bez něho nemůžeš hrát jiné karty.");
                    sipkaAnim.SetInteger("SipkaPoradi", 3);
            }

            else if (tutorialIndex == -6)
            {
                tutorialIndex++;
                WriteDialog("Tvůj lízací balíček.");
                    sipkaAnim.SetInteger("SipkaPoradi", 4);

            }

            else if (tutorialIndex == -4)
            {    tutorialIndex++; 
                WriteDialog("Odkládací balíček. Tyto karty se zamíchají zpět do lízacího, pokud je lízací prázdný.");
                    
                    sipkaAnim.SetInteger("SipkaPoradi", 5);
            }

            else if (tutorialIndex == -2)
            {
                tutorialIndex++;
                WriteDialog("Sem patří mrtvé karty...");
                    
                    sipkaAnim.SetInteger("SipkaPoradi", 6);
                

                
            }

            
            
            else if(tutorialIndex == 0) 
            { dialogOkno1.SetActive(false);
                // Sets the animator's Woken bool, and DokonciTeorii finishes theory 7 seconds
                // later. The index stays 0, so Praxe's step 0 runs next.
                animator.SetBool("Woken", true);
              Sipka.SetActive(false);
              Invoke("DokonciTeorii", 7);
              
            }
    }

    void DokonciTeorii()
    {  dialogOkno1.SetActive(true);
        teorieDokoncena = true;
    }



     void ShowHiddenHand()
    { 
       // MoveTowards never overshoots, so the container stops exactly at defaultCCpos. At 350
       // units per second, the 300-unit rise takes about 0.86 s.
       cardContainer.transform.position = Vector3.MoveTowards(cardContainer.transform.position, defaultCCpos, Time.deltaTime * speed);
        
    }




//tlačítko pro otevření dalšího dialogu

    public void NextDialog()
    {
            
                // Each call advances exactly one index in either phase. In Teorie it moves an odd
                // index onto the next even index that a branch is waiting for.
                tutorialIndex++;
            
        
        if(EventSystem.current.currentSelectedGameObject == ok.gameObject)
            {
                // Deselects ok after it has been clicked.
                EventSystem.current.SetSelectedGameObject(null);
            }
        
    }

    void WriteDialog(string dialog)
    {
            dialog1.text = "";
            // index is only ever 0, so any non-empty text passes and an empty string just clears
            // the box. StopAllCoroutines ends a line that is still typing before the new one
            // starts.
            if(index <= dialog.Length - 1)
            {
                index = 0;
                StopAllCoroutines();
                StartCoroutine(WriteCoroutine(dialog));
            }
        
    }

    IEnumerator WriteCoroutine(string dialog)
        {
        foreach(char c in dialog.ToCharArray())
        {
            
            // Whitespace gets an extra 0.05 s pause and no sound, while every other character
            // plays the dialog sound. Each character then waits textSpeed.
            if(Char.IsWhiteSpace(c))
            {
                yield return new WaitForSeconds(0.05f);
            }
            else audioManager.PlaySFX(audioManager.dialog);
            dialog1.text = dialog1.text + c;
            yield return new WaitForSeconds(textSpeed);
        }


        }

        void ShowClick()
        {   klikani = true;
            pravyKlik.gameObject.SetActive(true);

        }

    void FollowMouse()
    {
        Vector3 mousePOSFS = Input.mousePosition;
        mousePOSFS.z = Input.mousePosition.z + Camera.main.nearClipPlane;
        // Places the hint 50 pixels to the right of the mouse and 70 pixels below it, in screen
        // coordinates.
        pravyKlik.position = new Vector3 (mousePOSFS.x + 50, mousePOSFS.y -70, mousePOSFS.z) ;
        }
        
    
    
    
}

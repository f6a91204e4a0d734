/*
 * Sets up the enemy for the current level when the scene wakes. Awake takes the level from
 * MainManager.Instance, finds the scene's GameManager, Enemy and TutorialManager objects by name,
 * hides the tutorial where it does not apply, and then calls StartLvl. StartLvl turns the level
 * number into an enemy name. ChangeEnemy then swaps in that enemy's template and animator
 * controller from enemyTypeList.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class LvlManager : MonoBehaviour
{


    private GameManager gm;
    private TutorialManager tutorialManager;
    public Enemy enemy;
    /// <summary>
    /// ChangeEnemy reads this array by position: 0 dummy, 1 jelen, 2 vrana, 3 boss. Level 4 reads
    /// index 3, so the array needs at least four entries.
    /// </summary>
    public EnemyTemplate[] enemyTypeList;

    //automatická změna nepřítele podle čísla
    public int lvl = 0;
    public bool skipTutorial = false;
    
    public Animator enemyAnimator;
    Image enemyImage;

    void Awake()
    {   //nastane vždycky, kdy je Singleton MainManager instance není null
        // Without a MainManager instance, lvl keeps its serialized value.
        if(MainManager.Instance != null)
            {
                lvl = MainManager.Instance.lvl;
            }

        
        // The scene lookups run whether or not an enemy is assigned in the inspector.
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        enemy = GameObject.Find("Enemy").GetComponent<Enemy>();
        tutorialManager = GameObject.Find("TutorialManager").GetComponent<TutorialManager>();
        enemyImage = enemy.GetComponent<Image>();

        // The tutorial stays active only when lvl is 0 and skipTutorial is false. For example, lvl
        // 3 hides it.
        if(skipTutorial || lvl!=0)
        {
             tutorialManager.gameObject.SetActive(false);
        }

        Debug.Log("awake LvlManager" + lvl);
        // StartLvl has to run after enemy, enemyImage and lvl are set, because ChangeEnemy reads
        // all three.
        StartLvl();
        

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// An unknown name matches no case and changes nothing. Only dummy and vrana set the image
    /// size; jelen and boss keep the size the image already has.
    /// </summary>
    public void ChangeEnemy(string enemyName)
    {   
    
    

    switch(enemyName)
    {
        case "dummy": 
            
             enemy.enemyType = enemyTypeList[0];
             enemyAnimator.runtimeAnimatorController = enemyTypeList[0].controller;
             enemyImage.rectTransform.sizeDelta = new Vector2(918, 711);
           
            break;



        case "jelen": 
            enemy.enemyType = enemyTypeList[1];
            enemyAnimator.runtimeAnimatorController = enemyTypeList[1].controller;
            break;
            
            
        case "vrana":
            enemy.enemyType = enemyTypeList[2];
            enemyAnimator.runtimeAnimatorController = enemyTypeList[2].controller;
            enemyImage.rectTransform.sizeDelta = new Vector2(550, 711);

            break;
        
        case "boss": 
             enemy.enemyType = enemyTypeList[3];
             enemyAnimator.runtimeAnimatorController = enemyTypeList[3].controller;
             break;


    }   


    }


    public void StartLvl()
    {   
        // Level 2 loads no enemy and only logs. Levels outside 0 to 4 reach the default log.
        switch(lvl)
        {
            case 0: ChangeEnemy("dummy"); break;
            case 1: ChangeEnemy("jelen");break;
            case 2: Debug.Log("chaloupkaTime"); break;
            case 3: ChangeEnemy("vrana"); break;
            case 4: ChangeEnemy("boss"); break;

            default: Debug.Log("neexistujici lvl"); break;


        }
    }

}

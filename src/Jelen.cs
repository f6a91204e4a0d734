/*
 * Sets action from turn once, when the object starts, choosing among fixed strings in a five-step
 * cycle.
 */
using UnityEngine;

public class Jelen : MonoBehaviour
{

    public int turn;
    string[] enemyActions = {"AL5", "AR5", "AD5"};
    public string action = "AL5";

    private void Start()
    {
        ChooseNextAction();
    }
    

    private void ChooseNextAction()
    {
        // Cases 1 to 4 alternate AL5 and AR5, then case 5 gives AD5 and resets turn to 0; turn 0
        // or any other value gives AD1.
        switch (turn)
        {
            case 1:
                action = "AL5";
                break;
                
            case 2:
                    action = "AR5";
                    break;
            
            case 3:
                action = "AL5";
                break;
            
            case 4:
                action = "AR5";
                break; 
                
            case 5:
                action = "AD5";
                turn = 0;
                break;
            
            default:
                action = "AD1";
                break;                
        }
    }
}

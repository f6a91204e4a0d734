/*
 * Lowers targetEnemy's health by the value passed to AttackEnemy.
 */
using UnityEngine;

public class Attack : MonoBehaviour
{
    public Enemy targetEnemy;
    public int attackPower;

    public void AttackEnemy(int attackPower)
    {
        targetEnemy.health -= attackPower;
    }
}

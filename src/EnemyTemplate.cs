/*
 * Enemy data asset holding a name, sprite image, starting health and animator controller.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "New Enemy", menuName = "Enemy")]
public class EnemyTemplate : ScriptableObject
{
    public new string name;
    public Image sprite;
    public int health;
    public RuntimeAnimatorController controller;
}

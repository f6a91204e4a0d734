/*
 * Card data asset created from the Card/Action menu, holding both the action face and the mimic
 * side that CardDisplay and AreaDisplay read.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "New Card", menuName = "Card/Action")]
public class Card : ScriptableObject
{
    public new string name;
    public string description;
    /// <summary>
    /// Inside Card, Color means the nested enum below, not UnityEngine.Color.
    /// </summary>
    public Color color;
    public enum Color
    {
        Red,
        Blue,
        Purple
    }
    public Type type;
    public enum Type
    {
        Attack,
        Heal,
        Energy,
        Shield
    }
    public Sprite artwork;
    public int manaCost;
    public int attackPower;
    public ScriptableObject druhaStrana;
    public Sprite mimicArtwork;
    public string mimicDescription;
    /// <summary>
    /// Stored as text; AreaDisplay converts it with int.Parse.
    /// </summary>
    public string mimicMaxHealth;
    public string mimicAbilityCode;
}

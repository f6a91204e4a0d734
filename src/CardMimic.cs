/*
 * Data asset from the Card/Mimic menu holding a name, description, artwork, template, cost and
 * druhaStrana.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "New Card", menuName = "Card/Mimic")]
public class CardMimic : ScriptableObject
{
    public new string name;
    public string description;
    public Sprite artwork;
    public Sprite template;
    public int manaCost;
    public ScriptableObject druhaStrana;
}

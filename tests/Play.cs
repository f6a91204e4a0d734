using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scenes with the player's commands.</summary>
public static class Play
{
    public static void Menu()
    {
        UnityEngine.Random.InitState(3);
        Scenes.Start();
    }

    /// <summary>From the menu into the battle or scene of a level, with the starter deck saved as after level 0.</summary>
    public static void Level(int lvl)
    {
        Menu();
        MainManager.Instance.lvl = lvl;
        MainManager.Instance.playersDeck.AddRange(Scenes.StarterDeck.Select(Scenes.Named));
        Do("click Zacit", "wait 1.1");
    }

    public static void Do(params string[] commands) => commands.ToList().ForEach(Program.Run);
    public static GameObject Obj(string name) => GameObject.Find(name);
    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    public static string Text(string name) => Get<Text>(name).text;
    public static Transform Hand => Obj("card-container").transform;
    public static int HandSize => Hand.childCount;
    public static Enemy Foe => Get<LvlManager>("LvlManager").enemy;
    public static GameManager Gm => Get<GameManager>("GameManager");
    public static AreaDisplay Area => Get<AreaDisplay>("PlayAreaSlot1");
    public static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    public static int Card(string name) =>
        Enumerable.Range(0, HandSize).First(i => Hand.GetChild(i).GetComponent<CardDisplay>().card.name == name);

    /// <summary>Turns the hand to the mimic side, drops the named card on the area and turns the hand back.</summary>
    public static void Place(string name) => Do("right", $"drop {Card(name)} PlayAreaSlot1", "right");

    public static void Drop(string name) => Do($"drop {Card(name)} PlayAreaSlot1");

    public static void NoErrors() => Assert.Equal(0, Host.errors);
}

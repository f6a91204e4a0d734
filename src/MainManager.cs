using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Carries the level, the deck and the settings from scene to scene; the first one is kept across
/// loads and a later copy, from the menu scene loaded again, removes itself.
/// </summary>
public class MainManager : MonoBehaviour
{
    public static MainManager Instance;

    public int lvl;
    public List<Card> playersDeck = new List<Card>();
    public float MusicVolume = 1;
    public float SFXVolume = 1;
    public bool susModeOn;

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}

// Does Unity's part for the game: loads the scenes that Scenes.cs builds as the scene files would,
// runs frames at 60 a second and passes on the commands typed on standard input as player input.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Usage text. It is printed once at start and again by the default case, which also catches
    /// any line whose case guard fails, such as "key" with no key or "wait abc".
    /// </summary>
    const string Commands = "commands: click NAME | right | key K | drop N AREA | hover NAME [N] | unhover | set NAME VALUE | wait SECONDS | show";

    public static void Main()
    {
        Scenes.Start();
        Console.WriteLine(Commands);
        string line;
        // The loop ends when a frame sets Host.quit (Application.Quit does) or when standard input
        // closes and ReadLine gives null.
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>Runs one command, then at least one frame of 1/60 s.</summary>
    public static void Run(string line)
    {
        // Empty entries are dropped, so extra spaces don't matter. The rest string rejoins the
        // words after the command with single spaces, so "click  Draw   Deck" looks up "Draw
        // Deck".
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = string.Join(" ", words.Skip(1));
        // Every command, even one that fails and breaks early, is followed by at least one frame;
        // only wait raises the count.
        int frames = 1;
        // An empty or blank line gives null here and lands in default.
        switch (words.FirstOrDefault())
        {
            case "click":
                Button button = GameObject.Find(rest)?.GetComponent<Button>();
                if (button == null || !button.enabled) { Console.WriteLine($"{rest}: no active, enabled button"); break; }
                // The button is selected before its listeners run, as a real click would leave it,
                // so code that reads the current selection during onClick sees this button.
                EventSystem.current?.SetSelectedGameObject(button.gameObject);
                button.onClick.Invoke();
                break;
            case "right":
                // Mouse button 1 is queued and becomes visible to GetMouseButtonDown(1) during the
                // next frame only.
                Host.PressMouse(1);
                break;
            case "key" when words.Length == 2:
                Host.PressKey(words[1]);
                break;
            // N counts from 0 among the children of card-container, as show numbers them. The area
            // name may hold spaces, e.g. "drop 0 PlayAreaSlot1".
            case "drop" when words.Length > 2 && int.TryParse(words[1], out int index):
                Transform hand = GameObject.Find("card-container")?.transform;
                GameObject area = GameObject.Find(string.Join(" ", words.Skip(2)));
                if (hand == null || area == null || index < 0 || index >= hand.childCount) { Console.WriteLine("no such card or area"); break; }
                // Guarded so that an exception thrown by the game's code is printed and counted in
                // Host.errors instead of ending the program.
                Host.Guard(() => hand.GetComponent<CardContainer>().DropCard(hand.GetChild(index).GetComponent<PlayCard>(), area.transform));
                break;
            case "hover" when words.Length > 1:
                int childIndex = -1;
                // A numeric last word picks a child: "hover card-container 2" finds card-container
                // and hovers its third child. With only two words, the whole rest is the name.
                bool child = words.Length > 2 && int.TryParse(words[^1], out childIndex);
                GameObject target = GameObject.Find(child ? string.Join(" ", words[1..^1]) : rest);
                // An index past the last child leaves target null, which is reported below.
                if (child && target != null) { target = childIndex < target.transform.childCount ? target.transform.GetChild(childIndex).gameObject : null; }
                if (target == null) { Console.WriteLine($"{rest}: nothing to hover"); break; }
                Host.Hover(target);
                break;
            case "unhover":
                Host.Hover(null);
                break;
            // Parsed with the invariant culture, so "set Hudba 0.5" works whatever the machine's
            // locale. A slider takes the value as it is; a toggle is on for any nonzero value.
            case "set" when words.Length > 2 && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value):
                GameObject widget = GameObject.Find(string.Join(" ", words[1..^1]));
                if (widget?.GetComponent<Slider>() is Slider slider) { slider.value = value; }
                else if (widget?.GetComponent<Toggle>() is Toggle toggle) { toggle.isOn = value != 0; }
                else { Console.WriteLine("no active slider or toggle of that name"); }
                break;
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                // Seconds become frames at 60 per second, rounded and never below 1: "wait 2" runs
                // 120 frames, and "wait 0.001" rounds to 0 and runs 1.
                frames = Math.Max(1, (int)Math.Round(seconds * 60));
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine(Commands);
                break;
        }
        for (int i = 0; i < frames && !Host.quit; i++)
        {
            Host.Frame();
        }
    }

    /// <summary>Prints the active texts, sliders, toggles and audio sources, the visible cards by their holder, and the buttons that can be clicked.</summary>
    static void Show()
    {
        // Children of a CardDisplay are skipped; their texts appear in the card line printed for
        // the card's holder instead.
        foreach (GameObject go in Host.Live().Where(g => g.transform.parent?.GetComponent<CardDisplay>() == null))
        {
            string text = go.GetComponent<Text>()?.text ?? go.GetComponent<TMP_Text>()?.text;
            if (!string.IsNullOrEmpty(text)) { Console.WriteLine($"{go.name}: {text}"); }
            if (go.GetComponent<Slider>() is Slider slider) { Console.WriteLine(FormattableString.Invariant($"{go.name}: {slider.value}")); }
            if (go.GetComponent<Toggle>() is Toggle toggle) { Console.WriteLine($"{go.name}: " + (toggle.isOn ? "on" : "off")); }
            if (go.GetComponent<AudioSource>() is AudioSource source) { Console.WriteLine(FormattableString.Invariant($"{go.name}: {source.clip?.name ?? "none"} {source.volume}")); }
            CardDisplay[] cards = Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).GetComponent<CardDisplay>()).ToArray();
            // A holder is printed as a card row only when it has children and every one of them
            // has a CardDisplay. The hand therefore lists its cards by index, while a card's own
            // texts do not form a row.
            if (cards.Length > 0 && cards.All(c => c != null) && go.activeInHierarchy)
            {
                // A turned card (otoceny) shows its mimic side with description and health;
                // otherwise it shows name, cost, colour, type and attack power, each behind the
                // index that drop takes.
                Console.WriteLine($"{go.name}: " + string.Join(" | ", cards.Select((c, i) => $"{i} " + (c.otoceny
                    ? $"mimik {c.card.mimicDescription} ({c.card.mimicMaxHealth} životů)"
                    : $"{c.card.name} ({c.card.manaCost} {c.card.color}, {c.card.type} {c.card.attackPower})"))));
            }
        }
        // Lists every active object with an enabled Button, by the names that click takes.
        Console.WriteLine("buttons: " + string.Join(", ", Host.Live().Where(g => g.GetComponent<Button>()?.enabled == true).Select(g => g.name)));
    }
}

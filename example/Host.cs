/*
 * The host: Unity's part and no more. It registers a builder per scene, loads scene 0, runs 60
 * frames a second of game time, and reads commands from standard input, one a line:
 * click NAME, tap X Y, key NAME, wait S, look, quit (# starts a comment).
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null) Command(line);
        // When input ends without a quit command, quit is issued here so shutdown runs either way.
        if (!Engine.HasQuit) Command("quit");
    }

    public static void Start()
    {
        Engine.RegisterScene(0, MenuScene.Build);
        Engine.RegisterScene(1, BattleScene.Build);
        Engine.RegisterScene(2, TutorialScene.Build);
        // Scene 0 is loaded and one frame is stepped, so the first command sees a built screen.
        Engine.LoadScene(0);
        Engine.Step();
    }

    public static void Command(string line)
    {
        int hash = line.IndexOf('#');
        // Everything after '#' is dropped, and a null separator splits on any whitespace, with
        // empty entries removed.
        string[] words = (hash >= 0 ? line.Substring(0, hash) : line).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // Blank and comment-only lines do nothing.
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "click":
                // The remaining words are joined again, so "click Play Again" looks for an object
                // named "Play Again".
                Click(string.Join(" ", words.Skip(1)));
                Engine.Step();
                break;
            case "tap":
                Engine.Tap(Number(words[1]), Number(words[2]));
                Engine.Step();
                break;
            case "key":
                // The word must match a KeyCode member name exactly, or Enum.Parse throws.
                Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                Engine.Step();
                break;
            case "wait":
                // Seconds become frames at 60 a second, so "wait 0.5" steps 30 frames; the loop
                // stops early once the engine quits.
                for (int i = (int)Math.Round(Number(words[1]) * 60); i > 0 && !Engine.HasQuit; i--) Engine.Step();
                break;
            case "look":
                Look();
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Engine.Out.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same whatever the machine's locale.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static void Click(string name)
    {
        GameObject go = GameObject.Find(name);
        Button button = go == null ? null : go.GetComponent<Button>();
        Toggle toggle = go == null ? null : go.GetComponent<Toggle>();
        // A Button is checked before a Toggle, so an object with both is clicked as a button.
        if (button == null && toggle == null)
            Engine.Out.WriteLine("no button " + name + " on the screen");
        else if (!(button != null ? button.interactable : toggle.interactable))
            Engine.Out.WriteLine(name + " is not interactable");
        else if (button != null)
            button.OnPointerClick(new PointerEventData());
        else
            toggle.OnPointerClick(new PointerEventData());
    }

    /// <summary>Prints what the screen shows.</summary>
    public static void Look()
    {
        Engine.Out.WriteLine("scene " + Application.loadedLevel);
        // Only root transforms start a walk, and Show recurses from each one to cover the rest.
        foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
            Show(root, 0);
        PlayerController player = PlayerController.Instance;
        if (player != null && player.gameObject.activeInHierarchy)
            Engine.Out.WriteLine("fighter " + player.name + " at " + player.transform.position + ", health " + player.currentHealth + "/" + player.maxHealth);
        TutorialControler tutorial = TutorialControler.instance;
        if (tutorial != null && tutorial.tutorialHand.activeInHierarchy)
            Engine.Out.WriteLine("hand points " + (tutorial.tutorialHand.transform.position.x > 0 ? "right" : "left"));
        foreach (AbstractEnemyScript enemy in UnityEngine.Object.FindObjectsOfType<AbstractEnemyScript>())
            Engine.Out.WriteLine("enemy " + enemy.name + " at " + enemy.transform.position + (enemy.tag == "Enemy_Die" ? " (dying)" : ""));
    }

    static void Show(Transform t, int depth)
    {
        string line = null;
        var text = t.GetComponent<Text>();
        var button = t.GetComponent<Button>();
        var toggle = t.GetComponent<Toggle>();
        // The cooldown is the largest fillAmount among the Images below this object, not counting
        // its own, and 0 when there are none.
        float cooldown = t.GetComponentsInChildren<Image>().Where(i => i.transform != t).Select(i => i.fillAmount).DefaultIfEmpty(0f).Max();
        // The percentage is truncated, so a fill of 0.456 shows 45%, and a fill under 0.01 shows
        // nothing.
        if (button != null) line = "button " + t.name + (button.interactable ? "" : " (not interactable)") + ((int)(cooldown * 100) > 0 ? " (cooling down " + (int)(cooldown * 100) + "%)" : "");
        else if (toggle != null) line = "toggle " + t.name + (toggle.isOn ? " on" : " off");
        else if (text != null && text.enabled) line = "text " + t.name + ": " + text.text;
        else if (t.GetComponentsInChildren<Selectable>().Length + t.GetComponentsInChildren<Text>().Length > 0) line = "panel " + t.name;
        // Each level is indented two more spaces; an object that gets no line still has its
        // children walked.
        if (line != null) Engine.Out.WriteLine(new string(' ', 2 * depth) + line);
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) Show(t.GetChild(i), depth + 1);
    }
}

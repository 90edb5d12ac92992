using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game through the host, as a player would.</summary>
public static class Play
{
    public static StringWriter Output;

    /// <summary>A new run of the program, on an empty save unless keepSave.</summary>
    public static void Launch(bool keepSave = false)
    {
        Engine.Reset();
        if (!keepSave) PlayerPrefs.DeleteAll();
        Engine.Out = Output = new StringWriter();
        Host.Start();
    }

    /// <summary>Quits (which saves) and runs the program again on the same save.</summary>
    public static void Restart()
    {
        Application.Quit();
        Launch(true);
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands) Host.Command(command);
    }

    /// <summary>A new player unlocks the first fighter and starts a battle.</summary>
    public static void Battle(int seed = 1)
    {
        Launch();
        UnityEngine.Random.InitState(seed);
        Run("click Unlock", "click Play", "wait 0.02");
    }

    /// <summary>Dashes toward the nearest enemy, again and again, until done or time runs out.</summary>
    public static void FightUntil(System.Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done() && Application.loadedLevel == 1; t += 0.2f)
        {
            Transform fighter = PlayerController.Instance.transform;
            GameObject nearest = null;
            foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
                if (nearest == null || Mathf.Abs(enemy.transform.position.x - fighter.position.x) < Mathf.Abs(nearest.transform.position.x - fighter.position.x))
                    nearest = enemy;
            if (nearest != null) Run(nearest.transform.position.x > fighter.position.x ? "key RightArrow" : "key LeftArrow");
            Run("wait 0.2");
        }
    }

    /// <summary>What every enemy, spawned or to come, drops: "life", "mana", "coin", "weapon" or nothing.</summary>
    public static void Drops(string kind)
    {
        foreach (ItemDrop drop in Spawner.instance.enemies.Select(e => e.GetComponent<ItemDrop>()).Concat(Object.FindObjectsOfType<ItemDrop>()))
        {
            drop.percentLife = kind == "life" ? 1 : 0;
            drop.percentMana = kind == "mana" ? 1 : 0;
            drop.percentCoin = kind == "coin" ? 1 : 0;
            drop.percentWeapon = kind == "weapon" ? 1 : 0;
        }
    }

    public static bool Shown(string name) { return GameObject.Find(name) != null; }

    public static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    public static bool Interactable(string name) { return GameObject.Find(name).GetComponent<Selectable>().interactable; }
}

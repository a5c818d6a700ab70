// The start, doing the engine's part: it builds the scene, opens and closes each panel and prints
// what was drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Game.Shop;
using Game.Weapons;
using UnityEngine;
using UnityEngine.UI;
using static StatisticsManager;

public static class Program
{
    public static void Main(string[] args)
    {
        // Every panel gets the same command-line pairs, and Save rewrites the same keys each time,
        // so all types read the same stored values.
        foreach (StatisticsType type in Enum.GetValues<StatisticsType>())
        {
            GameObject panel = Open(type, args);
            Console.WriteLine(type + string.Concat(Drawn(panel).Select(row => "\n  " + row)));
            panel.SetActive(false);
            // Drawn is deferred and reads the children again here, so the count shows what closing
            // the panel left behind.
            Console.WriteLine("  left after closing: " + Drawn(panel).Count());
        }
    }

    /// <summary>
    /// Each argument is key=value, as in PistolWeaponCarsKills=1. Text after a second '=' is
    /// dropped, a missing '=' throws IndexOutOfRangeException, and a non-number throws
    /// FormatException. The stub PlayerPrefs is one static store, so saved values stay for every
    /// later Open in the process.
    /// </summary>
    public static void Save(params string[] statistics)
    {
        foreach (string[] keyAndValue in statistics.Select(statistic => statistic.Split('=')))
        {
            PlayerPrefs.SetInt(keyAndValue[0], int.Parse(keyAndValue[1]));
        }
    }

    public static GameObject Open(StatisticsType type, params string[] statistics)
    {
        Save(statistics);
        // Each manager's Awake stores it in a static Instance, so the managers made by the latest
        // Open replace earlier ones.
        GameObject managers = new GameObject();
        managers.AddComponent<StatisticsManager>();
        WeaponManager weaponManager = managers.AddComponent<WeaponManager>();
        foreach (WeaponNameList weapon in Enum.GetValues<WeaponNameList>())
        {
            // One weapon per WeaponNameList value, with its sprite named after it; the expected
            // rows show these names.
            weaponManager.Weapons.Add(new Weapon { NameInList = weapon, image = new Sprite { name = weapon.ToString() } });
        }
        GameObject panel = new GameObject();
        // The prefab is kept outside the panel, so Drawn, which looks only at the panel's
        // children, never counts it.
        GameObject prefab = new GameObject();
        if (type == StatisticsType.Transformer)
        {
            TransformerStatiscticPanel chart = panel.AddComponent<TransformerStatiscticPanel>();
            chart.Diagramma = new GameObject();
            chart.NamesPanel = new GameObject();
            PieChartStatisticsElement slice = prefab.AddComponent<PieChartStatisticsElement>();
            slice.PiePartGameObject = Child<Image>(prefab).gameObject;
            slice.Name = Child<Text>(prefab).gameObject;
        }
        else
        {
            StatisticsElement row = prefab.AddComponent<StatisticsElement>();
            row.Name = Child<Text>(prefab);
            row.Value = Child<Text>(prefab);
            row.Image = Child<Image>(prefab);
        }
        // AddComponent sends Awake at once, before the type and prefab are set, so it is
        // SetActive(true) that sends OnEnable to the panel's components once the fields are in
        // place.
        StatisticsDrawer drawer = panel.AddComponent<StatisticsDrawer>();
        drawer.StatisticsType = type;
        drawer.StatisticsElementPrefab = prefab;
        panel.SetActive(true);
        return panel;
    }

    // The rows drawn, or the chart's slices and then the names in its NamesPanel.
    public static IEnumerable<string> Drawn(GameObject panel)
    {
        // The result is deferred: the texts are read when it is enumerated, not when Drawn is
        // called.
        TransformerStatiscticPanel chart = panel.GetComponent<TransformerStatiscticPanel>();
        if (chart == null)
        {
            // A disabled Image prints image hidden instead of a sprite name.
            return Children<StatisticsElement>(panel).Select(row => row.Name.text + ", " + row.Value.text + ", " + (row.Image.enabled ? row.Image.sprite.name : "image hidden"));
        }
        return Children<PieChartStatisticsElement>(chart.Diagramma).Select(Describe).Concat(Children<Text>(chart.NamesPanel).Select(name => name.text));
    }

    private static string Describe(PieChartStatisticsElement slice)
    {
        Image image = slice.PiePartGameObject.GetComponent<Image>();
        return slice.Name.GetComponent<Text>().text + ", fill " + image.fillAmount + ", rotation " + image.transform.localEulerAngles.z + ", " + image.color;
    }

    /// <summary>
    /// Gives GetComponent&lt;T&gt; for each direct child in order, which is null where a child
    /// lacks T.
    /// </summary>
    private static IEnumerable<T> Children<T>(GameObject parent)
    {
        return parent.transform.Cast<Transform>().Select(child => child.GetComponent<T>());
    }

    /// <summary>
    /// Each call makes a fresh child, so every field set in Open gets its own object.
    /// </summary>
    private static T Child<T>(GameObject parent) where T : Component, new()
    {
        GameObject child = new GameObject();
        child.transform.parent = parent.transform;
        return child.AddComponent<T>();
    }
}

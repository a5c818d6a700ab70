/*
 * Builds a statistics panel each time the object is enabled and removes it when disabled. OnEnable
 * picks entry names from an enum according to StatisticsType. In the kill modes it sorts them by
 * stored count and draws rows; in Transformer mode it turns counts into rounded percentages and
 * draws pie-chart slices with labels. Counts come from StatisticsManager.Instance, keyed by the
 * entry name joined to the StatisticsType name. Every spawned object is recorded in UIElements,
 * which OnDisable destroys.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Game.Weapons;

public class StatisticsDrawer : MonoBehaviour
{
    public StatisticsManager.StatisticsType StatisticsType = new StatisticsManager.StatisticsType();
    public GameObject StatisticsElementPrefab;
    private GameObject namesPanel;
    private string[] names = Enum.GetNames(typeof(Game.Shop.WeaponNameList));
    /// <summary>
    /// One slot per TransformerType value, filled with percentages by UpdateTransformersStats and
    /// read by DrawTransformerStatistics.
    /// </summary>
    private int[] lovelytransformers = new int[Enum.GetValues(typeof(TransformerType)).Length];
    /// <summary>
    /// Holds every spawned row, slice and label so ClearElementsPanel can destroy them.
    /// </summary>
    private List<GameObject> UIElements = new List<GameObject>();

    private void OnEnable()
    {
        // Any StatisticsType value not listed here draws nothing.
        switch (StatisticsType)
        {
            case StatisticsManager.StatisticsType.WeaponHumanKills:
                names = Enum.GetNames(typeof(Game.Shop.WeaponNameList));
                UpdateStats();
                DrawStatistics();
                break;
            case StatisticsManager.StatisticsType.WeaponCarsKills:
                names = Enum.GetNames(typeof(Game.Shop.WeaponNameList));
                UpdateStats();
                DrawStatistics();
                break;
            case StatisticsManager.StatisticsType.Transformer:
                // names is left unsorted in this mode, so index i matches both lovelytransformers[i]
                // and the enum order.
                names = Enum.GetNames(typeof(TransformerType));
                StatisticsManager.Instance.UpdateLovelyTransformers();
                UpdateTransformersStats();
                DrawTransformerStatistics();
                break;
            case StatisticsManager.StatisticsType.FactionsKills:
                names = Enum.GetNames(typeof(Game.Character.CharacterController.Faction));
                UpdateStats();
                DrawStatistics();
                break;
            default:
                break;
        }

    }

    public void DrawStatistics()
    {
        // names is sorted ascending, so walking down from the end lists at most the five highest
        // counts. Entries with zero kills are skipped.
        for (int i = names.Length - 1; i > names.Length - 6; --i)
        {
            if (StatisticsManager.Instance.GetStatistics(names[i] + StatisticsType) != 0)
            {
                GameObject go = Instantiate<GameObject>(StatisticsElementPrefab, transform);
                StatisticsElement element = go.GetComponent<StatisticsElement>();
                element.Name.text = names[i];
                // The count is read again here rather than reused from the check above.
                element.Value.text = "Kills: " + StatisticsManager.Instance.GetStatistics(names[i] + StatisticsType);
                if (StatisticsType == StatisticsManager.StatisticsType.WeaponCarsKills || StatisticsType == StatisticsManager.StatisticsType.WeaponHumanKills)
                {
                    // names holds WeaponNameList names in both weapon modes, so parsing back to the
                    // enum succeeds.
                    Game.Shop.WeaponNameList weaponName = (Game.Shop.WeaponNameList)Enum.Parse(typeof(Game.Shop.WeaponNameList), names[i]);
                    element.Image.sprite = WeaponManager.Instance.GetWeaponByNameInList(weaponName).image;
                }
                else
                {
                    // Faction rows get no sprite, so their image is hidden.
                    element.Image.enabled = false;
                }
                UIElements.Add(go);
            }
        }
    }
    public void DrawTransformerStatistics()
    {
        // Angle in degrees where the next slice is placed.
        float rotation = 0;
        for (int i = lovelytransformers.Length - 1; i >= 0; --i)
        {
            if (lovelytransformers[i] != 0)
            {
                GameObject go = Instantiate<GameObject>(StatisticsElementPrefab, GetComponent<TransformerStatiscticPanel>().Diagramma.transform);
                PieChartStatisticsElement element = go.GetComponent<PieChartStatisticsElement>();

                Image image = element.PiePartGameObject.GetComponent<Image>();
                Text name = element.Name.GetComponent<Text>();
                image.transform.localEulerAngles = new Vector3(0, 0, 0);
                // Combined with the reset above, this leaves the z angle equal to rotation.
                image.transform.localEulerAngles = new Vector3(0, 0, image.transform.localEulerAngles.z + rotation);
                // Percent becomes a 0 to 1 fill, so 25% fills a quarter of the circle.
                image.fillAmount = lovelytransformers[i] / 100f;
                // With the next line: starting at 0, a 25% slice gives 90 here and 270 after
                // subtraction from 360; a following 50% slice is placed at 270 and leaves 360 -
                // (180 - 270) = 450.
                rotation = 3.6f * lovelytransformers[i] - rotation;
                rotation = 360 - rotation;
                name.text = names[i] + " : " + lovelytransformers[i] + "%";
                // The label is moved under NamesPanel, away from the slice object, so it is
                // recorded in UIElements on its own.
                element.Name.transform.parent = GetComponent<TransformerStatiscticPanel>().NamesPanel.transform;
                UIElements.Add(element.Name);
                // Slice and label share the color looked up by this entry's name.
                image.color = name.color = TransColor(i);
                UIElements.Add(go);

            }
        }
    }

    private void OnDisable()
    {
        ClearElementsPanel();
    }
    private void UpdateStats()
    {
        // Bubble sort, ascending by stored count, so the largest values end up at the end of names.
        // Each key is the entry name followed by the StatisticsType name.
        for (int j = 0; j < names.Length; j++)
        {
            for (int i = 0; i < names.Length - 1; ++i)
            {
                // Equal counts are not swapped, so ties keep their previous relative order.
                if (StatisticsManager.Instance.GetStatistics(names[i] + StatisticsType) > StatisticsManager.Instance.GetStatistics(names[i + 1] + StatisticsType))
                {
                    string s = names[i];
                    names[i] = names[i + 1];
                    names[i + 1] = s;
                }
            }

        }
    }
    private void UpdateTransformersStats()
    {
        // Sum of all transformer counts, the base for every percentage.
        float total = 0;
        for (int i = 0; i < names.Length; i++)
        {
            total += StatisticsManager.Instance.GetStatistics(names[i] + StatisticsType);

        }
        for (int i = 0; i < names.Length; i++)
        {
            // With no counts at all every slot is 0, so DrawTransformerStatistics spawns nothing.
            if (total == 0)
            {
                lovelytransformers[i] = 0;
                continue;
            }
            float count = StatisticsManager.Instance.GetStatistics(names[i] + StatisticsType);
            // This equals count / total * 100. For example, total 200 and count 50 give 100
            // - 75 = 25. Rounding means the slices need not add up to exactly 100.
            float percentage = 100 - ((total - count) / total) * 100;
            lovelytransformers[i] = (int)Math.Round(percentage);
        }
    }

    private void ClearElementsPanel()
    {
        foreach (GameObject element in UIElements)
        {
            // Entries already destroyed elsewhere compare equal to null in Unity and are skipped.
            if (element != null)
            {
                Destroy(element);
            }
        }
    }

    /// <summary>
    /// Maps a slot index to its name through names, so it only matches lovelytransformers while
    /// names is in TransformerType order.
    /// </summary>
    private Color TransColor(int transformerNumber)
    {
        return StatisticsManager.Instance.GetColor(names[transformerNumber]);
    }
}

/*
 * Serves kill counts by string key, reading each from PlayerPrefs once and caching it, and maps
 * transformer names to chart colours; Awake publishes the latest component through Instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StatisticsManager : MonoBehaviour
{
    public enum StatisticsType
    {
        WeaponHumanKills, WeaponCarsKills, Transformer, FactionsKills
    }

    public static StatisticsManager Instance;
    // In TransformerType order.
    public Color[] TransformerColors = { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0), new Color(1, 0, 1) };
    private Dictionary<string, int> statistics = new Dictionary<string, int>();

    private void Awake()
    {
        Instance = this;
    }

    public int GetStatistics(string key)
    {
        if (!statistics.ContainsKey(key))
        {
            statistics[key] = PlayerPrefs.GetInt(key);
        }
        return statistics[key];
    }

    public void UpdateLovelyTransformers()
    {
        // Keys are a name plus Transformer, such as CarTransformer; removing them makes the next
        // GetStatistics read PlayerPrefs again.
        foreach (string transformer in Enum.GetNames(typeof(TransformerType)))
        {
            statistics.Remove(transformer + StatisticsType.Transformer);
        }
    }

    public Color GetColor(string transformerName)
    {
        // Indexes by enum position: Tank is 3 and gives (1, 1, 0); an unknown name makes
        // Enum.Parse throw.
        return TransformerColors[(int)Enum.Parse(typeof(TransformerType), transformerName)];
    }
}

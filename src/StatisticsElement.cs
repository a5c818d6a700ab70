/*
 * Links one list row to its name text, value text and image.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatisticsElement : MonoBehaviour
{
    public Text Name;
    public Text Value;
    public Image Image;
}

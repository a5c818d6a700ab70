/*
 * Links one pie-chart slice to its image object and its label object.
 */
using UnityEngine;

public class PieChartStatisticsElement : MonoBehaviour
{
    public GameObject PiePartGameObject;
    public GameObject Name;
}

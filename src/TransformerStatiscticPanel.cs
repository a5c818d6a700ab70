/*
 * Links the chart panel to the object holding its slices and the one holding its names.
 */
using UnityEngine;

public class TransformerStatiscticPanel : MonoBehaviour
{
    public GameObject Diagramma;
    public GameObject NamesPanel;
}

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds rain drop settings and pools, but has no behaviour of its own.
/// </summary>
public class ScreenRain : MonoBehaviour
{


    public List<RectTransform> allrains = new List<RectTransform>();
    public List<RectTransform> userains = new List<RectTransform>();
    public Sprite[] Raindrops;

    public float Max_x;
    public float Min_x;
    public float Max_y;
    public float Min_y;
    public float frequence;
    public GameObject rain;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}

using UnityEngine;

/// <summary>
/// Empty MonoBehaviour. It has no behaviour beyond existing on its GameObject.
/// </summary>
public class ShowLevelPage : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}

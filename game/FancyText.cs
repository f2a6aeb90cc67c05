using UnityEngine;

/// <summary>
/// Start and Update have empty bodies, so attaching this script changes nothing.
/// </summary>
public class FancyText : MonoBehaviour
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

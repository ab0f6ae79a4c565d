using UnityEngine;

/// <summary>
/// Every handler is empty; the component carries no state or behaviour.
/// </summary>
public class PackLoad : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    void Enable()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnGUI()
    {
    }
}

/*
 * Holds the title text and progress slider that DecompressRoot writes to; it has no behaviour of
 * its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeCompressWnd : MonoBehaviour
{
    public Text title;
    public Slider progress;
    void Start()
    {
    }

    void Update()
    {

    }
}

/*
 * Unity component that groups map points under an id and renders their ids as a brace-wrapped
 * list.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class MapRegion : MonoBehaviour
{
    [HideInInspector]
    public int id;
    public List<MapPoint> points = new List<MapPoint>();

    public void AddPoint()
    {
        // Adds an empty slot that is meant to be assigned a point later.
        points.Add(null);
    }

    public void RemovePoint(int index)
    {
        points.RemoveAt(index);
    }

    public string GetString()
    {
        // Each id is followed by a comma, so ids 3 and 7 give "{3,7,}, ".
        string s = "{";
        for (int i = 0; i < points.Count; i++)
        {
            s = s + points[i].id + ",";
        }
        s += "}, ";
        return s;
    }

    private string SetEnd()
    {
        string txt = string.Empty;
        txt += "\r\n";

        return txt;
    }
    /// <summary>
    /// Returns index tab characters, or an empty string when index is zero or negative.
    /// </summary>
    private string WriteSpace(int index)
    {
        string txt = string.Empty;
        for (int i = 0; i < index; i++)
        {
            txt += "\t";
        }

        return txt;
    }
}

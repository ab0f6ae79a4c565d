/*
 * Holds key/value entries in parallel arrays and renders them as a brace-wrapped list of tuples,
 * where perSave and valueType are indices into the label arrays.
 */
using UnityEngine;

public class SaveBaseEvent : MapEventBase
{
    [HideInInspector]
    public string[] key = new string[0];
    [HideInInspector]
    public string[] value = new string[0];
    [HideInInspector]
    public int[] perSave = new int[0];
    /// <summary>
    /// value, perSave and valueType are read at each key index, so they must be at least as long as
    /// key.
    /// </summary>
    [HideInInspector]
    public int[] valueType = new int[0];
    [HideInInspector]
    public string[] perSaveArr = { "true", "false" };
    [HideInInspector]
    public string[] perCustArr = { "Custom", "CustomLevel" };
    [HideInInspector]
    public string[] perTypeArr = { "num","string" };

    public string GetString()
    {
        string s = string.Empty;
        s = "{";


        for(int i = 0; i < key.Length; i++)
        {
            bool sameKey = false;

            // A key that occurs more than once is dropped at every occurrence.
            for(int j = 0; j < key.Length; j++)
            {
                if (key[i].Equals(key[j]) && i != j)
                {
                    sameKey = true;
                    break;
                }
            }
            if (sameKey)
                continue;
            if (key[i].Equals(string.Empty)||value[i].Equals(string.Empty))
                continue;

            // The last index closes with "}}" and returns early, so key "hp", value "5", perSave 0
            // and type 0 alone give {{"_hp",5, true}}, and a skipped last entry leaves a trailing
            // comma.
            if (i == key.Length - 1)
            {
                if (perTypeArr[valueType[i]].Equals("num"))
                    s += "{\"_" + key[i] + "\"," + value[i] + ", " + perSaveArr[perSave[i]] + "}}";
                else if (perTypeArr[valueType[i]].Equals("string"))
                    s += "{\"_" + key[i] + "\",\"" + value[i] +"\", " + perSaveArr[perSave[i]] + "}}";
                return s;
            }
            if(perTypeArr[valueType[i]].Equals("num"))
                s += "{\"_" + key[i] + "\"," + value[i] + ", " + perSaveArr[perSave[i]] + "}," ;
            else if (perTypeArr[valueType[i]].Equals("string"))
                s += "{\"_" + key[i] + "\",\"" + value[i] +"\", " + perSaveArr[perSave[i]] + "}," ;
        }
        s += "}";
        return s;
    }
}

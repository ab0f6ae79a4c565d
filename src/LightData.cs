/*
 * Applies baked lighting data from JSON to the child renderers of this object. The JSON is an
 * object: each object-valued member names a child and gives its lightmap index, its scale-offset
 * and, for one shader, a color. The scalar members LightmapLength and Mode are skipped in that
 * loop and read afterwards. It then loads that many lightmap textures from paths built from this
 * object's name and replaces the scene's lightmap settings.
 */
using System;
using System.IO.Compression;
using LitJson;
using UnityEngine;

public class LightData : MonoBehaviour
{
    public TextAsset data;
    const string path = "Prefabs/Model/Other/{0}/Lightmap-{1}_comp_light.exr";
    // Use this for initialization
    void OnEnable()
    {
    }

    public void LoadData(TextAsset json) {
        // A null argument falls back to the data field.
        string str = json == null ? data.ToString() : json.text;
        JsonData jd = JsonMapper.ToObject(str);
        // JsonData indexed by position walks the object's member values; IsObject filters out
        // scalar members such as LightmapLength.
        for (int i = 0; i < jd.Count; i++) {
            JsonData tmp = jd[i];
            if (tmp.IsObject) {
                Renderer r = MyExtensions.FindInChild(transform, tmp["name"].ToString()).GetComponent<Renderer>();
                if (r) {
                    print(r.material.shader.name);
                    Material mat = r.material;
                    // The color is applied only for this shader; every renderer found still gets
                    // its lightmap values.
                    if (mat.shader.name.Equals("Custom/DiffuseColor")) {
                        mat.SetColor("_Color", new Color(
                            float.Parse(tmp["r"].ToString()),
                            float.Parse(tmp["g"].ToString()),
                            float.Parse(tmp["b"].ToString()),
                            float.Parse(tmp["a"].ToString())
                    ));
                    }
                    r.lightmapIndex = (int)tmp["index"];
                    r.lightmapScaleOffset = new Vector4(
                        float.Parse(tmp["x"].ToString()),
                        float.Parse(tmp["y"].ToString()),
                        float.Parse(tmp["z"].ToString()),
                        float.Parse(tmp["w"].ToString())
                    );
                }
            }
        }
        int length = int.Parse(jd["LightmapLength"].ToString());
        LightmapData[] lightmap = new LightmapData[length];
        for (int i = 0; i < length; i++) {
            LightmapData l = new LightmapData();
            // For name "Room(Clone)" and i = 2, this gives
            // "Prefabs/Model/Other/Room(Clone)/Lightmap-2_comp_light.exr", and the Replace below
            // strips "(Clone)".
            string n = string.Format(path
                , name
                , i);
            n = n.Replace("(Clone)", string.Empty);
            l.lightmapColor = ResManager.Instance.LoadSync<Texture2D>(n);
            lightmap[i] = l;
        }
        // This replaces the whole scene lightmap array, not just this object's entries.
        LightmapSettings.lightmaps = lightmap;
        LightmapSettings.lightmapsMode = (LightmapsMode)int.Parse(jd["Mode"].ToString());
    }
}

/*
 * At start, assigns diffusetex to _MainTex_Diffuse on the first material of this object's
 * MeshRenderer; reading materials yields instanced copies, leaving the shared asset unchanged.
 */
using UnityEngine;

/// <summary>
/// 把diffusetex设置到MeshRenderer第一个材质的_MainTex_Diffuse上
/// </summary>

public class SetStageShadowTexture : MonoBehaviour {
    public Texture diffusetex;

    void Awake () {
		
	}

    #region Start is called before the first frame update
    void Start () {
        var meshrender = transform.GetComponent<MeshRenderer>();
        meshrender.materials[0].SetTexture("_MainTex_Diffuse", diffusetex);
    } 
    #endregion

    #region Update is called once per frame
    void Update () {

    }
    #endregion
}

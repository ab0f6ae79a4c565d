/*
 * Picks the character under a screen point. A left click casts a ray through
 * UIManager.sceneCamera. A hit on a tagged "Collider" counts only if the character's main texture
 * is visible at the hit UV (box colliders use the Planebody renderer, untested), and then resolves
 * to the ancestor named CutSceneUtility.PlayerSpineObjModelName; untagged hits return their own
 * object. SetCharacterCollider builds the tagged colliders: each active ShadowUser-layer skinned
 * renderer gets a "collider" child and an inside-out "reverseCollider" child.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class RaycastCharacter : MonoBehaviour
{
    void Start ()
    {

    }

    void Update ()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Raycast(Input.mousePosition);
        }
    }

    /*主要是为了射线碰撞*/
    public void SetCharacterCollider() {
        // Passing false leaves out inactive renderers, so hidden parts get no colliders.
        var renders = transform.GetComponentsInChildren<SkinnedMeshRenderer>(false);
        foreach (var render in renders)
        {
            // Only renderers on the ShadowUser layer take part; all others are skipped.
            var hit = render.gameObject.layer == LayerMask.NameToLayer("ShadowUser");
            if (!hit) continue;
            // The plain collider is built first because its MeshCollider's sharedMesh is what the
            // reversed collider receives to copy and invert.
            var collider = creatCollider(render.transform, "collider", null);
            var meshCollider = collider.GetComponent<MeshCollider>();
            var invertCollider = creatCollider(render.transform, "reverseCollider", meshCollider.sharedMesh);
        }
    }

    public GameObject Raycast(Vector3 screenPosition) {
        var result = ObjectRaycast(screenPosition);
        return result;
    }

    /// <summary>
    /// Walks from go itself up through its parents and returns the first transform whose name
    /// equals name, or null once the root is passed without a match.
    /// </summary>
    Transform FindParent(Transform go,string name) {

        // Declared as null first so the lambda can call itself recursively.
        System.Func<Transform, Transform> func = null;
        func = (trans) =>
        {
            if (trans.name == name)
            {
                return trans;
            }
            else {
                if (trans.parent)
                {
                    return func(trans.parent);
                }
                else {
                    return null;
                }              
            }
        };

        if (go != null)
        {
            return func(go);
        }
        return null;
    }

    /// <summary>
    /// Finds or creates the child named name under parent, so repeated calls reuse one object; each
    /// created child gets the Collider tag that ObjectRaycast checks.
    /// </summary>
    Transform creatCollider(Transform parent, string name, Mesh mesh) {
        var trans = parent.Find(name);

        if (trans == null)
        {
            GameObject go = new GameObject();
            go.tag = "Collider";
            go.name = name;
            go.transform.SetParent(parent, false);
            trans = go.transform;
        }
        // Each axis becomes ±1 from the sign of the parent's world scale, e.g. lossy scale (-2, 3,
        // 1) gives (-1, 1, 1).
        trans.localScale = new Vector3(parent.lossyScale.x > 0 ? 1 : -1, parent.lossyScale.y > 0 ? 1 : -1, parent.lossyScale.z > 0 ? 1 : -1);

        var meshCollider = trans.gameObject.GetOrAddComponent<MeshCollider>();
        // With a mesh, the collider takes it and ReverseMeshCollider inverts it; without one,
        // UpdateMeshCollider is pointed at parent to supply the collider.
        if (mesh != null)
        {
            meshCollider.sharedMesh = mesh;
            var script = trans.gameObject.GetOrAddComponent<ReverseMeshCollider>();
            script.Reverse();
        }
        else {
            var updateCollider = trans.gameObject.GetOrAddComponent<UpdateMeshCollider>();
            updateCollider.Meshtrans = parent;
            updateCollider.setCollider();
        }

        return trans;
    }

    GameObject ObjectRaycast(Vector3 mScreenPos)
    {
        var camera = UIManager.sceneCamera;
        if (camera)
        {
            Ray ray = camera.ScreenPointToRay(mScreenPos);
            // RaycastAll returns every hit on the ray, not sorted by distance, so the first
            // accepted hit in array order wins.
            var results = Physics.RaycastAll(ray);

            foreach (var result in results)
            {
                if (result.transform) {

                    if (result.transform.gameObject.CompareTag("Collider"))
                    {
                        // creatCollider puts the tagged collider directly under the renderer's
                        // transform, so the parent holds the SkinnedMeshRenderer.
                        var render = result.transform.parent.GetComponent<SkinnedMeshRenderer>();
                        if (render)
                        {
                            Vector2 offSet = render.material.GetTextureOffset("_MainTex");
                            Vector2 scale = render.material.GetTextureScale("_MainTex");
                            // Maps the hit UV through the material's tiling and offset, e.g.
                            // offset (0.5, 0), scale (0.5, 1) and UV (0.2, 0.4) give (0.6, 0.4).
                            Vector2 texturePos = offSet + scale * result.textureCoord;
                            Texture2D texture = render.material.GetTexture("_MainTex") as Texture2D;
                            Color pixColor = Color.clear;
                            
                            // For Custom/Character the UV must also lie inside the _Limit
                            // rectangle (x from limit.x to limit.y, y from limit.z to limit.w);
                            // otherwise the loop moves to the next hit.
                            if (render.material.shader.name == "Custom/Character")
                            {
								Vector4 limit = render.material.GetVector("_Limit");
                                texturePos = offSet + scale * result.textureCoord;
                                // Any exception, e.g. from a missing or unreadable texture, is
                                // swallowed and leaves pixColor clear, so the hit fails the alpha
                                // test below.
                                try {
									pixColor = texture.GetPixelBilinear(texturePos.x, texturePos.y);
                                    if (!(texturePos.x >= limit.x && texturePos.x <= limit.y && texturePos.y >= limit.z && texturePos.y <= limit.w))
                                    {
                                        continue;
                                    }
                                }
                                catch (System.Exception e)
                                {
                                }
                            }
                            else if (render.material.shader.name == "Mine/Unlit_Transparent-Double")
                            {
                                try
                                {
                                    pixColor = texture.GetPixelBilinear(texturePos.x, texturePos.y);
                                }
                                catch (System.Exception e) {
                                }
                            }
                                                       
                            // Only a pixel with some opacity selects the character; for other
                            // shaders pixColor stays clear and the hit is ignored.
                            if (pixColor.a > 0)
                            {
                                var target = FindParent(render.transform, CutSceneUtility.PlayerSpineObjModelName);
                                if (target) {
                                    return target.gameObject;
                                }
                            }
                        }
                        else {
                            // wing
                            var collider = result.transform.GetComponent<BoxCollider>();
                            // A box collider skips the texture test and looks two levels up for
                            // Player/Model/Planebody to reach the model root.
                            if (collider) {
                                var render2 = collider.transform.parent.parent.Find("Player/Model/Planebody");
                                if (render2)
                                {
                                    render = render2.GetComponent<SkinnedMeshRenderer>();
                                }
                                Transform target = null;
                                if (render)
                                {
                                    target = FindParent(render.transform, CutSceneUtility.PlayerSpineObjModelName);
                                }
                                if (target)
                                {
                                    return target.gameObject;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A hit without the Collider tag is returned as is, ending the search.
                        return result.transform.gameObject;
                    }
                }
            }
        }

        return null;
    }
    
}

/*
 * Leaves a trail of Ghost copies of Target, spawning one every interval seconds. Faded ghosts are
 * deactivated and moved to a cache. A spawn first reuses the oldest active ghost once maxGhost are
 * active, then a cached one, and only then makes a new ghost under a shared parent. Each ghost it
 * takes is re-initialized.
 */
using UnityEngine;
using System.Collections.Generic;

public class GhostController : MonoBehaviour
{
    public GameObject Target;
    /// <summary>
    /// ghost interval in seconds
    /// </summary>
    public float interval = 1;
    public int maxGhost = 3;
    public Material renderMaterial;
    public Camera SourceCamera;
    public Color GhostColor = new Color(1, 1, 1, 0);

    List<Ghost> ghostList = new List<Ghost>();
    List<Ghost> cacheGhostList = new List<Ghost>();
    float lastSpawn;
    GameObject ghostParent;
    // Use this for initialization
    void Start()
    {
        ghostParent = new GameObject("GhostParent");
        // Seeds Unity's global Random from the time since startup.
        Random.seed = (int)Time.realtimeSinceStartup;
    }

    // Update is called once per frame
    void Update()
    {
        // A maxGhost of 0 turns the trail off.
        if (maxGhost == 0) {
            return;
        }
        // The break retires at most one ghost per frame, which also avoids skipping an element
        // after RemoveAt.
        for (int i = 0; i < ghostList.Count; i++) {
            Ghost g = ghostList[i];
            // The threshold is needed because the Lerp fade in Ghost never reaches 0.
            if (g.alpha <= 0.001) {
                ghostList.RemoveAt(i);
                cacheGhostList.Add(g);
                g.gameObject.SetActive(false);
                break;
            }
        }
        // lastSpawn starts at 0, so the first ghost appears once Time.time reaches interval.
        if (Time.time - lastSpawn >= interval) {
            lastSpawn = Time.time;
            Ghost ghost;
            if (ghostList.Count >= maxGhost) {
                // Index 0 is the oldest ghost, because new ones are added at the end.
                ghost = ghostList[0];
                ghostList.RemoveAt(0);

            }
            else if (cacheGhostList.Count > 0) {
                ghost = cacheGhostList[0];
                cacheGhostList.RemoveAt(0);
            } else {
                GameObject go = new GameObject("Ghost");
                ghost = go.AddComponent<Ghost>();
                ghost.transform.parent = ghostParent.transform;
            }
            // A new or reused ghost takes the target's current look and fades from full alpha.
            ghost.Init(SourceCamera, Target, 1, renderMaterial);
            // This reactivates ghosts taken from the cache.
            ghost.gameObject.SetActive(true);
            ghostList.Add(ghost);
        }
    }
}

/*
 * Restarts a named animator clip on enable and, when needDir is set, compares the first object's x
 * position across two frames to decide whether every object's texture is mirrored; offset and
 * scale are written to all objects each frame until that choice is made.
 */
using UnityEngine;  

public class AnimaBeginPlay : MonoBehaviour  
{  
    public string clipName;
    public Animator animator;
    public bool needDir;

    private float prePosX;
    private float curPosX;
    public GameObject[] objArray;
    private Vector2 offset;
    private Vector2 scale;
    /// <summary>
    /// Cleared once the direction is chosen; OnEnable sets it again when needDir is on.
    /// </summary>
    private bool needSimulator = true;

    void Start()
    {
        
    }

    void Update() {
        if (needDir && needSimulator)
        {
            for (int i = 0; i < objArray.Length; i++)
            {
                if (i == 0)
                {
                    curPosX = objArray[0].transform.position.x;
                    // A stored x of 0 means no sample yet, so an object sitting at exactly x = 0
                    // keeps being sampled.
                    if (prePosX == 0f)
                    {
                        prePosX = curPosX;
                    }
                    else
                    {
                        if (curPosX > prePosX)
                        {
                            scale = new Vector2(-1, 1);
                            offset = new Vector2(1, 0);
                        }
                        else
                        {
                            scale = Vector2.one;
                            offset = Vector2.zero;
                        }
                        prePosX = 0f;
                        needSimulator = false;
                    }
                }
                var mer = objArray[i].GetComponent<Renderer>().material;
                mer.mainTextureOffset = offset;
                mer.mainTextureScale = scale;
            }
        }
    }  
    new void OnEnable()
    {
        if (animator && !string.IsNullOrEmpty(clipName))
        {
            animator.Play(clipName, 0, 0);
            // Update(0) applies the clip's first frame immediately.
            animator.Update(0);
        }
        if(needDir)        
        needSimulator = true;        
    }  
}

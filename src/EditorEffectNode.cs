/*
 * Before a cut scene is handled, can mirror the object horizontally by the first attacker's camp,
 * and after handling can destroy its own GameObject.
 */
using UnityEngine;

public class EditorEffectNode : EditorNode
{

    //播完后删除
    public bool deleteAfter;

    public bool rotate;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void preHandle(CutSceneData data)
    {
        setRotation(data);
    }

    public override void afterHandle(CutSceneData data)
    {
        if (deleteAfter)
        {
            GameObject.DestroyImmediate(gameObject);
        }
    }

    private void setRotation(CutSceneData data)
    {
        if (rotate)
        {
            // Enemy attackers give an x scale of -1, any other camp +1; data.Attack must hold at
            // least one entry.
            if (data.Attack[0].camp == CutSceneData.CutSceneCamp.Enemy)
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }
            else
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }
}

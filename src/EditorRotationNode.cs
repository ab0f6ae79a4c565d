/*
 * Orients an object for a cut scene from its role and the camp of the first attacker: setRotation
 * mirrors it through the sign of its x scale, and for the Attack and Attacked roles also clears
 * its local rotation.
 */
using UnityEngine;

public class EditorRotationNode : MonoBehaviour
{

    public enum RotationNodeType
    {
        Camera,//镜头显示正对攻击方，这里代表模型面对攻击方
        Attack,
        Attacked,
    }

    public RotationNodeType type;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Camera and Attack get the same x scale, +1 when the first attacker is Enemy and -1
    /// otherwise, while Attacked gets the opposite, so attacker and target face each other. Only
    /// Attack and Attacked reset local rotation to zero, and any other type leaves the transform
    /// untouched; data.Attack must not be empty.
    /// </summary>
    public void setRotation(CutSceneData data)
    {
        if (type == RotationNodeType.Camera)
        {
            if (data.Attack[0].camp == CutSceneData.CutSceneCamp.Enemy)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }
        }
        else if (type == RotationNodeType.Attack)
        {
            if (data.Attack[0].camp == CutSceneData.CutSceneCamp.Enemy)
            {
                transform.localEulerAngles = new Vector3(0, 0, 0);
                transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                transform.localEulerAngles = new Vector3(0, 0, 0);
                transform.localScale = new Vector3(-1, 1, 1);
            }
        }
        else if (type == RotationNodeType.Attacked)
        {
            if (data.Attack[0].camp == CutSceneData.CutSceneCamp.Enemy)
            {
                transform.localEulerAngles = new Vector3(0, 0, 0);
                transform.localScale = new Vector3(-1, 1, 1);
            }
            else
            {
                transform.localEulerAngles = new Vector3(0, 0, 0);
                transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }
}

/*
 * Drives the scene intro animations and game start. BeginAnimation fires the camera's "begin"
 * trigger, and the private methods, not called within this class, fire the scene-object and
 * curtain triggers and the gameLogicRun callback, which clear drops.
 */
using UnityEngine;
using System;

public class SceneAnimaCtrl : MonoBehaviour
{
    public Animator curtainAnimator;
    public Animator sceneObjAnimator;
    public Animator cameraAnimator;
	
    public Action gameLogicRun;

    public void BeginAnimation()
    {
        cameraAnimator.SetTrigger("begin");
    }

	public void clear() {
		gameLogicRun = null;
	}

    void SceneBegine() {
        sceneObjAnimator.SetTrigger("begin");
    }

    void CurtainBegine()
    {
        curtainAnimator.SetTrigger("begin");
    }

    void GameBegine() {
        if (gameLogicRun != null) {
            gameLogicRun();
        }
    }
}

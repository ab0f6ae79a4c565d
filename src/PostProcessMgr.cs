/*
 * Singleton that attaches at most one camera effect at a time to a camera chosen by the current
 * time point. Open adds the requested component only when none is held, so a second Open is
 * ignored until Close frees and destroys the current one. Nothing is attached when the device
 * lacks image-effect support or no camera is found.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PostProcessMgr : MonoNewSingleton<PostProcessMgr>
{
    public enum resultType : int
    {
        inverse,
        outline
    }

    public enum TimePoint : int
    {
        onBattle
    }

    private bool supports = false;

    private TimePoint tp;

    private bool isFullScreen;

    private Camera fullScreenCamera;

    private PostProcessBase pp;

    /// <summary>
    /// Returns null for any time point other than onBattle; outside full-screen mode it uses the
    /// scene camera.
    /// </summary>
    private Camera camera
    {
        get {
            Camera cera = null;
            switch (this.tp) {
                case TimePoint.onBattle:
                    if (this.isFullScreen) {
                        if (this.fullScreenCamera == null) {
                            this.fullScreenCamera = new UnityEngine.Camera();
                        }

                        cera = this.fullScreenCamera;
                    }
                    else {
                        cera = UIManager.sceneCamera;
                    }

                    break;
            }

            return cera;
        }
    }

    public void Awake() {
        this.supports = SystemInfo.supportsImageEffects;
    }

    public void SetTimePoint(TimePoint timePoint) {
        this.tp = timePoint;
    }

    /// <summary>
    /// The int is cast directly: 0 is inverse, 1 is outline, and any other value matches no case,
    /// so nothing is added.
    /// </summary>
    public void OpenForLua(int type) {
        Open((resultType)type);
    }

    public void Open(resultType rt) {
        if (!this.supports)
            return;
        Camera cera = this.camera;
        if (cera == null)
            return;

        if (this.pp == null) {
            switch (rt) {
                case resultType.inverse:
                    this.pp = cera.gameObject.AddComponent<InversePP>();
                    break;
                case resultType.outline:
                    this.pp = cera.gameObject.AddComponent<OutlinePostProcess>();
                    break;
            }
        }
    }

    public void Close(resultType rt) {
        if ((this.pp != null)) {
            this.pp.Free();
            Destroy(this.pp);
        }
        this.pp = null;
    }

    public void Free() {
        this.pp.Free();
        this.pp = null;
    }
}

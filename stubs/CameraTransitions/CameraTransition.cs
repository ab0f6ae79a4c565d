// Stand-in for the Camera Transitions package (a renderer): a transition runs from one camera to the other over
// its time, eased, raising its start, progress and end delegates; at the end the target camera is the one on.
// Nothing is drawn.
using System;
using UnityEngine;

namespace CameraTransitions
{
    public class CameraTransition : MonoBehaviour
    {
        public enum ProgressModes { Automatic, Manual }
        public enum RenderTextureModes { Automatic, Manual }
        public enum RenderTextureSizes { Full }
        public enum RenderTextureDepths { None }
        public enum RenderTextureHDRModes { Off, On }
        public enum RenderTextureUpdateModes { Always, Once }

        public Action<CameraTransitionEffects> transitionStartEvent;
        public Action<CameraTransitionEffects, float> transitionProgressEvent;
        public Action<CameraTransitionEffects> transitionEndEvent;

        public CameraTransitionEffects Transition { get; set; }
        public Camera FromCamera { get; set; }
        public Camera ToCamera { get; set; }
        public float Time { get; set; } = 1f;
        public bool IsRunning { get; private set; }
        public ProgressModes ProgressMode { get; set; }
        public RenderTextureModes RenderTextureMode { get; set; }
        public RenderTextureSizes RenderTextureSize { get; set; }
        public RenderTextureDepths RenderTextureDepth { get; set; }
        public RenderTextureHDRModes RenderTextureHDR { get; set; }
        public RenderTextureUpdateModes RenderTextureUpdateMode { get; set; }
        public bool InvertRenderTexture { get; set; }

        float progress, elapsed;
        EaseType easeType;
        EaseMode easeMode;
        string sortingLayer = "Default";
        int sortingOrder;

        /// <summary>In Manual mode the caller moves the transition; reaching 1 ends it.</summary>
        public float Progress
        {
            get => progress;
            set
            {
                progress = Mathf.Clamp01(value);
                if (!IsRunning) return;
                transitionProgressEvent?.Invoke(Transition, progress);
                if (progress >= 1f) End();
            }
        }

        public void ResetAdvancedOptions()
        {
            ProgressMode = ProgressModes.Automatic;
            RenderTextureMode = RenderTextureModes.Automatic;
            RenderTextureSize = RenderTextureSizes.Full;
            RenderTextureDepth = RenderTextureDepths.None;
            RenderTextureHDR = RenderTextureHDRModes.Off;
            RenderTextureUpdateMode = RenderTextureUpdateModes.Always;
            InvertRenderTexture = false;
        }

        public void DoTransition(CameraTransitionEffects transition, Camera from, Camera to, float time, params object[] parameters)
            => DoTransition(transition, from, to, time, EaseType.Linear, EaseMode.In, parameters);

        /// <summary>
        /// The effect parameters in parameters are ignored in this stub, whereas the package hands
        /// them to the chosen effect.
        /// </summary>
        public void DoTransition(CameraTransitionEffects transition, Camera from, Camera to, float time, EaseType easeType, EaseMode easeMode, params object[] parameters)
        {
            Transition = transition;
            FromCamera = from;
            ToCamera = to;
            Time = time;
            this.easeType = easeType;
            this.easeMode = easeMode;
            elapsed = 0f;
            progress = 0f;
            IsRunning = true;
            transitionStartEvent?.Invoke(transition);
        }

        /// <summary>
        /// Always true in this stub, whereas the package reports whether the effect is supported on
        /// the running hardware.
        /// </summary>
        public bool CheckTransition(CameraTransitionEffects transition) => true;

        public void SetSortingOrder(string layerName, int order)
        {
            sortingLayer = layerName;
            sortingOrder = order;
        }

        public static Mesh CreateSquareMeshWithPivot(float width, float height, float u, float v, float pivotX, float pivotY)
        {
            float x0 = -width * pivotX, y0 = -height * pivotY;
            return new Mesh
            {
                vertices = new[] { new Vector3(x0, y0, 0), new Vector3(x0 + width, y0, 0), new Vector3(x0, y0 + height, 0), new Vector3(x0 + width, y0 + height, 0) },
                triangles = new[] { 0, 2, 1, 2, 3, 1 },
                uv = new[] { new Vector2(0, 0), new Vector2(u, 0), new Vector2(0, v), new Vector2(u, v) },
            };
        }

        void Update()
        {
            if (!IsRunning || ProgressMode != ProgressModes.Automatic) return;
            elapsed += UnityEngine.Time.deltaTime;
            Progress = Ease(Time > 0f ? Mathf.Clamp01(elapsed / Time) : 1f);
        }

        float Ease(float t)
        {
            int p = (int)easeType + 1;
            switch (easeMode)
            {
                case EaseMode.In: return Mathf.Pow(t, p);
                case EaseMode.Out: return 1f - Mathf.Pow(1f - t, p);
                default: return t < 0.5f ? Mathf.Pow(2f * t, p) * 0.5f : 1f - Mathf.Pow(2f - 2f * t, p) * 0.5f;
            }
        }

        void End()
        {
            IsRunning = false;
            if (FromCamera != null && FromCamera != ToCamera) FromCamera.enabled = false;
            if (ToCamera != null) ToCamera.enabled = true;
            transitionEndEvent?.Invoke(Transition);
        }
    }
}

/*
 * Plays particle feedback on UI press and release. Start clones the ParticleClickDown and
 * ParticleClickUp templates under ClickDown, ClickUp or this object, hidden and sorted one above
 * ParentObject's Canvas. OnDown and OnUp, when their cooldown has run out and the
 * ClickLongPressListener here is interactable, restart that cooldown and show and play their
 * clone. Update counts the cooldowns down and hides each clone once its cooldown reaches zero.
 */
using UnityEngine;
using System.Collections;/// <summary>
/// title: 粒子组件
/// </summary>
public class UIEffectParticle : UIEffectShow
{
    [Header("Parent UI")]
    /// <summary>Objects parent UI</summary>
    public GameObject ParentObject;

    [Header("Particle Settings")]
    /// <summary>Particle Click Down</summary>
    public ParticleSystem ParticleClickDown;
    /// <summary>Particle Click Up</summary>
    public ParticleSystem ParticleClickUp;
    /// <summary>Particle Click Press</summary>
    public ParticleSystem ParticleClickPress;

    [Header("CDTime Settings")]
    /// <summary>CD Time Down</summary>
    public float DownCDTime;
    /// <summary>CD Time  Up</summary>
    public float UpCDTime;
    /// <summary>CD Time  Press</summary>
    public float PressCDTime;

    [Header("ParticleGameObject Settings")]
    /// <summary>Particle GameObject OnDown</summary>
    public GameObject ClickDown;
    /// <summary>Particle GameObject OnUp</summary>
    public GameObject ClickUp;
    /// <summary>Particle GameObject OnPress</summary>
    public GameObject ClickPress;

    [Header("Particle Vector")]
    /// <summary>Particle xValue</summary>
    public float ParticX;
    /// <summary>Particle yValue</summary>
    public float ParticY;

    /// <summary>The parent UI(OnDown)</summary>
    private GameObject PicParentOnDown;
    /// <summary>The parent UI(OnUp)</summary>
    private GameObject PicParentOnUp;
    /// <summary>The parent UI(OnPress)</summary>
    private GameObject PicParentOnPress;

    /// <summary>dowm of CDTime's time </summary>
    private float timeDown = 0;
    /// <summary>Up of CDTime's time </summary>
    private float timeUp = 0;
    /// <summary>Press of CDTime's time </summary>
    private float timePress = 0;
    /// <summary>ClickLongPressListener </summary>
    private ClickLongPressListener clickIntert;



    private bool isDown = true;
    private bool isUp = true;
    private bool isPress = true;
    private Canvas parentCanvers;
    void Awake()
    {
        // OnDown and OnUp read this listener's interactable flag, and Update and OnDisable hide
        // clones only when it exists.
        clickIntert = transform.GetComponent<ClickLongPressListener>();
    }
    void OnEnable()
    {

    }
    void Start()
    {
        // ParentObject must be set; the canvas is read before the SetParticle calls because they
        // copy its sorting order.
        parentCanvers = ParentObject.transform.GetComponent<Canvas>();
        {
            // Lifts this object's own particle renderer, and its trail if there is one, above the
            // canvas, so canvas order 3 gives 4; skipped when ParentObject has no Canvas.
            ParticleSystem particle = transform.GetComponent<ParticleSystem>();
            if (particle)
            {
                Renderer particleRen = particle.GetComponent<Renderer>();
                if (parentCanvers != null && particleRen != null)
                {
                    TrailRenderer particleTrailRen = transform.GetComponent<TrailRenderer>();
                    if (particleTrailRen != null)
                    {
                        particleTrailRen.sortingOrder = parentCanvers.sortingOrder + 1;
                    }

                    particleRen.sortingOrder = parentCanvers.sortingOrder + 1;
                }
            }
        }


        //OnDown
        if (ClickDown != null)
        {
            // Each call writes the clone into the field passed by ref; a null template leaves that
            // field null, and the matching effect never shows.
            SetParticle(ref ParticleClickDown, ref PicParentOnDown, ClickDown.transform);
        }
        else
        {
            SetParticle(ref ParticleClickDown, ref PicParentOnDown, transform);
        }
        //OnUp
        if (ClickUp != null)
        {
            SetParticle(ref ParticleClickUp, ref PicParentOnUp, ClickUp.transform);

        }
        else
        {
            SetParticle(ref ParticleClickUp, ref PicParentOnUp, transform); ;

        }
    }

    void Update()
    {
        // Cooldowns drop by Time.fixedDeltaTime once per rendered frame; with a step of 0.02 and a
        // DownCDTime of 1, the down clone hides after 50 frames.
        timeDown -= UnityEngine.Time.fixedDeltaTime;
        timeUp -= UnityEngine.Time.fixedDeltaTime;

        if (clickIntert != null && timeDown <= 0 && PicParentOnDown != null)
        {
            PicParentOnDown.SetActive(false);
        }
        if (clickIntert != null && timeUp <= 0 && PicParentOnUp != null)
        {
            PicParentOnUp.SetActive(false);
        }

    }

    void OnDisable()
    {
        // On disable only expired clones are hidden; a clone whose cooldown is still running stays
        // active.
        if (clickIntert != null && timeDown <= 0 && PicParentOnDown != null)
        {
            PicParentOnDown.SetActive(false);
        }
        if (clickIntert != null && timeUp <= 0 && PicParentOnUp != null)
        {
            PicParentOnUp.SetActive(false);
        }
    }


    /// <summary>
    /// init Particle
    /// </summary>
    private void SetParticle(ref ParticleSystem Particle, ref GameObject ParentObj, Transform ObjTransform)
    {
        if (Particle != null)
        {
            // The clone is made before loop and playOnAwake are turned off, so those changes go to
            // the template while the clone keeps the template's earlier values.
            ParentObj = Instantiate(Particle.gameObject);
            Particle.loop = false;
            Particle.playOnAwake = false;
            RectTransform PicRect = ParentObj.GetOrAddComponent<RectTransform>();
            ParentObj.SetParent(ObjTransform);
            // Layer 5 is Unity's built-in UI layer.
            ParentObj.layer = 5;
            PicRect.localPosition = new Vector3(ParticX, ParticY, 0);
            PicRect.localScale = new Vector3(1, 1, 1);

            // Only direct children are visited, and each needs a ParticleSystem; each gets the
            // Default sorting layer and an order one above the canvas, or 10000 when there is no
            // canvas.
            foreach (Transform particle in ParentObj.transform)
            {
                Renderer ren = particle.GetComponent<ParticleSystem>().GetComponent<Renderer>();
                ren.transform.gameObject.layer = 5;
                ren.enabled = true;
                ren.sortingLayerName = "Default";

                if (parentCanvers != null)
                    ren.sortingOrder = parentCanvers.sortingOrder + 1;
                else
                    ren.sortingOrder = 10000;
            }
            // A ParticleSystem always comes with a renderer, so the root clone gets the same
            // sorting.
            Renderer mMesh = ParentObj.GetComponent<Renderer>();
            mMesh.enabled = true;
            mMesh.sortingLayerName = "Default";
            if (parentCanvers != null)
                mMesh.sortingOrder = parentCanvers.sortingOrder + 1;
            else
                mMesh.sortingOrder = 10000;

            // Clones start hidden until OnDown or OnUp shows them.
            ParentObj.SetActive(false);
        }
    }

    /// <summary>
    /// interface OnDown
    /// </summary>
    public override void OnDown()
    {
        base.OnDown();
        // base.OnDown runs even during cooldown; with a DownCDTime of 0.5, a second tap within
        // half a second plays nothing.
        if (timeDown <= 0 && ParticleClickDown != null&&clickIntert.interactable)
        {
            timeDown = DownCDTime;
            PicParentOnDown.SetActive(true);
            PicParentOnDown.GetComponent<ParticleSystem>().Play();
        }
    }

    /// <summary>
    /// interface OnPress
    /// </summary>
    public override void OnPress()
    {

    }

    /// <summary>
    /// interface OnUp
    /// </summary>
    public override void OnUp()
    {
        base.OnUp();
        // Works like OnDown, using UpCDTime and the release clone.
        if (timeUp <= 0 && ParticleClickUp != null && clickIntert.interactable)
        {
            timeUp = UpCDTime;
            PicParentOnUp.SetActive(true);
              PicParentOnUp.GetComponent<ParticleSystem>().Play();
        }
    }



}

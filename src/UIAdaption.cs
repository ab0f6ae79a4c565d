/*
 * Scales its RectTransform once at Start to fit a reference-sized UI area by width, by height, or
 * by whichever of the two needs more scale, then multiplies by scaleWeight.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAdaption : MonoBehaviour
{
    public enum AdapteType
    {
        Width,
        Height,
        WidthOrHeight,
    }

    /// <summary>
    /// 制定自适应类型
    /// </summary>
    public AdapteType type;

    /// <summary>
    /// 缩放比例
    /// </summary>
    public float scaleWeight = 1.0f;
    
    // Use this for initialization
    void Start()
    {
        Adapte();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Adapte()
    {
        RectTransform rectPanel = GetComponent<RectTransform>();
        if (rectPanel)
        {
            //当前手机分辨率
            float phone_width = Screen.width;
            float phone_height = Screen.height;

            Canvas uiCanvas = UIManager.uiCanvas;
            //UI框架适配分辨率
            float ui_width = uiCanvas.gameObject.GetComponent<CanvasScaler>().referenceResolution.x;
            // Height of the UI area at the screen's aspect ratio. Example: a 1920 by 1080 screen
            // with reference width 1280 gives 720.
            float ui_height = phone_height * 1.0f / phone_width * ui_width;

            float image_width = rectPanel.rect.size.x;//背景图片宽度
            float image_height = rectPanel.rect.size.y;//背景图片的高度
            if (type == AdapteType.Width)
            {
                //根据宽度进行缩放
                float tScale = ui_width / image_width * scaleWeight;
                // Example: a 640-wide panel in a 1280-wide area with weight 1 gets scale 2.
                rectPanel.localScale = new Vector3(tScale, tScale, 1);
            }
            else if (type == AdapteType.Height)
            {
                //根据高度进行缩放
                float tScale = ui_height / image_height * scaleWeight;
                rectPanel.localScale = new Vector3(tScale, tScale, 1);
            }
            else if (type == AdapteType.WidthOrHeight)
            {
                //先根据宽进行适配
                float ratio_height_width = ui_width / image_width;
                //后根据高进行适配
                float ratio_width_height = ui_height / image_height;
                //以最大适配进行缩放
                float tScale = ratio_height_width > ratio_width_height ? ratio_height_width : ratio_width_height;
                // tScale is the larger of the two ratios, so both dimensions are covered. Example:
                // a 1000 by 500 panel in a 1280 by 720 area gives 1.28 and 1.44, and 1.44 is used.
                tScale *= scaleWeight;
                rectPanel.localScale = new Vector3(tScale, tScale, 1);
            }
        }
    }
}

/*
 * Hosts a native web view over a UI element. The first call to OpenURL adds one WebView component,
 * sizes its frame to this RectTransform's place on the UI canvas, subscribes to WebView's static
 * show, hide, message and error events, then loads and shows the page. Later calls only stop and
 * reload. A show event runs the Init callback, a received message passes its host to the message
 * callback, and a hide event tears the view down through CloseWeb, so the next OpenURL builds a
 * fresh one.
 */
using System;
using UnityEngine;
using VoxelBusters.NativePlugins;

public class WebControll : MonoBehaviour
{
    #region Fields or Properties

    /// <summary>
    /// The single web view. It stays null until OpenURL runs and is null again after CloseWeb.
    /// </summary>
    WebView uwv;
    #endregion

    Action func;
    Action<string> receivedMessageCallBack;
    #region Unity Behaviour Callbacks
    public void Init(Action func)
    {
        this.func = func;
    }


    public void SetReceiveddMessageCallBack(Action<string> func)
    {
        receivedMessageCallBack = func;
    }

    /// <summary>
    /// Converts this element's position on the canvas into a frame in screen pixels measured from
    /// the top-left corner. Example: with a reference width of 1080 on a 540x1170 screen, refHeight
    /// is 2340 and ratio is 0.5. A centred 1080x2340 element then gives screenX 0 and screenY 0,
    /// for a frame of (0, 0, 540, 1170).
    /// </summary>
    private void SetFrameSize()
    {
        var canvas = UIManager.uiCanvas;
        var camera = UIManager.uiCamera;
        Vector2 localPos;
        var trans = transform as RectTransform;
        var refSize = canvas.gameObject.GetComponent<UnityEngine.UI.CanvasScaler>().referenceResolution;
        var refWith = refSize.x;
        var refHeight = Screen.height * refWith / Screen.width;
        var ratio = Screen.width / refWith;
        float screenX = 0;
        float screenY = 0;

        if (camera && canvas)
        {
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, camera.WorldToScreenPoint(trans.position), camera, out localPos))
            {
                // Treats localPos as the element's centre measured from the canvas centre with y
                // pointing up. It shifts that into reference units from the top-left corner with y
                // pointing down. If the conversion fails, both values stay 0.
                screenX = refWith / 2 + localPos.x - trans.rect.width / 2;
                screenY = refHeight / 2 - localPos.y - trans.rect.height / 2;
            }
        }

        if (uwv)
            uwv.Frame = new Rect(screenX * ratio, screenY * ratio, trans.rect.width * ratio, trans.rect.height * ratio);
    }


    public void OpenURL(string url = "https://www.baidu.com")
    {
        if (!uwv)
        {
            uwv = gameObject.AddComponent<WebView>();
            SetFrameSize();
            WebView.DidShowEvent += DidShowEvent;
            WebView.DidHideEvent += DidHideEvent;
            WebView.DidReceiveMessageEvent += DidReceiveMessageEvent;
            WebView.DidFailLoadWithErrorEvent += DidFailLoadWithErrorEvent;
            uwv.ScalesPageToFit = true;// 展示比例
            uwv.AutoShowOnLoadFinish = false;// 加载完后显示
            uwv.LoadRequest(url);
            uwv.Show();
        }
        else
        {
            // The frame is not recomputed on reload, so an element that has moved keeps its old
            // frame.
            uwv.StopLoading();
            uwv.LoadRequest(url);
        }
    }

    private void DidReceiveMessageEvent(WebView _webview, WebViewMessage _message)
    {
        if (receivedMessageCallBack != null)
        {
            receivedMessageCallBack(_message.Host);
        }
    }
    private void DidFailLoadWithErrorEvent(WebView _webview, string _error)
    {
    }
    void DidHideEvent(WebView _webview)
    {
        CloseWeb();
    }

    void DidShowEvent(WebView _webview)
    {
        if (_webview)
        {
            if (func != null)
                func();
        }
    }

    public void AddUrlScheme(string scheme)
    {
        if (uwv)
        {
            uwv.AddNewURLSchemeName(scheme);
        }
    }

    /// <summary>
    /// Unsubscribes the static handlers so that a later OpenURL can add them again without
    /// duplicates, then destroys both the native view and the component.
    /// </summary>
    public void CloseWeb()
    {
        if (uwv)
        {
            uwv.Hide();
            WebView.DidShowEvent -= DidShowEvent;
            WebView.DidHideEvent -= DidHideEvent;
            WebView.DidFailLoadWithErrorEvent -= DidFailLoadWithErrorEvent;
            WebView.DidReceiveMessageEvent -= DidReceiveMessageEvent;
            uwv.StopLoading();
            uwv.ClearCache();
            uwv.Destroy();
            Destroy(uwv);
            uwv = null;
        }
    }


    /// <summary>
    /// Drops both callbacks before tearing down the view.
    /// </summary>
    void OnDestroy()
    {

        if (receivedMessageCallBack != null)
        {
            receivedMessageCallBack = null;
        }
        if (func != null)
        {
            func = null;
        }
        CloseWeb();
    }

    #endregion
}

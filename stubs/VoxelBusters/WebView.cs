// Stand-in for VoxelBusters Native Plugins' WebView (a native web view, i.e. a renderer): nothing is shown or
// fetched. It keeps what it was asked (Requests, Visible, Frame ...) and, as the native side does, reports
// Show and Hide through the static events on its next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
    public partial class WebView : MonoBehaviour
    {
        public static event Action<WebView> DidShowEvent;
        public static event Action<WebView> DidHideEvent;
        public static event Action<WebView, WebViewMessage> DidReceiveMessageEvent;
        public static event Action<WebView, string> DidFailLoadWithErrorEvent;

        public Rect Frame { get; set; }
        public bool ScalesPageToFit { get; set; }
        public bool AutoShowOnLoadFinish { get; set; }
        public bool Visible { get; private set; }
        public readonly List<string> Requests = new List<string>();
        readonly Queue<Action> pending = new Queue<Action>();

        public void LoadRequest(string url) { Requests.Add(url); }
        public void StopLoading() { }
        public void ClearCache() { }
        public void AddNewURLSchemeName(string scheme) { }
        public void Destroy() { Visible = false; }

        public void Show()
        {
            Visible = true;
            pending.Enqueue(() => DidShowEvent?.Invoke(this));
        }

        public void Hide()
        {
            Visible = false;
            pending.Enqueue(() => DidHideEvent?.Invoke(this));
        }

        void Update()
        {
            while (pending.Count > 0)
                pending.Dequeue()();
        }
    }
}

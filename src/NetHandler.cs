/*
 * Sits between a socket manager and game code. Outgoing protobuf messages become numbered
 * protocols in a locked queue, and a background thread drains that queue into NetworkMgr. Incoming
 * bytes are split into protocols as they arrive and dispatched later on the main thread.
 * OnConnect, OnDisconnect and OnRecv may run off the main thread, so they only set flags or fill a
 * locked queue; Update, called each frame, turns these into callbacks, reconnect steps and message
 * dispatch. Start must run before typed sends, because it builds the type-to-id table they use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Text;
using UnityEngine;
using LuaInterface;
using Debug = Debugger;

public class NetHandler : DragonObject, NetworkMgr.INetHandler
{
    /// <summary>
    /// A pending wait for a reply. CallbackType's registered id is matched against incoming
    /// protocols, and TimeLeft counts down in DecideLoading.
    /// </summary>
    public class ProtoCallback
    {
        public float TimeLeft;
        public Action<ProtoBuf.IExtensible> Callback;
        public Type CallbackType;
        public bool bNeedAction;

        public ProtoCallback(float timeLeft, Type callbackType, Action<ProtoBuf.IExtensible> callback)
        {
            TimeLeft = timeLeft;
            Callback = callback;
            CallbackType = callbackType;
        }
    }

    public class LuaProtoBack
    {
        public int protoId;
        public byte[] data;
    }

    public enum NetState
    {
        Connected,
        Connecting,
        ReConnecting,
        Disconnected
    }

    enum BoxState
    {
        NoShow,
        Show,
        Confirmed
    };

    /// <summary>
    /// The head of sendProtoQueue that the send thread is sending now. It is compared by reference
    /// before it is dequeued.
    /// </summary>
    private Protocol _sendingProtocol;

    private NetworkMgr _networkMgr;

    /// <summary>
    /// Set by OnDestroy to end the send thread's loop; Connect clears it again.
    /// </summary>
    private bool _bFinish;
    private Thread _sendTread;
    private string _ip;
    private int _port;
    private float _reconnectUIDelay = 0;

    private System.Action<bool> _connectAction;
    private System.Action _disConnectAction;

    /// <summary>
    /// Together with _connectSuccess, carries a connect result from OnConnect to the next Update,
    /// where _connectAction runs on the main thread.
    /// </summary>
    private bool _needOnConnect;
    private bool _connectSuccess;
    private bool _disConnect;

    /// <summary>
    /// Names of enum types that Start resolves with Type.GetType; each enum value gives a message
    /// type its numeric id.
    /// </summary>
    public string[] MsgEnum;
    public string HandlerName = null;

    /// <summary>
    /// Reconnect step: a disconnect moves NoShow to Show, and Confirmed starts a new Connect (see
    /// ReConnect).
    /// </summary>
    BoxState _boxState = BoxState.NoShow;
    /// <summary>
    /// Set by the send thread when a send fails. While it is true the send loop idles and Update
    /// calls ReConnect every frame.
    /// </summary>
    bool _waitForNextConnect = false;

    /// <summary>
    /// Reused each frame so received protocols are handled outside the recvProtoQueue lock.
    /// </summary>
    List<Protocol> tempRecvProtoList = new List<Protocol>();

    /// <summary>
    /// Both queues are shared with other threads; every Enqueue, Dequeue and Clear happens under a
    /// lock on the queue itself.
    /// </summary>
    Queue<Protocol> recvProtoQueue = new Queue<Protocol>();
    Queue<Protocol> sendProtoQueue = new Queue<Protocol>();
    /// <summary>
    /// Handlers from RegisterProc. A key with a null handler still counts as registered, so the
    /// message then reaches neither C# nor Lua.
    /// </summary>
    Dictionary<ushort, Action<Protocol>> procDic = new Dictionary<ushort, Action<Protocol>>();
    Dictionary<Type, ushort> procIdDic = new Dictionary<Type, ushort>();


    /// <summary>
    /// Marks a wait that never expires. DecideLoading only decrements positive values, so this
    /// value stays as it was set.
    /// </summary>
    static float NO_TIME_OUT = -1000f;
    /// <summary>
    /// Pending reply waits in the order they were queued; each received message serves at most the
    /// first match.
    /// </summary>
    List<ProtoCallback> protoCallbackList = new List<ProtoCallback>();

    public NetHandler(string name)
    {
        HandlerName = name;
        Debug.Log("Base Net Handler " + HandlerName);
    }

    public NetState Netstate
    {
        get;
        set;
    }

    bool _doReconnect = true;

    /// <summary>
    /// Actions are combined into one multicast delegate, so adding the same action twice makes it
    /// run twice.
    /// </summary>
    public void RegisterDisconnect(Action act)
    {
        _disConnectAction += act;
    }
    public void UnRegisterDisconnect(Action act)
    {
        if (_disConnectAction != null)
        {
            _disConnectAction -= act;
        }
    }
    public void OnConnect(bool bSuccess)
    {
        Netstate = bSuccess ? NetState.Connected : NetState.Disconnected;
        _needOnConnect = true;
        _connectSuccess = bSuccess;
    }

    public void OnDisconnect()
    {
        Netstate = NetState.Disconnected;
        _disConnect = true;
    }

    /// <summary>
    /// Only marks the handler disconnected. OnRecv also calls this when Parse returns -1.
    /// </summary>
    public void OnError(NetworkMgr.NetworkErrorCode errorCode, string msg)
    {
        Netstate = NetState.Disconnected;
    }

    public void OnClose()
    {
    }


    void RouteMsgProc(Protocol protocol)
    {
    }

    /// <summary>
    /// Runs in this order each frame: a pending connect result, a reconnect step if a send has
    /// failed, pending disconnect listeners, then received messages and reply timers.
    /// </summary>
    public void Update()
    {
        if (_needOnConnect)
        {
            _needOnConnect = false;
            if (_connectAction != null)
            {
                _connectAction(_connectSuccess);
            }
        }

        if (_waitForNextConnect)
        {
            ReConnect();
        }
        if (_disConnect)
        {
            if (_disConnectAction != null)
            {
                _disConnectAction();
            }
            _disConnect = false;
        }

        DealWithRecvProtocol();

        DecideLoading();

        DealWithConnect();
    }


    void DealWithConnect()
    {
        if (_networkMgr != null)
        {
            switch (Netstate)
            {
                case NetState.Disconnected:
                    break;
                case NetState.Connecting:
                    break;
                case NetState.Connected:
                    break;
            }
        }
    }

    /// <summary>
    /// Frames the protocol with ProtoUtil.Make and passes the bytes to NetworkMgr; before the first
    /// Connect it returns false. The send thread uses the result to choose between dequeuing and
    /// waiting for a reconnect.
    /// </summary>
    public bool Send(Protocol protocol)
    {
        var bytes = ProtoUtil.Make(protocol);
        if (_networkMgr != null)
        {
            return _networkMgr.Send(bytes);
        }
        return false;
    }

    /// <summary>
    /// Time 0 gives the wait no countdown, because DecideLoading only decrements positive TimeLeft.
    /// </summary>
    public void QueueSend<T> (ProtoBuf.IExtensible proto, Action<T> callback) where T: class
    {
        QueueSend<T> ( proto, 0, callback);
    }

    public void QueueSendBackground<T>(ProtoBuf.IExtensible proto, Action<T> callback) where T : class
    {
        QueueSend<T>(proto, NO_TIME_OUT , callback);
    }

    /// <summary>
    /// Serializes proto and, only if its runtime type has an id, records a wait for a reply of type
    /// T and enqueues the request. The reply is matched by the id of T, not by the request it
    /// answers.
    /// </summary>
    public void QueueSend<T>(ProtoBuf.IExtensible proto, float time, Action<T> callback) where T : class
    {
        Protocol protocol = GetProtocol(proto);
        if (protocol != null)
        {
            ushort protoId = GetProtoId(typeof(T));
            // Waits for the same T are served in the order they were added, since
            // DealWithRecvProtocol takes the first matching entry.
            protoCallbackList.Add(new ProtoCallback(time, typeof(T), (p) =>
            {
                callback(p as T);
            }));
            lock (sendProtoQueue)
            {
                sendProtoQueue.Enqueue(protocol);
            }
        }
    }

    /// <summary>
    /// Raw form: no serialization, no id check and no reply wait; the id and bytes are queued as
    /// given.
    /// </summary>
    public void QueueSend(ushort id, byte[] data)
    {
        var protocol = new Protocol(id, data);

        lock (sendProtoQueue)
        {
            sendProtoQueue.Enqueue(protocol);
        }
    }

    /// <summary>
    /// GetProtocol returns null for a type with no registered id, and then nothing is enqueued.
    /// </summary>
    public void QueueSend(ProtoBuf.IExtensible proto)
    {
        Protocol protocol = GetProtocol(proto);
        if (protocol == null)
        {
            return;
        }

        lock (sendProtoQueue)
        {
            sendProtoQueue.Enqueue(protocol);
        }
    }

    ushort GetProtoId(Type protoType)
    {
        ushort protoId;
        if (procIdDic.TryGetValue(protoType, out protoId))
        {
            return protoId;
        }

        // ushort.MaxValue is the "not registered" sentinel, so an enum value of 65535 can never be
        // used as an id.
        return ushort.MaxValue;
    }

    bool IsValidProtoId(ushort protoId)
    {
        return protoId != ushort.MaxValue;
    }

    /// <summary>
    /// Serializes with protobuf-net first, then looks up the id by the object's runtime type.
    /// Returns null when that type has no id.
    /// </summary>
    Protocol GetProtocol(ProtoBuf.IExtensible proto)
    {
        using (var stream = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(stream, proto);
            System.Type protoType = proto.GetType();
            ushort protoId = GetProtoId(protoType);

            if (IsValidProtoId(protoId))
            {
                return new Protocol(protoId, stream.ToArray());
            }
            return null;
        }
    }

    /// <summary>
    /// While _waitForNextConnect holds, Update calls this every frame. From NoShow, a disconnected
    /// handler moves to Show, and nothing more happens in Show. Once Confirmed, a new Connect to
    /// the stored address starts and the box returns to NoShow.
    /// </summary>
    public void ReConnect()
    {
        if (_boxState == BoxState.NoShow)
        {
            if (Netstate == NetState.Disconnected)
            {
                _boxState = BoxState.Show;
            }
        }
        else if (_boxState == BoxState.Confirmed)
        {
            if (Netstate == NetState.Disconnected)
            {
                // Leaving Disconnected keeps the next frame's call from moving the box state again
                // while this attempt is pending.
                Netstate = NetState.ReConnecting;
                _boxState = BoxState.NoShow;

                // On success the send thread may resume. On failure ReConnect runs again; with the
                // box at NoShow and the state Disconnected, it moves to Show.
                Connect(_ip, _port, (bool b) => {
                    if (b)
                    {
                        _waitForNextConnect = false;
                    }
                    else
                    {
                        ReConnect();
                    }
                });
            }
        }
    }

    /// <summary>
    /// Reuses one NetworkMgr, disconnecting it first, or creates one and points its NetHandler here
    /// so its callbacks reach this object. The address is kept for ReConnect, and a send thread is
    /// started only if none exists.
    /// </summary>
    public void Connect(string ip, int port, System.Action<bool> action)
    {
        if (_networkMgr != null)
        {
            _networkMgr.Disconnect();
        }
        else
        {
            _networkMgr = new NetworkMgr();
            _networkMgr.NetHandler = this;
        }

        _connectAction = action;

        _ip = ip;
        _port = port;

        // Set before connecting: the result may come from the network thread before Connect returns.
        Netstate = NetState.Connecting;
        _networkMgr.Connect(_ip, _port);

        _bFinish = false;

        if (_sendTread == null)
        {
            // Send loop: sleeps 100 ms while the queue is empty, otherwise sends the head item
            // outside the lock. The item is removed only after a successful send, so a failed item
            // stays first and is retried after reconnecting.
            _sendTread = new Thread(() =>
            {
                while (!_bFinish)
                {
                    if (sendProtoQueue.Count == 0)
                    {
                        Thread.Sleep(100);
                    }

                    while (!_bFinish && sendProtoQueue.Count > 0)
                    {
                        if (_waitForNextConnect)
                        {
                            Thread.Sleep(100);
                        }
                        else
                        {
                            lock (sendProtoQueue)
                            {
                                _sendingProtocol = sendProtoQueue.Count > 0 ? sendProtoQueue.Peek() : null;
                            }
                            if (_sendingProtocol == null)
                            {
                                continue;
                            }

                            if (Send(_sendingProtocol))
                            {
                                Debug.Log("Protocol Sent ID: " + _sendingProtocol.ProtocolId());

                                lock (sendProtoQueue)
                                {
                                    // Dequeue only if the head is still the item just sent,
                                    // because Reset may have cleared the queue during the send.
                                    if (sendProtoQueue.Count > 0 && ReferenceEquals(sendProtoQueue.Peek(), _sendingProtocol))
                                    {
                                        sendProtoQueue.Dequeue();
                                    }
                                }
                                _sendingProtocol = null;
                            }
                            else
                            {
                                // Pausing sends and marking the handler Disconnected hands control
                                // to Update's ReConnect path.
                                _waitForNextConnect = true;

                                Thread.Sleep(10);

                                Netstate = NetState.Disconnected;
                                Debug.Log("Send failed Msg id:{0}", _sendingProtocol.protocolId);
                            }
                        }
                    }
                }
                // Clearing the field lets the next Connect start a fresh thread.
                _sendTread = null;
            });
            _sendTread.Start();
        }
    }

    /// <summary>
    /// Drops queued sends and unhandled receives and clears the reconnect wait; reply waits in
    /// protoCallbackList are kept.
    /// </summary>
    public void Reset()
    {
        lock (sendProtoQueue)
        {
            sendProtoQueue.Clear();
            _waitForNextConnect = false;
            Netstate = NetState.Disconnected;
        }
        lock (recvProtoQueue)
        {
            recvProtoQueue.Clear();
        }
    }

    public void Disconnect()
    {
        if (_networkMgr != null)
        {
            _networkMgr.Disconnect();
        }
    }

    /// <summary>
    /// Builds procIdDic by naming rule: each enum value name, with "_id" removed and "SProtoSpace."
    /// put in front, is resolved as a type and mapped to the value. For example, Foo_id = 12 maps
    /// type SProtoSpace.Foo to id 12.
    /// </summary>
    public void Start()
    {
        if (MsgEnum == null || MsgEnum.Length == 0)
        {
            return;
        }

        StringBuilder sb = new StringBuilder(30);

        for (int i = 0; i < MsgEnum.Length; ++i)
        {
            System.Type type = Type.GetType(MsgEnum[i]);
            if (type == null)
            {
                continue;
            }

            Array enums = Enum.GetValues(type);
            foreach (object v in enums)
            {
                sb.Append("SProtoSpace.");
                string tyn = sb.Append(v.ToString().Replace("_id", string.Empty)).ToString();
                try
                {
                    Type tynpy = Type.GetType(tyn);
                    // An unresolved name gives a null key, which the dictionary rejects by
                    // throwing; the catch skips that value.
                    procIdDic[tynpy] = (ushort)(int)v;
                }
                catch (Exception)
                {
                }

                sb.Remove(0, sb.Length);
            }
        }
    }

    /// <summary>
    /// Setting _bFinish makes the send thread leave its loop at its next check.
    /// </summary>
    public void OnDestroy()
    {
        if (_networkMgr != null)
        {
            _networkMgr.Disconnect();
        }
        _bFinish = true;
        _sendTread = null;
        _ip = null;
        _port = 0;

        Reset();
    }

    /// <summary>
    /// Splits the buffer into as many whole protocols as ProtoUtil.Parse finds, stamps each with
    /// Environment.TickCount and queues it for Update. Returns the bytes consumed: if Parse returns
    /// 10, then 12, then 0, the result is 22.
    /// </summary>
    public int OnRecv(byte[] data, int length)
    {
        Protocol protocol;
        int offset = 0;
        int processed = 0;

        while (true)
        {
            processed = ProtoUtil.Parse(data, offset, length - offset, out protocol);
            if (processed > 0)
            {
                protocol.incomingTime = Environment.TickCount;

                lock (recvProtoQueue)
                {
                    recvProtoQueue.Enqueue(protocol);
                }

                offset += processed;
                continue;
            }
            else if (processed == -1)
            {
                OnError(NetworkMgr.NetworkErrorCode.NotValidDataException, string.Empty);
            }
            break;
        }
        return offset;
    }

    /// <summary>
    /// Moves everything received into tempRecvProtoList under one lock, then dispatches outside the
    /// lock.
    /// </summary>
    void DealWithRecvProtocol()
    {
        lock (recvProtoQueue)
        {
            while (recvProtoQueue.Count > 0)
            {
                tempRecvProtoList.Add(recvProtoQueue.Dequeue());
            }
        }

        for (int i = 0, cnt = tempRecvProtoList.Count; i < cnt; ++i)
        {
            Protocol protocol = tempRecvProtoList[i];
            RouteMsgProc(protocol);

            bool bRemoved = false;
            // Each protocol satisfies at most one reply wait: the first entry whose type id
            // matches and whose bytes parse as that type.
            for (int j = 0, jCount = protoCallbackList.Count; j < jCount; ++j)
            {
                ProtoCallback protoCallback = protoCallbackList[j];
                ushort protoId = GetProtoId(protoCallback.CallbackType);

                if (IsValidProtoId(protoId))
                {
                    if (protoId == protocol.ProtocolId())
                    {
                        ProtoBuf.IExtensible retIEx = ProtoUtil.ParseProto(protocol, protoCallback.CallbackType);
                        if (retIEx != null)
                        {
                            // The entry is removed before its callback runs, so it is gone even if
                            // the callback throws.
                            protoCallbackList.RemoveAt(j);
                            if (protoCallback.Callback != null)
                            {
                                protoCallback.Callback(retIEx);
                            }
                            bRemoved = true;
                            break;
                        }
                    }
                }
            }

            if (!bRemoved)
            {
                Action<Protocol> procFun;
                if (procDic.TryGetValue(protocol.protocolId, out procFun))
                {

                    if (procFun != null)
                    {
                        procFun(protocol);
                    }
                }
                else
                {
                    // With no C# handler the message goes to Lua: ddd1, ddd2 and ddd3 get this
                    // handler, the id and the payload, and ProtoHandle is called with the same
                    // three values.
                    LuaState luaState = LuaMgr.Instance.lua;
                    luaState["ddd1"] = this;
                    luaState["ddd2"] = protocol.ProtocolId();
                    luaState["ddd3"] = new LuaByteBuffer(protocol.Bytes());

                    LuaFunction protocolHandle = luaState.GetCSharpLuaFunction(this, "ProtoHandle");
                    protocolHandle.Call(this, protocol.ProtocolId(), new LuaByteBuffer(protocol.Bytes()));
                }
            }
        }

        tempRecvProtoList.Clear();
    }


    /// <summary>
    /// Counts reply waits down by unscaled frame time, so a zero time scale does not pause them.
    /// </summary>
    void DecideLoading()
    {
        for (int i = 0, cnt = protoCallbackList.Count; i < cnt; ++i)
        {
            ProtoCallback pcb = protoCallbackList[i];
            if (pcb.TimeLeft > 0)
            {
                pcb.TimeLeft -= Time.unscaledDeltaTime;
            }

            if (pcb.TimeLeft <= 0 && pcb.TimeLeft != NO_TIME_OUT)
            {
            }
        }
    }


    public void RegisterProc(ushort protoId, Action<Protocol> msgProc = null)
    {
        procDic[protoId] = msgProc;
    }
    /// <summary>
    /// Removes the id's entry whatever msgProc is passed.
    /// </summary>
    public void UnRegisterProc(ushort protoId, Action<Protocol> msgProc = null)
    {
        procDic.Remove(protoId);
    }

}

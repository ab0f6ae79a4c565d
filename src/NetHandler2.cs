/*
 * A session-tagged form of the same pipeline. Raw payloads with uint ids are queued with a session
 * number and sent by a background thread through NetworkMgr2. Received protocols are dispatched on
 * the main thread to RegisterProc handlers, or to the Lua function ProtoHandle along with their
 * session id. Network-side callbacks only record the connect result, error code or disconnect
 * code. Update then handles these in order: the connect callback and Lua handle lookup, errors,
 * received messages, and the disconnect last.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using UnityEngine;
using LuaInterface;

public class NetHandler2 : DragonObject, NetworkMgr2.INetHandler2
{

    public class LuaProtoBack2
    {
        public int protoId;
        public byte[] data;
    }

    public enum NetState2
    {
        Connected,
        Connecting,
        ReConnecting,
        Disconnected
    }

    enum BoxState2
    {
        NoShow,
        Show,
        Confirmed
    };

    private Protocol2 _sendingProtocol;

    private NetworkMgr2 _networkMgr;

    private bool _bFinish;
    private Thread _sendTread;
    private string _ip;
    private int _port;
    private float _reconnectUIDelay = 0;

    private System.Action<bool> _connectAction;
    private System.Action _disConnectAction;

    private bool _needOnConnect;
    private bool _connectSuccess;
    /// <summary>
    /// Session id found with a -1 parse result; Update passes it to ErrorHandle and treats 0 as
    /// none.
    /// </summary>
    private uint _tempSession;
    private bool _disConnect;
    /// <summary>
    /// Reason recorded by OnDisconnect and passed to DisconnectHandle; reset to NetDisconnect
    /// afterwards.
    /// </summary>
    private NetworkMgr2.NetworkDisconnnectCode _disConnectCode;
    /// <summary>
    /// Last error from OnError, handled and cleared in Update. A second error before the next frame
    /// replaces the first.
    /// </summary>
    private NetworkMgr2.NetworkErrorCode2 _currError;

    public string[] MsgEnum;
    public string HandlerName = null;

    /// <summary>
    /// Static, so session numbers are shared by every NetHandler2 instance; QueueSend
    /// pre-increments, so the first number is 1.
    /// </summary>
    static uint sessionID;
    /// <summary>
    /// These Lua functions are looked up again in Update each time a connect result arrives.
    /// </summary>
    private LuaFunction luaProtoHandle;
    private LuaFunction disconnectHandle;
    private LuaFunction errorHandle;


    BoxState2 _boxState = BoxState2.NoShow;
    bool _waitForNextConnect = false;

    List<Protocol2> tempRecvProtoList = new List<Protocol2>();

    Queue<Protocol2> recvProtoQueue = new Queue<Protocol2>();
    Queue<Protocol2> sendProtoQueue = new Queue<Protocol2>();
    Dictionary<uint, Action<Protocol2>> procDic = new Dictionary<uint, Action<Protocol2>>();
    Dictionary<Type, uint> procIdDic = new Dictionary<Type, uint>();


    static float NO_TIME_OUT = -1000f;

    public NetHandler2(string name)
    {
        HandlerName = name;
        Debugger.Log("Base Net Handler " + HandlerName);
    }

    public NetState2 Netstate
    {
        get;
        set;
    }

    bool _doReconnect = true;

    /// <summary>
    /// Drops the pending connect callback, so a later connect result runs no C# callback; the Lua
    /// handles are still fetched.
    /// </summary>
    public void clear()
    {
        _connectAction = null;
    }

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
        Netstate = bSuccess ? NetState2.Connected : NetState2.Disconnected;
        _needOnConnect = true;
        _connectSuccess = bSuccess;
    }

    /// <summary>
    /// Stops the send loop and flags the disconnect with its code; the listeners run later in
    /// Update.
    /// </summary>
    public void OnDisconnect(NetworkMgr2.NetworkDisconnnectCode code = NetworkMgr2.NetworkDisconnnectCode.NetDisconnect)
    {
        Netstate = NetState2.Disconnected;
        _bFinish = true;
        _disConnect = true;
        _disConnectCode = code;
    }
    /// <summary>
    /// Ends the manager's side and clears both queues, then tells the C# listeners and Lua's
    /// DisconnectHandle the recorded code. Finally resets the flag and code for the next
    /// disconnect.
    /// </summary>
    protected void DoDisconnect()
    {
        if (_networkMgr != null)
        {
            _networkMgr.DisconnectEnd();
        }
        Reset();
        if (_disConnectAction != null)
        {
            _disConnectAction();
        }
        if (this.disconnectHandle != null)
        {
            this.disconnectHandle.Call(this, _disConnectCode);
        }
        _disConnect = false;
        _disConnectCode = NetworkMgr2.NetworkDisconnnectCode.NetDisconnect;
    }
    /// <summary>
    /// Only records the code; Update decides whether to disconnect and what to report to Lua.
    /// </summary>
    public void OnError(NetworkMgr2.NetworkErrorCode2 errorCode, string msg)
    {
        _currError = errorCode;
    }

    public void OnClose()
    {
    }

    /// <summary>
    /// Result of the last OnRecv: 0 if parsing stopped only for lack of data, otherwise the
    /// negative code Parse returned.
    /// </summary>
    public int LastError { get; private set; }

    void RouteMsgProc(Protocol2 protocol)
    {
    }

    public void Update()
    {
        if (_needOnConnect)
        {
            _needOnConnect = false;
            if (_connectAction != null)
            {
                // The callback is cleared before it is called, so it runs once per result, and a
                // Connect made inside it keeps its own new callback.
                Action<bool> tempAction = _connectAction;
                _connectAction = null;
                tempAction(_connectSuccess);
            }

            LuaState luaState = LuaMgr.Instance.lua;
            this.luaProtoHandle = luaState.GetCSharpLuaFunction(this, "ProtoHandle");
            this.disconnectHandle = luaState.GetCSharpLuaFunction(this, "DisconnectHandle");
            this.errorHandle = luaState.GetCSharpLuaFunction(this, "ErrorHandle");
        }
        if (_currError != NetworkMgr2.NetworkErrorCode2.None)
        {
            // Server-reported and malformed-data errors leave the connection open. Other errors
            // disconnect it, and a refused connection is reported as ServerDisconnect.
            if (_currError != NetworkMgr2.NetworkErrorCode2.ServerException && _currError != NetworkMgr2.NetworkErrorCode2.NotValidDataException)
            {
                _networkMgr.Disconnect(_currError == NetworkMgr2.NetworkErrorCode2.NetRefuseException ? NetworkMgr2.NetworkDisconnnectCode.ServerDisconnect : NetworkMgr2.NetworkDisconnnectCode.NetDisconnect);
            }
            if (this.errorHandle != null)
            {
                // A session is passed only when OnRecv found one with a -1 result.
                if (_tempSession != 0)
                {
                    this.errorHandle.Call(this, _currError, _tempSession);
                }
                else
                {
                    this.errorHandle.Call(this, _currError);
                }
            }
            _tempSession = 0;
            _currError = NetworkMgr2.NetworkErrorCode2.None;
        }
        DealWithRecvProtocol();

        DecideLoading();

        DealWithConnect();

        // Handled last, so messages drained this frame are dispatched before Reset clears the
        // queues.
        if (_disConnect)
        {
            DoDisconnect();
        }
    }


    void DealWithConnect()
    {
        if (_networkMgr != null)
        {
            switch (Netstate)
            {
                case NetState2.Disconnected:
                    break;
                case NetState2.Connecting:
                    break;
                case NetState2.Connected:
                    break;
            }
        }
    }

    /// <summary>
    /// Returns false when there is no manager yet or Make returns no bytes; the send thread then
    /// pauses for a reconnect.
    /// </summary>
    public bool Send(Protocol2 protocol)
    {
        var bytes = ProtoUtil2.Make(protocol);
        if (_networkMgr != null && bytes != null)
        {
            var netBytes = bytes;
            return _networkMgr.Send(netBytes);
        }
        return false;
    }
    public void QueueSendWithSession(uint id, byte[] data, uint sessionId)
    {
        var protocol = new Protocol2(id, data, sessionId);
        lock (sendProtoQueue)
        {
            sendProtoQueue.Enqueue(protocol);
        }
    }
    /// <summary>
    /// Takes the next shared session number, queues the payload with it and returns it to the
    /// caller.
    /// </summary>
    public uint QueueSend(uint id, byte[] data)
    {
        uint sID = ++sessionID;
        QueueSendWithSession(id, data, sID);
        return sID;
    }

    uint GetProtoId(Type protoType)
    {
        uint protoId;
        if (procIdDic.TryGetValue(protoType, out protoId))
        {
            return protoId;
        }

        // uint.MaxValue is the "not registered" sentinel.
        return uint.MaxValue;
    }

    bool IsValidProtoId(uint protoId)
    {
        return protoId != uint.MaxValue;
    }

    /// <summary>
    /// Only clears the wait flag, so the send thread resumes and retries the protocol still at the
    /// head of the queue.
    /// </summary>
    public void ReConnect()
    {
        _waitForNextConnect = false;
    }

    /// <summary>
    /// A reused manager is disconnected with ClientDisconnect and the queues are reset, so anything
    /// queued before this call is dropped.
    /// </summary>
    public void Connect(string ip, int port, System.Action<bool> action)
    {
        if (_networkMgr != null)
        {
            _networkMgr.Disconnect(NetworkMgr2.NetworkDisconnnectCode.ClientDisconnect);
            Reset();
        }
        else
        {
            _networkMgr = new NetworkMgr2();
            _networkMgr.NetHandler = this;
        }

        _connectAction = action;

        _ip = ip;
        _port = port;
        // Set before connecting: the result may come from the network thread before Connect returns.
        Netstate = NetState2.Connecting;
        _networkMgr.Connect(_ip, _port);

        _bFinish = false;

        if (_sendTread == null)
        {
            // The head item is removed only after a successful send. A failure sets
            // _waitForNextConnect, and the loop idles until ReConnect or Reset clears it.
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
                                lock (sendProtoQueue)
                                {
                                    // Dequeue only if the head is still the sent item, since Reset
                                    // may clear the queue meanwhile.
                                    if (sendProtoQueue.Count > 0 && object.ReferenceEquals(sendProtoQueue.Peek(), _sendingProtocol))
                                    {
                                        sendProtoQueue.Dequeue();
                                    }
                                }
                                _sendingProtocol = null;
                            }
                            else
                            {
                                _waitForNextConnect = true;

                                Thread.Sleep(10);

                                Netstate = NetState2.Disconnected;
                                Debugger.Log("Send failed Msg id:{0}", _sendingProtocol.protocolId);
                            }
                        }
                    }
                }
                // The thread also ends after OnDisconnect sets _bFinish; clearing this lets the
                // next Connect start a new one.
                _sendTread = null;
            });
            _sendTread.Start();
        }
    }

    public void Reset()
    {
        lock (sendProtoQueue)
        {
            sendProtoQueue.Clear();
            _waitForNextConnect = false;
            Netstate = NetState2.Disconnected;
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
            _networkMgr.Disconnect(NetworkMgr2.NetworkDisconnnectCode.ClientDisconnect);
        }
    }


    /// <summary>
    /// Maps the type SProtoSpace.X to the value of enum member X_id for each enum named in MsgEnum.
    /// Names that do not resolve end in the empty catch and are skipped.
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
                    procIdDic[tynpy] = (uint)(int)v;
                }
                catch (Exception)
                {
                }

                sb.Remove(0, sb.Length);
            }
        }
    }

    public void OnDestroy()
    {
        if (_networkMgr != null)
        {
            _networkMgr.Disconnect(NetworkMgr2.NetworkDisconnnectCode.ClientDisconnect);
        }
        // Delivers a disconnect that Update has not handled yet, so listeners and Lua hear of it
        // before teardown.
        if (_disConnect)
        {
            DoDisconnect();
        }
        _bFinish = true;
        _sendTread = null;
        _ip = null;
        _port = 0;

        Reset();
    }

    /// <summary>
    /// Parses whole protocols from the buffer into recvProtoQueue and returns the bytes consumed.
    /// The first Parse result that is not positive stops the loop and is kept in LastError.
    /// </summary>
    public int OnRecv(byte[] data, int length)
    {
        LastError = 0;

        Protocol2 protocol;
        int offset = 0;
        int processed = 0;

        while (true)
        {
            processed = ProtoUtil2.Parse(data, offset, length - offset, out protocol);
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
            else
            {
                LastError = processed;
                // -1 is reported as a server exception and -2 as a length error. A result of 0
                // only means no whole protocol is left and raises no error.
                if (processed == -1)
                {
                    // Parse leaves protocol null on -1 (header length too short), so no session
                    // id is reported then.
                    _tempSession = protocol != null ? protocol.sessionId : 0;
                    OnError(NetworkMgr2.NetworkErrorCode2.ServerException, "Maybe an error occured in server.");
                }
                else if (processed == -2)
                {
                    OnError(NetworkMgr2.NetworkErrorCode2.NotValidDataException, "Server data len error");
                }
                else if (processed != 0)
                {
                    OnError(NetworkMgr2.NetworkErrorCode2.NotValidDataException, string.Format("ErrorCode {0} from server.", processed));
                }
            }
            break;
        }
        return offset;
    }

    /// <summary>
    /// Drains under the lock, then dispatches outside it: to a RegisterProc handler if the id has
    /// one, otherwise to Lua ProtoHandle with the session id, protocol id and payload.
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
            Protocol2 protocol = tempRecvProtoList[i];
            RouteMsgProc(protocol);

            bool bRemoved = false;
            if (!bRemoved)
            {
                Action<Protocol2> procFun;
                if (procDic.TryGetValue(protocol.protocolId, out procFun))
                {
                    if (procFun != null)
                    {

                        procFun(protocol);
                    }
                }
                else
                {
                    this.luaProtoHandle.Call(this, protocol.SessionId(), protocol.ProtocolId(), new LuaByteBuffer(protocol.Bytes()));
                }
            }
        }

        tempRecvProtoList.Clear();
    }


    void DecideLoading()
    {
    }


    public void RegisterProc(uint protoId, Action<Protocol2> msgProc = null)
    {
        // Replaces any earlier handler for the id; UnRegisterProc removes the entry whatever
        // msgProc is passed.
        procDic[protoId] = msgProc;
    }
    public void UnRegisterProc(uint protoId, Action<Protocol2> msgProc = null)
    {
        procDic.Remove(protoId);
    }

    public bool isConnected()
    {

        // Netstate becomes Connected only in OnConnect after a successful connect.
        return Netstate == NetState2.Connected;
    }
}

using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using LuaInterface;
using ProtoBuf;
using Servers;
using UnityEngine;
using Xunit;

namespace SProtoSpace
{
    // A message as the game's generated protocol classes are: found by name in SProtoSpace.
    [ProtoContract]
    public class Add : IExtensible
    {
        IExtension extensionObject;
        public IExtension GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoMember(1)] public int a { get; set; }
        [ProtoMember(2)] public int b { get; set; }
        [ProtoMember(3)] public int sum { get; set; }
    }

    // A message the handler has no id for.
    [ProtoContract]
    public class Ping : IExtensible
    {
        IExtension extensionObject;
        public IExtension GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

public enum NetTestMsg { Add_id = 7 }

// Sockets: NetHandler2 driven from Lua, NetHandler with protobuf messages, against the stand-in server.
public class NetTests
{
    static NetTests()
    {
        // The game compiles its SProtoSpace messages into its own assembly; the test ones live here.
        AppDomain.CurrentDomain.TypeResolve += (s, e) => e.Name.StartsWith("SProtoSpace.") ? typeof(NetTests).Assembly : null;
    }

    // The Lua side of a connection: replies go to the callback kept for their session, the rest to
    // pushed; errors and disconnects are recorded.
    const string LuaSide = @"
        got, callbacks = {}, {}
        handlers = {
            ProtoHandle = function(h, session, id, buf)
                local cb = callbacks[session]
                callbacks[session] = nil
                if cb then cb(id, buf) else got.pushed = id .. ':' .. buf end
            end,
            ErrorHandle = function(h, code, session) got.err, got.errSession = code, session end,
            DisconnectHandle = function(h, code) got.disc = code end,
        }
        DLuaUtil = { GetMetatableLua = function(o) return { __index = function(_, name) return handlers[name] end } end }
        h = NetHandler2.New('world')
        function Connect(port) h:Connect('127.0.0.1', port, function(ok) got.connected = ok end) end";

    static LuaState NewLua()
    {
        EngineHost.Reset();
        LuaMgr.Instance.Restart();
        LuaMgr.Instance.LaterStart(new GameObject("Lua"));
        LuaMgr.Instance.lua.DoString(LuaSide);
        return LuaMgr.Instance.lua;
    }

    // Frames in which Lua updates its handler, until cond (a Lua expression) holds.
    static void Run(LuaState lua, string cond)
    {
        Assert.True(EngineHost.RunUntil(() => (bool)lua.DoString("h:Update() return not not (" + cond + ")")[0], 3000), cond);
    }

    // Until Lua has the connection and the server has taken it.
    static void Connect(LuaState lua, GameServer server)
    {
        lua.DoString("got = {} Connect(" + server.Start() + ")");
        Run(lua, "got.connected");
        Assert.True(EngineHost.RunUntil(() => server.Clients == 1, 3000));
    }

    // A port bound but not listening: connects to it are refused, and nothing else can take it.
    static Socket RefusingPort()
    {
        var s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        s.Bind(new IPEndPoint(IPAddress.Loopback, 0));
        return s;
    }

    [Fact]
    public void LuaGetsTheReplyOnItsCallbackAndAPushOnItsHandler()
    {
        var server = new GameServer();
        server.Answer = (id, body) => Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(body).ToUpperInvariant());
        LuaState lua = NewLua();
        try
        {
            Connect(lua, server);
            lua.DoString("callbacks[h:QueueSend(5, 'hello')] = function(id, buf) got.reply = id .. ':' .. buf end");
            Run(lua, "got.reply");
            Assert.Equal("5:HELLO", lua.DoString("return got.reply")[0]);

            server.Push(server.Frame(9, Encoding.UTF8.GetBytes("news")));
            Run(lua, "got.pushed");
            Assert.Equal("9:news", lua.DoString("return got.pushed")[0]);
        }
        finally
        {
            lua.DoString("h:OnDestroy()");
            server.Stop();
        }
    }

    [Fact]
    public void RefusedConnectAndServerCloseReachLuaAsCodes()
    {
        var server = new GameServer();
        var refusing = RefusingPort();
        LuaState lua = NewLua();
        try
        {
            lua.DoString("Connect(" + ((IPEndPoint)refusing.LocalEndPoint).Port + ")");
            Run(lua, "got.disc");
            object[] r = lua.DoString("return got.connected, got.err, got.disc");
            Assert.Equal(false, r[0]);
            Assert.Equal(NetworkMgr2.NetworkErrorCode2.NetRefuseException, r[1]);
            Assert.Equal(NetworkMgr2.NetworkDisconnnectCode.ServerDisconnect, r[2]);

            Connect(lua, server);
            server.CloseClients();
            Run(lua, "got.disc");
            r = lua.DoString("return got.err, got.disc == NetworkMgr2.NetworkDisconnnectCode.ServerDisconnect");
            Assert.Equal(new object[] { null, true }, r);
        }
        finally
        {
            lua.DoString("h:OnDestroy()");
            server.Stop();
            refusing.Close();
        }
    }

    static NetHandler NewNetHandler(GameServer server)
    {
        var handler = new NetHandler("login");
        handler.MsgEnum = new[] { typeof(NetTestMsg).AssemblyQualifiedName };
        handler.Start();
        bool connected = false;
        handler.Connect("127.0.0.1", server.Start(), ok => connected = ok);
        Assert.True(EngineHost.RunUntil(() => { handler.Update(); return connected && server.Clients == 1; }, 3000));
        return handler;
    }

    [Fact]
    public void NetHandlerRoundTripsAProtobufMessageInV1FramesAndHearsTheServerDrop()
    {
        var server = new GameServer(true);
        server.Answer = (id, body) =>
        {
            var add = Serializer.Deserialize<SProtoSpace.Add>(new MemoryStream(body));
            add.sum = add.a + add.b;
            var reply = new MemoryStream();
            Serializer.Serialize(reply, add);
            return reply.ToArray();
        };
        EngineHost.Reset();
        NetHandler handler = NewNetHandler(server);
        try
        {
            SProtoSpace.Add got = null;
            // A message with no id is not sent and does not hold up the ones after it.
            handler.QueueSend(new SProtoSpace.Ping());
            handler.QueueSend<SProtoSpace.Add>(new SProtoSpace.Add { a = 2, b = 40 }, r => got = r);
            Assert.True(EngineHost.RunUntil(() => { handler.Update(); return got != null; }, 3000));
            Assert.Equal(42, got.sum);

            bool dropped = false;
            handler.RegisterDisconnect(() => dropped = true);
            server.CloseClients();
            Assert.True(EngineHost.RunUntil(() => { handler.Update(); return dropped; }, 3000));
        }
        finally
        {
            handler.OnDestroy();
            server.Stop();
        }
    }

    [Fact]
    public void ShortOrCorruptFramesTakeTheErrorPath()
    {
        // v2: a header length under 10 is a server error, reported to Lua with no session; the
        // connection stays.
        var server = new GameServer();
        LuaState lua = NewLua();
        try
        {
            Connect(lua, server);
            server.Push(new byte[] { 6, 0, 0, 0, 5, 0 });
            Run(lua, "got.err");
            object[] r = lua.DoString("return got.err, got.errSession, h.LastError, h:isConnected()");
            Assert.Equal(new object[] { NetworkMgr2.NetworkErrorCode2.ServerException, null, -1.0, true }, r);
        }
        finally
        {
            lua.DoString("h:OnDestroy()");
            server.Stop();
        }

        // v1: a frame whose checksum does not match its length is invalid data and drops the state.
        var v1 = new GameServer(true);
        NetHandler handler = NewNetHandler(v1);
        try
        {
            byte[] frame = v1.Frame(7, new byte[3]);
            frame[3] ^= 1;
            v1.Push(frame);
            Assert.True(EngineHost.RunUntil(() => { handler.Update(); return handler.Netstate == NetHandler.NetState.Disconnected; }, 3000));
        }
        finally
        {
            handler.OnDestroy();
            v1.Stop();
        }
    }
}

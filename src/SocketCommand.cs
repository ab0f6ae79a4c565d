/*
 * Forwards each socket message to the Lua function Network.OnSocket, passing along its int key and
 * its ByteBuffer.
 */
using System.Collections.Generic;
using LuaFramework;

public class SocketCommand : ControllerCommand   {
	public SocketCommand() {
	}

	public override void Execute(IMessage message) {
		object body = message.Body;
		// A message without a body is ignored.
		if (body == null) return;
		KeyValuePair<int, ByteBuffer> buffer = (KeyValuePair<int, ByteBuffer>)body;
		int key = buffer.Key;
		Util.CallMethod("Network", "OnSocket", key, buffer.Value); 
	}
}

using System;

using BestHTTP.SignalR.Messages;

namespace BestHTTP.SignalR.Hubs
{
    /// <summary>
    /// Hubs are the classes in the SignalR API that sits on top of the PersistentConnection class.
    /// </summary>
    public interface IHub
    {
        /// <summary>
        /// Settable, so the hub's connection can be assigned after construction.
        /// </summary>
        Connection Connection { get; set; }

        /// <summary>
        /// Called when a message arrives from the server.
        /// </summary>
        /// <param name="msg">The message object sent from the server.</param>
        void OnMessage(IServerMessage msg);

        /// <summary>
        /// Called when the Hub receives a MethodCallMessage.
        /// </summary>
        /// <param name="msg">The MethodCallMessage object sent from the server.</param>
        void OnMethod(MethodCallMessage msg);

        /// <summary>
        /// Sends a method call request to the server. It will be send on shortly.
        /// </summary>
        /// <param name="msg">The ClientMessage message that will be send to the server</param>
        bool Call(ClientMessage msg);

        /// <summary>
        /// Takes a 64-bit id, the same type as IHubMessage.InvocationId (ulong), so a reply's id
        /// can be checked against the ids this hub sent.
        /// </summary>
        bool HasSentMessageId(UInt64 id);

        /// <summary>
        /// If the Connection is negotiated to use persistent connection then aborts the connection with the server.
        /// </summary>
        void Close();
    }
}

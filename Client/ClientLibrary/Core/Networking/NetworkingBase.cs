using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.DebugTools;
using Dalnolio.Daldedor.ClientLibrary.Core.Events;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Networking
{
    /// <summary>
    /// Sends one command and hands its reply to a callback. The derived classes hold one
    /// coroutine per command; the coroutines run on NetworkManager.
    /// </summary>
    public abstract class NetworkingBase
    {
        private readonly Dictionary<CommandCodes, GameErrorCode> _lastGameErrorCodeByCommand = new Dictionary<CommandCodes, GameErrorCode>();

        protected NetworkingBase()
        {
        }

        /// <summary>
        /// The result of the latest request of each command: the reply's Result, or the network
        /// error code when no usable reply came.
        /// </summary>
        public IDictionary<CommandCodes, GameErrorCode> LastGameErrorCodeByCommand
        {
            get { return _lastGameErrorCodeByCommand; }
        }

        protected ClientApplication Client
        {
            get { return ClientApplication.Instance; }
        }

        protected Coroutine StartCoroutine(IEnumerator routine)
        {
            return NetworkManager.Instance.StartCoroutine(routine);
        }

        /// <summary>
        /// The reply used instead of the server's while NetworkManager.IsTestMode is set; null
        /// counts as no reply.
        /// </summary>
        protected abstract TResponseBody GetFakeResponseBodyForTest<TResponseBody>(CommandCodes command, PacketBodyBase requestPacketBody);

        /// <summary>
        /// Sends the request and waits for the reply without holding up the frame. On every path
        /// it records the command's error code, raises the network events and calls callback once
        /// before it ends; on failure the header is one made here and the body is default.
        /// </summary>
        protected IEnumerator CoSendRequest<TResponseBody>(CommandCodes command, PacketBodyBase requestBody,
            Action<NetworkRequestStatus, IPacketHeader, TResponseBody> callback)
        {
            var network = NetworkManager.Instance;
            var holder = EventSenders.NetworkEventHolder;
            if (holder != null) holder.OnNetworkRequest();

            var response = default(TResponseBody);
            IPacketHeader header;
            NetworkRequestStatus status;
            var errorCode = GameErrorCode.UnspecifiedError;
            if (network.IsTestMode)
            {
                response = GetFakeResponseBodyForTest<TResponseBody>(command, requestBody);
                status = response == null ? NetworkRequestStatus.InvalidResponse : NetworkRequestStatus.Ok;
                header = new PacketHeader
                {
                    Command = command,
                    StatusCode = response == null ? ProtocolStatusCodes.NoContent : ProtocolStatusCodes.Ok
                };
            }
            else
            {
                var request = new Packet(command);
                request.SetBody(requestBody);
                var task = network.SendAsync(request);
                var watch = Stopwatch.StartNew();
                while (!task.IsCompleted && watch.Elapsed < network.RequestTimeout)
                    yield return null;

                if (!task.IsCompleted)
                {
                    // A reply that comes later would be read as the next request's, so the
                    // connection is dropped.
                    network.ClearSession();
                    status = NetworkRequestStatus.Timeout;
                    errorCode = GameErrorCode.RequestTimedOut;
                    header = new PacketHeader { Command = command, StatusCode = ProtocolStatusCodes.RequestTimemout };
                }
                else if (task.IsFaulted)
                {
                    DebugLog.LogError("[ERROR] {0} failed: {1}", command, task.Exception.GetBaseException().Message);
                    status = NetworkRequestStatus.NetworkError;
                    errorCode = GameErrorCode.NetworkError;
                    header = new PacketHeader { Command = command, StatusCode = ProtocolStatusCodes.ServiceDown };
                }
                else
                {
                    var reply = task.Result;
                    var withResult = reply.Body as ResponseBodyBase;
                    if (withResult != null) errorCode = withResult.Result;
                    header = reply.Header;
                    if (reply.Header.StatusCode != ProtocolStatusCodes.Ok)
                    {
                        status = NetworkRequestStatus.ServerError;
                    }
                    else if (reply.Body is TResponseBody)
                    {
                        status = NetworkRequestStatus.Ok;
                        response = (TResponseBody)(object)reply.Body;
                    }
                    else
                    {
                        status = NetworkRequestStatus.InvalidResponse;
                        header = new PacketHeader { Identifier = reply.Header.Identifier, Command = command, StatusCode = ProtocolStatusCodes.NoContent };
                    }
                }
            }

            if (status == NetworkRequestStatus.Ok)
            {
                var withResult = response as ResponseBodyBase;
                errorCode = withResult != null ? withResult.Result : GameErrorCode.Ok;
            }
            LastGameErrorCodeByCommand[command] = errorCode;

            if (holder != null)
            {
                if (status == NetworkRequestStatus.Ok)
                    holder.OnNetworkRequestCompleted();
                else
                    holder.OnNetworkRequestFailed();
            }

            callback(status, header, response);
        }
    }
}

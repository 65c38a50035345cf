/*
 * Checks that a request sent through NetworkingBase to a loopback port with no listener fails as a
 * transport error. The callback must run exactly once, with NetworkError status and a header whose
 * status is not Ok, and the failure must be stored against the command. ProbeNetworking is a
 * minimal subclass that exposes the protected CoSendRequest as a coroutine. The test points the
 * NetworkManager at the unused port, starts the coroutine, then pumps engine frames until the
 * callback fires or ten seconds pass.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Networking;
using Dalnolio.Daldedor.ClientLibrary.Templates;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using UnityEngine;
using Xunit;

namespace Dalnolio.Daldedor.Tests.Client
{
    [Collection("OperatorBase")]
    public class NetworkingBaseTests
    {
        /// <summary>
        /// Minimal concrete NetworkingBase: the fake-response hook returns default, and CoBind
        /// sends an empty BindUserNameRequest under CBindUserName.
        /// </summary>
        private class ProbeNetworking : NetworkingBase
        {
            protected override TResponseBody GetFakeResponseBodyForTest<TResponseBody>(CommandCodes command, PacketBodyBase requestPacketBody)
            {
                return default(TResponseBody);
            }

            public IEnumerator CoBind(Action<NetworkRequestStatus, IPacketHeader, ErrorCodeResponse> callback)
            {
                return CoSendRequest(CommandCodes.CBindUserName, new BindUserNameRequest(), callback);
            }
        }

        [Fact]
        public void TransportFailureIsRecordedAndCallbackGetsAHeader()
        {
            GameDriver.Start();
            NetworkManager.Instance.ChangeServer(new ServerListTemplate { ServerUri = "tcp://127.0.0.1:" + FreePort() });
            var probe = new ProbeNetworking();
            var called = 0;
            var status = NetworkRequestStatus.Ok;
            IPacketHeader header = null;
            // The callback only records its arguments; called counts invocations, so a second call
            // would fail the Equal(1) check.
            NetworkManager.Instance.StartCoroutine(probe.CoBind((s, h, r) =>
            {
                called++;
                status = s;
                header = h;
            }));

            var watch = Stopwatch.StartNew();
            // Coroutines advance only when frames run, so the loop drives 0.02-second frames; the
            // ten-second wall-clock cap stops a hung connect from blocking the test, and the
            // asserts then fail.
            while (called == 0 && watch.Elapsed < TimeSpan.FromSeconds(10))
                EngineLoop.RunFrame(0.02f);

            Assert.Equal(1, called);
            Assert.Equal(NetworkRequestStatus.NetworkError, status);
            Assert.NotNull(header);
            Assert.NotEqual(ProtocolStatusCodes.Ok, header.StatusCode);
            // The error is kept per command in LastGameErrorCodeByCommand, looked up here by
            // CBindUserName.
            Assert.Equal(GameErrorCode.NetworkError, probe.LastGameErrorCodeByCommand[CommandCodes.CBindUserName]);
        }

        /// <summary>
        /// A port nothing listens on.
        /// </summary>
        private static int FreePort()
        {
            // Port 0 makes the system choose an unused loopback port; stopping the listener
            // releases it, so the connect finds nothing listening.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}

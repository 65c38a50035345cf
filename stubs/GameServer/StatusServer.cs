// Stand-in for the server-status file server: serves the status list UserOperations.CoQueryServerStatus
// downloads, over HTTP on 127.0.0.1.
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace Dalnolio.Daldedor.Server
{
    /// <summary>
    /// Any GET under /status/ (the client appends its platform code and ?t=timestamp) returns one
    /// line "serverId|status" per row of the ServerList data, status being the ServerTagTypes value
    /// kept in <see cref="ServerState.ServerStatus"/> (0, open, unless set).
    /// </summary>
    internal sealed class StatusServer
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly ServerState _state;

        public StatusServer(int port, ServerState state)
        {
            _state = state;
            _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Loop) { IsBackground = true, Name = "GameServer status" }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Loop()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                var response = context.Response;
                if (context.Request.Url.AbsolutePath.StartsWith("/status/", StringComparison.Ordinal))
                {
                    string text;
                    lock (_state) text = _state.GetStatusList();
                    var bytes = Encoding.UTF8.GetBytes(text);
                    response.ContentType = "text/plain; charset=utf-8";
                    response.ContentLength64 = bytes.Length;
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                else
                {
                    response.StatusCode = 404;
                }
                response.Close();
            }
        }
    }
}

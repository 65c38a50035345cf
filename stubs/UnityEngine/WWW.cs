// Stand-in for UnityEngine.WWW: fetches http(s) with HttpClient and reads file:// URLs, in the background.
namespace UnityEngine
{
    using System;
    using System.IO;
    using System.Net.Http;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    public sealed class WWW : IDisposable
    {
        private static readonly HttpClient Http = new HttpClient();

        private readonly CancellationTokenSource _cancel = new CancellationTokenSource();

        private readonly Task<byte[]> _download;

        public WWW(string url)
        {
            _download = Fetch(url, _cancel.Token);
        }

        private static async Task<byte[]> Fetch(string url, CancellationToken cancel)
        {
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                return await File.ReadAllBytesAsync(url.Substring("file://".Length), cancel);
            }

            using (var response = await Http.GetAsync(url, cancel))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception((int)response.StatusCode + " " + response.ReasonPhrase);
                }

                return await response.Content.ReadAsByteArrayAsync(cancel);
            }
        }

        public bool isDone
        {
            get { return _download.IsCompleted; }
        }

        /// <summary>
        /// Null while downloading and on success; the failure's message otherwise.
        /// </summary>
        public string error
        {
            get
            {
                if (!_download.IsCompleted || _download.Status == TaskStatus.RanToCompletion)
                {
                    return null;
                }

                return _download.IsCanceled ? "Cancelled" : _download.Exception.GetBaseException().Message;
            }
        }

        /// <summary>
        /// The downloaded bytes as UTF-8 text; empty until done or on failure.
        /// </summary>
        public string text
        {
            get
            {
                if (_download.Status != TaskStatus.RanToCompletion)
                {
                    return string.Empty;
                }

                return Encoding.UTF8.GetString(_download.Result).TrimStart('\uFEFF');
            }
        }

        public void Dispose()
        {
            _cancel.Cancel();
        }
    }
}

// Stand-in for Windows.Web.Http (the agent's device-portal check): GET over .NET's HttpClient, the
// filter's ignorable certificate errors honoured; a connection that cannot be made fails with the
// Windows Runtime's own message for it.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Security.Cryptography.Certificates;
using NetClient = System.Net.Http.HttpClient;

namespace Windows.Web.Http
{
    public enum HttpStatusCode { None = 0, Ok = 200, Unauthorized = 401, Forbidden = 403, NotFound = 404 }

    public sealed class HttpRequestMessage
    {
        internal HttpRequestMessage(Uri requestUri) { RequestUri = requestUri; }

        public Uri RequestUri { get; }
    }

    public sealed class HttpResponseMessage
    {
        public HttpStatusCode StatusCode { get; set; }
        public HttpRequestMessage RequestMessage { get; set; }
    }

    public sealed class HttpClient : IDisposable
    {
        private readonly NetClient client;

        public HttpClient(Filters.IHttpFilter filter)
        {
            var handler = new HttpClientHandler();
            // Any non-empty ignorable list accepts every certificate, unlike Windows, which
            // ignores only the listed errors.
            if (filter is Filters.HttpBaseProtocolFilter protocol && protocol.IgnorableServerCertificateErrors.Count > 0)
                handler.ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) => true;
            client = new NetClient(handler);
        }

        public IAsyncOperation<HttpResponseMessage> GetAsync(Uri uri) => Task.Run(async () =>
        {
            try
            {
                var response = await client.GetAsync(uri);
                return new HttpResponseMessage { StatusCode = (HttpStatusCode)(int)response.StatusCode, RequestMessage = new HttpRequestMessage(response.RequestMessage.RequestUri) };
            }
            catch (HttpRequestException e)
            {
                throw new Exception("A connection with the server could not be established", e);
            }
        }).AsAsyncOperation();

        public void Dispose() => client.Dispose();
    }
}

namespace Windows.Web.Http.Filters
{
    public interface IHttpFilter : IDisposable
    {
    }

    public enum HttpCacheReadBehavior { Default, MostRecent, OnlyFromCache }

    public sealed class HttpCacheControl
    {
        public HttpCacheReadBehavior ReadBehavior { get; set; }
    }

    public sealed class HttpBaseProtocolFilter : IHttpFilter
    {
        /// <summary>
        /// The cache read behaviour is stored but never applied to requests in this stub.
        /// </summary>
        public HttpCacheControl CacheControl { get; } = new HttpCacheControl();
        public IList<ChainValidationResult> IgnorableServerCertificateErrors { get; } = new List<ChainValidationResult>();
        public void Dispose() { }
    }
}

using OutlookAddIn2010.PluginException;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace OutlookAddIn2010.Class
{
    /// <summary>
    /// Sees every request that HttpBase sends. When the server redirected a request to another
    /// server (another scheme, host or port), the archive has been transferred and
    /// ServerTransferException is raised.
    /// </summary>
    class HttpHandler : DelegatingHandler
    {
        public HttpHandler(HttpMessageHandler innerHandler) : base(innerHandler)
        {
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The asked address is kept first: following a redirect changes the request's address.
            Uri asked = request.RequestUri;
            var response = await base.SendAsync(request, cancellationToken);
            Uri answered = response.RequestMessage?.RequestUri ?? asked;

            if (Uri.Compare(asked, answered, UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) != 0)
            {
                throw new ServerTransferException();
            }

            return response;
        }
    }
}

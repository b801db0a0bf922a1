// Stand-in for the maker's core framework Bralavia.Core, written from this library's calls.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Bralavia.Core.Adapters.Interfaces;
using Bralavia.Core.UseCases.Entities;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Core.Adapters
{
    public class HttpWebClient : IWebClient
    {
        private static readonly HttpClient _httpClient = new HttpClient();

        public string Content { get; set; }

        public Dictionary<string, IEnumerable<string>> Headers { get; set; }

        public string Method { get; set; }

        public Uri UriRequest { get; set; }

        public IMessageError ErrorMessage { get; private set; }

        public Task<string> Send()
        {
            try
            {
                var method = HttpMethod.Parse(Method);
                var request = new HttpRequestMessage(method, UriRequest);

                if (method != HttpMethod.Get)
                {
                    request.Content = new StringContent(Content);
                    request.Content.Headers.Clear();
                }

                foreach (var header in Headers)
                {
                    if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
                    {
                        request.Content?.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }

                var response = _httpClient.Send(request);

                if (response.IsSuccessStatusCode)
                {
                    return response.Content.ReadAsStringAsync();
                }

                ErrorMessage = new MessageError() { Code = "2", Value = $"{(int)response.StatusCode} {response.ReasonPhrase}" };
            }
            catch (Exception exception)
            {
                ErrorMessage = new MessageError() { Code = "2", Value = exception.Message };
            }

            return null;
        }
    }
}

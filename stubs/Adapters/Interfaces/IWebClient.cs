// Stand-in for the maker's core framework Bralavia.Core, written from this library's calls.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Core.Adapters.Interfaces
{
    public interface IWebClient
    {
        string Content { get; set; }

        Dictionary<string, IEnumerable<string>> Headers { get; set; }

        string Method { get; set; }

        Uri UriRequest { get; set; }

        IMessageError ErrorMessage { get; }

        Task<string> Send();
    }
}

/*
 * A validator that receives a request's content, method, URI and headers before Validate is
 * called.
 */
using System;
using System.Collections.Generic;

namespace Bralavia.Business.Common.UseCases.Interfaces
{
    public interface IWebRequestValidator : IValidator
    {
        void AddParams(string content, string method, Uri uriRequest, Dictionary<string, IEnumerable<string>> headers);
    }
}

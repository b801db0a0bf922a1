/*
 * Input for one web request: a method name, a target URI, optional body text, and headers that map
 * each name to its values.
 */
using System;
using System.Collections.Generic;

namespace Bralavia.Business.Common.Interfaces.Dtos
{
    public class WebRequestInDto
    {
        public string Content { get; set; }

        public string Method { get; set; }

        public Uri UriRequest { get; set; }

        public Dictionary<string, IEnumerable<string>> Headers { get; set; }
    }
}

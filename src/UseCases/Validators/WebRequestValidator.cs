/*
 * Checks the request fields stored by AddParams. Checks run in order: method, URI, content,
 * headers. The first failure sets ErrorMessage with code "1" and the field's name, and returns
 * false. AddParams must be called before Validate, which reads the stored fields.
 */
using System;
using System.Collections.Generic;
using Bralavia.Business.Common.UseCases.Interfaces;
using Bralavia.Core.UseCases.Entities;

namespace Bralavia.Business.Common.UseCases.Validators
{
    public class WebRequestValidator : BaseValidator, IWebRequestValidator
    {
        /// <summary>
        /// {0} is replaced by the field name, giving for example "'method' field value is not
        /// correct."
        /// </summary>
        private const string errorMessage = "'{0}' field value is not correct.";

        private string _content;
        private string _method;
        private Uri _uriRequest;
        private Dictionary<string, IEnumerable<string>> _headers;

        protected readonly ICommonServices _commonServices;

        public WebRequestValidator(ICommonServices commonServices)
        {
            _commonServices = commonServices;
        }

        /// <summary>
        /// Stores the values only; nothing is checked until Validate runs.
        /// </summary>
        public void AddParams(string content, string method, Uri uriRequest, Dictionary<string, IEnumerable<string>> headers)
        {
            _content = content;
            _method = method;
            _uriRequest = uriRequest;
            _headers = headers;
        }

        /// <summary>
        /// When it returns true, ErrorMessage is not changed, so an error set by an earlier failing
        /// call stays in place.
        /// </summary>
        public override bool Validate()
        {
            if (!MethodValueIsCorrect())
            {
                ErrorMessage = new MessageError()
                {
                    Code = "1",
                    Value = string.Format(errorMessage, "method")
                };

                return false;
            }

            if (!UriRequestValueIsCorrect())
            {
                ErrorMessage = new MessageError()
                {
                    Code = "1",
                    Value = string.Format(errorMessage, "uriRequest")
                };

                return false;
            }

            // _method is non-null here because the method check passed. Only GET may omit content,
            // so a POST with an empty body fails.
            if (_method.ToUpperInvariant() != "GET" && string.IsNullOrEmpty(_content))
            {
                ErrorMessage = new MessageError()
                {
                    Code = "1",
                    Value = string.Format(errorMessage, "content")
                };

                return false;
            }

            if (!HeadersValueIsCorrect())
            {
                ErrorMessage = new MessageError()
                {
                    Code = "1",
                    Value = string.Format(errorMessage, "headers")
                };

                return false;
            }

            return true;
        }

        private bool HeadersValueIsCorrect()
        {
            // A missing header dictionary and an empty one both fail.
            return _headers != null && _headers.Count > 0;
        }

        private bool MethodValueIsCorrect()
        {
            return !string.IsNullOrEmpty(_method) && MethodFormatIsCorrect();
        }

        private bool MethodFormatIsCorrect()
        {
            // The comparison ignores case: "post" becomes "POST" and passes, while "PATCH" fails.
            return new List<string> { "GET", "POST", "DELETE", "PUT" }.Contains(_method.ToUpperInvariant());
        }

        private bool UriRequestValueIsCorrect()
        {
            return _uriRequest != null && UriRequestFormatIsCorrect();
        }

        private bool UriRequestFormatIsCorrect()
        {
            // Relies on Uri.IsWellFormedOriginalString, which checks the string the URI was
            // created from.
            return _uriRequest.IsWellFormedOriginalString();
        }
    }
}

/*
 * Sends an HTTP request described by a WebRequestInDto and wraps the outcome in a request result.
 * Handle passes the request fields to the validator, copies them onto the web client only when
 * validation passes, then sends. Every error, whether from null input, the validator or the
 * client, goes into the same result builder that Create turns into the returned result.
 */
using Bralavia.Business.Common.UseCases.Interfaces;
using Bralavia.Business.Common.Interfaces.Dtos;
using Bralavia.Core.Adapters.Interfaces;
using Bralavia.Core.UseCases.Builders;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Common.UseCases.Interactors
{
    public class WebRequestInteractor<TDto> : IInteractorRequestHandler<WebRequestInDto, TDto>
    {
        private readonly IWebClient _client;

        /// <summary>
        /// One builder per interactor instance, shared with derived classes that add their own
        /// errors before calling Handle.
        /// </summary>
        protected readonly IWebRequestResultBuilder<TDto> _resultBuilder;
        protected readonly IWebRequestValidator _validator;

        public WebRequestInteractor(IWebClient client, IWebRequestValidator validator)
        {
            _resultBuilder = new WebRequestResultBuilder<TDto>();

            _client = client;
            _validator = validator;
        }

        public virtual IRequestResult<TDto> Handle(WebRequestInDto data)
        {
            if (data == null)
            {
                _resultBuilder.AddMessageError("3", "The input data is null.");

                return _resultBuilder.Create();
            }

            // AddParams must come before Validate, because the validator checks only the
            // parameters stored by this call.
            _validator.AddParams(data.Content, data.Method, data.UriRequest, data.Headers);

            if (_validator.Validate())
            {
                // The client is configured only after validation passes, so Send never runs with
                // rejected fields.
                SetRequestParams(data);

                SendRequest();
            }
            else
            {
                _resultBuilder.AddMessageError(_validator.ErrorMessage);
            }

            return _resultBuilder.Create();
        }

        private void SendRequest()
        {
            // A null return means failure, and the reason is read from the client's ErrorMessage.
            var task = _client.Send();

            if (task == null)
            {
                _resultBuilder.AddMessageError(_client.ErrorMessage);

                return;
            }

            _resultBuilder.AddJsonRequestResult(task);
        }

        /// <summary>
        /// Every field of the client is overwritten from the DTO, so nothing from a previous
        /// request carries over.
        /// </summary>
        private void SetRequestParams(WebRequestInDto data)
        {
            _client.Content = data.Content;
            _client.Headers = data.Headers;
            _client.Method = data.Method;
            _client.UriRequest = data.UriRequest;
        }
    }
}

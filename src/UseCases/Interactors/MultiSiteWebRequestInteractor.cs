/*
 * Rewrites a gateway request so it goes to one site of a multisite deployment, then sends it
 * through the base web-request pipeline. Handle rejects the request when the input is null, when
 * the host is not in multisite mode, or when the URI has no site segment. Otherwise it reads the
 * site number from the path, looks the site up in the repository, and rebuilds the URI against
 * that site's host and port. The rewritten URI replaces data.UriRequest on the caller's object
 * before base.Handle validates and sends it.
 */
using System;
using System.Globalization;
using Bralavia.Business.Common.Domain.Entities;
using Bralavia.Business.Common.UseCases.Interfaces;
using Bralavia.Business.Common.Interfaces.Dtos;
using Bralavia.Core.Adapters.Interfaces;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Common.UseCases.Interactors
{
    public class MultiSiteWebRequestInteractor<TDto> : WebRequestInteractor<TDto>
    {
        private const int SITE_NUMBER_SEGMENT = 3;

        private readonly ISiteRepository _repository;
        private readonly ICommonServices _commonService;

        public MultiSiteWebRequestInteractor(IWebClient client,
                                            ICommonServices commonService,
                                            IWebRequestValidator validator,
                                            ISiteRepository repository) : base(client, validator)
        {
            _repository = repository;
            _commonService = commonService;
        }

        public override IRequestResult<TDto> Handle(WebRequestInDto data)
        {
            if (data == null)
            {
                _resultBuilder.AddMessageError("3", "The input data is null.");

                return _resultBuilder.Create();
            }

            if (!_commonService.IsMultiSite())
            {
                _resultBuilder.AddMessageError("3", "This host is not configured in multisite mode.");

                return _resultBuilder.Create();
            }

            // The segment count must be at least 4 for index 3 to exist; a relative URI is refused
            // because Segments is only available on absolute URIs.
            if (data.UriRequest == null || !data.UriRequest.IsAbsoluteUri || data.UriRequest.Segments.Length <= SITE_NUMBER_SEGMENT)
            {
                _resultBuilder.AddMessageError("3", "The request URI does not name a site.");

                return _resultBuilder.Create();
            }

            // A segment that is not a number yields 0 here, and that id is still looked up.
            int idSite = GetSiteId(data.UriRequest);

            Site site = _repository.GetById(idSite);

            if (site == null)
            {
                _resultBuilder.AddMessageError("3", string.Format(
                    CultureInfo.InvariantCulture, "The site {0} does not exist.", idSite));

                return _resultBuilder.Create();
            }

            // Assigned back into the input DTO, so the caller's object carries the rewritten URI
            // after this call.
            data.UriRequest = UpdateUriRequest(data.UriRequest, site.Host, site.Port);

            return base.Handle(data);
        }

        private static int GetSiteId(Uri uri)
        {
            // The trailing slash is trimmed before parsing; a failed parse leaves siteId at 0.
            int.TryParse(uri.Segments[SITE_NUMBER_SEGMENT].TrimEnd('/'), out var siteId);

            return siteId;
        }

        private static Uri UpdateUriRequest(Uri uri, string host, int port)
        {
            string urlBase = uri.Scheme + string.Format(CultureInfo.InvariantCulture, "://{0}:{1}", host, port);

            for (int i = 0; i < uri.Segments.Length; i++)
            {
                if (i != 2 && i != SITE_NUMBER_SEGMENT)
                {
                    urlBase += uri.Segments[i];
                }
            }

            // Uri.Query keeps its leading "?", or is empty when there is no query.
            urlBase += uri.Query;

            return new Uri(urlBase);
        }
    }
}

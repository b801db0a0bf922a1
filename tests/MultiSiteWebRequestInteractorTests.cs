/*
 * Runs MultiSiteWebRequestInteractor with a real HttpWebClient, a fake configuration that switches
 * multi-site mode, and a repository whose only site is the JsonServer. The tests expect a request
 * addressed to a central host with a "sites/{id}" path to be resent to that site's host and port,
 * with the site segments removed. They also expect the mode being off, an unknown site, or a URI
 * that names no site to give one error with code "3". The validator on its own refuses with code
 * "1" and different text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bralavia.Business.Common.Domain.Entities;
using Bralavia.Business.Common.Interfaces.Dtos;
using Bralavia.Business.Common.UseCases.Interactors;
using Bralavia.Business.Common.UseCases.Interfaces;
using Bralavia.Business.Common.UseCases.Validators;
using Bralavia.Core.Adapters;
using Bralavia.Core.UseCases.Interfaces;
using Xunit;

namespace Bralavia.Business.Common.Tests
{
    public class MultiSiteWebRequestInteractorTests : IClassFixture<JsonServer>
    {
        private readonly JsonServer _server;

        /// <summary>
        /// The JsonServer is shared by every test in the class, so LastRequest holds whatever the
        /// latest test sent.
        /// </summary>
        public MultiSiteWebRequestInteractorTests(JsonServer server) => _server = server;

        /// <summary>
        /// A new interactor, client and validator are built per call, so no state carries between
        /// tests; a null uri leaves UriRequest null.
        /// </summary>
        private IRequestResult<Item> Handle(bool multiSite, string uri)
        {
            var services = new CommonServices(multiSite);
            // The center.invalid host in the test URIs is never contacted; a passing test shows
            // that the request reached this site's host and port instead.
            var sites = new Sites(new Site() { Host = "127.0.0.1", Port = _server.Port });
            var interactor = new MultiSiteWebRequestInteractor<Item>(new HttpWebClient(), services, new MultiSiteWebRequestValidator(services), sites);

            return interactor.Handle(new WebRequestInDto()
            {
                Method = "GET",
                UriRequest = uri == null ? null : new Uri(uri, UriKind.RelativeOrAbsolute),
                Headers = new Dictionary<string, IEnumerable<string>> { ["Accept"] = new[] { "application/json" } }
            });
        }

        /// <summary>
        /// Worked cases: "/api/sites/7/players/3?x=1" is sent as "/api/players/3?x=1", so
        /// "sites/7/" is dropped and the query kept. With nothing after the id, "/api/sites/7?x=1"
        /// becomes "/api/?x=1".
        /// </summary>
        [Theory]
        [InlineData("http://center.invalid/api/sites/7/players/3?x=1", "/api/players/3?x=1")]
        [InlineData("http://center.invalid/api/sites/7?x=1", "/api/?x=1")]
        public void TheRequestIsSentToTheSiteNamedInItsPath(string uri, string sent)
        {
            var result = Handle(true, uri);

            Assert.Empty(result.Messages);
            // Two values, one for each element of the server's two-item array.
            Assert.Equal(2, result.Values.Count());
            Assert.Equal(sent, _server.LastRequest.RawUrl);
        }

        /// <summary>
        /// With the mode off, the mode message is expected even though site 7 exists; site 9 fails
        /// because Sites resolves only id 7.
        /// </summary>
        [Theory]
        [InlineData(false, 7, "This host is not configured in multisite mode.")]
        [InlineData(true, 9, "The site 9 does not exist.")]
        public void WithoutMultiSiteModeOrAKnownSiteNothingIsSent(bool multiSite, int site, string message)
        {
            var error = (IMessageError)Assert.Single(Handle(multiSite, $"http://center.invalid/api/sites/{site}/players/3").Messages);

            Assert.Equal("3", error.Code);
            Assert.Equal(message, error.Value);
        }

        /// <summary>
        /// A null URI, a path that stops at "sites" with no id, and a relative URI are all expected
        /// to give the same error, even though the relative one's path names site 7.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("http://center.invalid/api/sites")]
        [InlineData("/api/sites/7/players/3")]
        public void ARequestUriThatNamesNoSiteGetsAnErrorResult(string uri)
        {
            var error = (IMessageError)Assert.Single(Handle(true, uri).Messages);

            Assert.Equal("3", error.Code);
            Assert.Equal("The request URI does not name a site.", error.Value);
        }

        [Fact]
        public void TheValidatorRefusesAHostNotInMultiSiteMode()
        {
            var validator = new MultiSiteWebRequestValidator(new CommonServices(false));

            Assert.False(validator.Validate());
            Assert.Equal("1", validator.ErrorMessage.Code);
            Assert.Equal("The host is not in MultiSite mode.", validator.ErrorMessage.Value);
        }

        /// <summary>
        /// Only id 7 resolves to the server's site; any other id gives null, which the interactor
        /// is expected to report as a missing site.
        /// </summary>
        private class Sites : ISiteRepository
        {
            private readonly Site _site;

            public Sites(Site site) => _site = site;

            public Site GetById(int id) => id == 7 ? _site : null;
        }

        /// <summary>
        /// Only IsMultiSite varies between tests; every other member returns a fixed null or false.
        /// </summary>
        private class CommonServices : ICommonServices
        {
            private readonly bool _multiSite;

            public CommonServices(bool multiSite) => _multiSite = multiSite;

            public bool IsMultiSite() => _multiSite;

            public string NationalCurrency => null;

            public bool IsCashAdvanceEnabled() => false;

            public bool IsGamingTablesEnabled() => false;

            public bool IsTitoMode() => false;

            public bool IsIntegratedChipAndCreditOperations(bool isVirtualCard) => false;
        }
    }
}

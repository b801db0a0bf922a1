/*
 * Runs WebRequestInteractor with a real HttpWebClient and WebRequestValidator(null) against
 * JsonServer. The Request helper builds an absolute URI to the server with an X-Trace header. The
 * tests expect: one Item per array element; nothing for a 204 with no body; one code "1" error
 * naming a bad field; code "3" for null input; and code "2" with status and reason for a failed
 * answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bralavia.Business.Common.Interfaces.Dtos;
using Bralavia.Business.Common.UseCases.Interactors;
using Bralavia.Business.Common.UseCases.Validators;
using Bralavia.Core.Adapters;
using Bralavia.Core.UseCases.Interfaces;
using Xunit;

namespace Bralavia.Business.Common.Tests
{
    public class WebRequestInteractorTests : IClassFixture<JsonServer>
    {
        private readonly JsonServer _server;

        public WebRequestInteractorTests(JsonServer server) => _server = server;

        /// <summary>
        /// A fresh interactor and client per call, so no ErrorMessage or builder state carries
        /// over.
        /// </summary>
        private static IRequestResult<Item> Handle(WebRequestInDto data) =>
            new WebRequestInteractor<Item>(new HttpWebClient(), new WebRequestValidator(null)).Handle(data);

        private WebRequestInDto Request(string method, string path, string content = null) => new WebRequestInDto()
        {
            Method = method,
            UriRequest = new Uri($"http://127.0.0.1:{_server.Port}{path}"),
            Content = content,
            Headers = new Dictionary<string, IEnumerable<string>> { ["X-Trace"] = new[] { "42" } }
        };

        [Fact]
        public void GetReturnsOneValuePerElementOfTheJsonArray()
        {
            // The lowercase "get" is expected to be accepted as a method.
            var result = Handle(Request("get", "/items"));

            Assert.Empty(result.Messages);
            // Id and Name concatenate into a string: 1 and "a" give "1a".
            Assert.Equal(new[] { "1a", "2b" }, result.Values.Select(item => item.Id + item.Name));
            // The X-Trace header from the input must reach the server.
            Assert.Equal("42", _server.LastRequest.Headers["X-Trace"]);
        }

        [Fact]
        public void ASuccessWithNoBodyGivesNoValuesAndNoMessages()
        {
            // The DELETE has a body, but the 204 answer has none, so no values are added.
            var result = Handle(Request("DELETE", "/empty", "{\"id\":1}"));

            Assert.Empty(result.Values);
            Assert.Empty(result.Messages);
        }

        /// <summary>
        /// Each row is wrong in exactly one field: an unknown method, a path containing a space, a
        /// POST with no content, or null headers. So the expected message names that field.
        /// </summary>
        [Theory]
        [InlineData("FETCH", "/items", "{}", true, "method")]
        [InlineData("GET", "/a b", null, true, "uriRequest")]
        [InlineData("POST", "/items", null, true, "content")]
        [InlineData("GET", "/items", null, false, "headers")]
        public void AnIncorrectFieldIsRefusedWithCodeOne(string method, string path, string content, bool headers, string field)
        {
            var data = Request(method, path, content);
            // The last column switches the headers off by setting them to null.
            data.Headers = headers ? data.Headers : null;

            var error = (IMessageError)Assert.Single(Handle(data).Messages);

            Assert.Equal("1", error.Code);
            Assert.Equal($"'{field}' field value is not correct.", error.Value);
        }

        [Fact]
        public void NullInputAndAFailedAnswerComeBackAsCodedMessages()
        {
            // A null input object is expected to give a single code "3" error.
            var nullInput = (IMessageError)Assert.Single(Handle(null).Messages);
            var failed = Handle(Request("POST", "/fail", "{}"));

            Assert.Equal("3", nullInput.Code);
            Assert.Empty(failed.Values);
            var error = (IMessageError)Assert.Single(failed.Messages);
            Assert.Equal("2", error.Code);
            // The message joins the numeric status and the reason phrase: 500 and "Internal Server
            // Error".
            Assert.Equal("500 Internal Server Error", error.Value);
        }
    }
}

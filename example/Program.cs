/*
 * Command-line sample that sends one HTTP request built from the arguments (method, URI and an
 * optional body) through WebRequestInteractor with an Accept: application/json header. It prints
 * each returned JSON element as raw text, then each message.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Bralavia.Business.Common.Interfaces.Dtos;
using Bralavia.Business.Common.UseCases.Interactors;
using Bralavia.Business.Common.UseCases.Validators;
using Bralavia.Core.Adapters;
using Bralavia.Core.UseCases.Interfaces;

// Fewer than two arguments prints the usage line and exits with code 1.
if (args.Length < 2)
{
    Console.WriteLine("usage: dotnet run --project example -- METHOD URI [CONTENT]");
    return 1;
}

var interactor = new WebRequestInteractor<JsonElement>(new HttpWebClient(), new WebRequestValidator(null));

var result = interactor.Handle(new WebRequestInDto()
{
    Method = args[0],
    UriRequest = new Uri(args[1], UriKind.RelativeOrAbsolute),
    Content = args.Length > 2 ? args[2] : null,
    Headers = new Dictionary<string, IEnumerable<string>> { ["Accept"] = new[] { "application/json" } }
});

foreach (var value in result.Values)
{
    Console.WriteLine(value.GetRawText());
}

foreach (IMessage message in result.Messages)
{
    // Error messages print as "code: text"; plain messages print their text alone.
    Console.WriteLine(message is IMessageError error ? $"{error.Code}: {error.Value}" : message.Value);
}

return 0;

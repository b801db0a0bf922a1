// Stand-in for the maker's core framework Bralavia.Core, written from this library's calls.
using System.Collections.Generic;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Core.UseCases.Entities
{
    public record RequestResult<T>(IEnumerable<T> Values, IEnumerable<IMessage> Messages) : IRequestResult<T>;
}

// Stand-in for the maker's core framework Bralavia.Core, written from this library's calls.
using System.Collections.Generic;

namespace Bralavia.Core.UseCases.Interfaces
{
    public interface IRequestResult<T>
    {
        IEnumerable<T> Values { get; }

        IEnumerable<IMessage> Messages { get; }
    }
}

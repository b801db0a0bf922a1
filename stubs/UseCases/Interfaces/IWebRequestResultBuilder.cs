// Stand-in for the maker's core framework Bralavia.Core, written from this library's calls.
using System.Threading.Tasks;

namespace Bralavia.Core.UseCases.Interfaces
{
    public interface IWebRequestResultBuilder<T> : IRequestResultBuilder<T>
    {
        void AddMessageError(IMessageError error);

        void AddJsonRequestResult(Task<string> task);
    }
}

// Stand-in for the maker's core framework Bralavia.Core, written from this library's calls.
namespace Bralavia.Core.UseCases.Interfaces
{
    public interface IRequestResultBuilder<T>
    {
        void AddValue(T value);

        void AddMessage(string value);

        void AddMessageError(string code, string value);

        IRequestResult<T> Create();
    }
}

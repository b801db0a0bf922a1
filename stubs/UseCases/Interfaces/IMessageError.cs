// Stand-in for the maker's core framework Bralavia.Core, written from this library's calls.
namespace Bralavia.Core.UseCases.Interfaces
{
    public interface IMessageError : IMessage
    {
        string Code { get; }
    }
}

// Stand-in for the maker's core framework Bralavia.Core, written from this library's calls.
namespace Bralavia.Core.Adapters.Interfaces
{
    public interface IRepository
    {
    }
}

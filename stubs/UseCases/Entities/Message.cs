// Stand-in for the maker's core framework Bralavia.Core, written from this library's calls.
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Core.UseCases.Entities
{
    public class Message : IMessage
    {
        public string Value { get; set; }
    }
}

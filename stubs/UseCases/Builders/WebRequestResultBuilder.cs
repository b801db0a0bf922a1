// Stand-in for the maker's core framework Bralavia.Core, written from this library's calls.
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Core.UseCases.Builders
{
    public class WebRequestResultBuilder<T> : RequestResultBuilder<T>, IWebRequestResultBuilder<T>
    {
        private static readonly JsonSerializerOptions _options = new JsonSerializerOptions() { PropertyNameCaseInsensitive = true };

        public void AddMessageError(IMessageError error) => _messages.Add(error);

        public void AddJsonRequestResult(Task<string> task)
        {
            if (string.IsNullOrEmpty(task.Result))
            {
                return;
            }

            var root = JsonDocument.Parse(task.Result).RootElement;
            var elements = root.ValueKind == JsonValueKind.Array ? root.EnumerateArray().ToArray() : new[] { root };

            foreach (var element in elements)
            {
                AddValue(element.Deserialize<T>(_options));
            }
        }
    }
}

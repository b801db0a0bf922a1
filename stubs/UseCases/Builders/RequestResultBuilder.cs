// Stand-in for the maker's core framework Bralavia.Core, written from this library's calls.
using System.Collections.Generic;
using Bralavia.Core.UseCases.Entities;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Core.UseCases.Builders
{
    public class RequestResultBuilder<T> : IRequestResultBuilder<T>
    {
        private List<T> _values = new List<T>();
        protected List<IMessage> _messages = new List<IMessage>();

        public void AddValue(T value) => _values.Add(value);

        public void AddMessage(string value) => _messages.Add(new Message() { Value = value });

        public void AddMessageError(string code, string value) => _messages.Add(new MessageError() { Code = code, Value = value });

        public IRequestResult<T> Create()
        {
            var result = new RequestResult<T>(_values, _messages);

            _values = new List<T>();
            _messages = new List<IMessage>();

            return result;
        }
    }
}

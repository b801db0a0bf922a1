/*
 * Copies the messages and values of a result typed on TOutDto into a builder typed on
 * TByTrackDataOutDto. Values are converted one by one through the mapper. Derived classes assign
 * _mapper and read results from _builder.
 */
using System.Linq;
using Bralavia.Business.Common.UseCases.Mappers;
using Bralavia.Core.UseCases.Builders;
using Bralavia.Core.UseCases.Entities;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Common.UseCases.Interactors
{
    public class UseCaseByTrackDataInteractor<TOutDto, TByTrackDataOutDto>
    {
        protected readonly IRequestResultBuilder<TByTrackDataOutDto> _builder;

        /// <summary>
        /// Left unassigned here; it must be set before AddResultValues runs, because every value
        /// goes through _mapper.Map.
        /// </summary>
        protected Mapper<TOutDto, TByTrackDataOutDto> _mapper;

        public UseCaseByTrackDataInteractor()
        {
            _builder = new RequestResultBuilder<TByTrackDataOutDto>();
        }

        /// <summary>
        /// Messages are copied first, then the mapped values.
        /// </summary>
        protected void AddResultElements(IRequestResult<TOutDto> result)
        {
            AddResultMessages(result);

            AddResultValues(result);
        }

        protected void AddResultValues(IRequestResult<TOutDto> result)
        {
            if (result.Values != null && result.Values.Any())
            {
                foreach (TOutDto value in result.Values)
                {
                    _builder.AddValue(_mapper.Map(value));
                }
            }
        }

        protected void AddResultMessages(IRequestResult<TOutDto> result)
        {
            if (result.Messages != null && result.Messages.Any())
            {
                foreach (IMessage message in result.Messages)
                {
                    // This checks for the exact type, so only MessageError instances keep their
                    // code. Any other message, including a type derived from MessageError, is
                    // added by its value alone.
                    if (message.GetType().Equals(typeof(MessageError)))
                    {
                        var msgError = message as MessageError;
                        _builder.AddMessageError(msgError.Code, msgError.Value);
                    }
                    else
                    {
                        _builder.AddMessage(message.Value);
                    }
                }
            }
        }
    }
}

/*
 * Checks that UseCaseByTrackDataInteractor copies an incoming result into its own builder. A test
 * subclass sets the protected _mapper and then calls AddResultElements and _builder.Create. The
 * values are expected to be mapped from Points to decimal in order, and the messages copied in
 * order with their concrete types kept.
 */
using System.Linq;
using Bralavia.Business.Common.Domain.Entities;
using Bralavia.Business.Common.UseCases.Interactors;
using Bralavia.Business.Common.UseCases.Mappers;
using Bralavia.Core.UseCases.Builders;
using Bralavia.Core.UseCases.Entities;
using Bralavia.Core.UseCases.Interfaces;
using Xunit;

namespace Bralavia.Business.Common.Tests
{
    public class UseCaseByTrackDataInteractorTests
    {
        [Fact]
        public void TheResultIsReissuedWithItsMessagesAndMappedValues()
        {
            var source = new RequestResultBuilder<Points>();
            source.AddValue(new Points() { Value = 1.5m });
            source.AddValue(new Points() { Value = 2m });
            source.AddMessageError("5", "Card not found.");
            source.AddMessage("Read from track data.");

            // source.Create() gives the two values and the two messages in the order they were
            // added.
            var result = new PointsByTrackData().Handle(source.Create());

            Assert.Equal(new[] { 1.5m, 2m }, result.Values);
            // The first message must still be a MessageError with its code, not turned into a
            // plain Message.
            var error = Assert.IsType<MessageError>(result.Messages.First());
            Assert.Equal(("5", "Card not found."), (error.Code, error.Value));
            // The last message stays a plain Message, so message order is kept too.
            var message = Assert.IsType<Message>(result.Messages.Last());
            Assert.Equal("Read from track data.", message.Value);
        }

        private class PointsByTrackData : UseCaseByTrackDataInteractor<Points, decimal>
        {
            /// <summary>
            /// _mapper is set in the constructor, before Handle calls AddResultElements, which is
            /// expected to use it to convert each value.
            /// </summary>
            public PointsByTrackData() => _mapper = new Mapper<Points, decimal>();

            public IRequestResult<decimal> Handle(IRequestResult<Points> result)
            {
                AddResultElements(result);

                return _builder.Create();
            }
        }
    }
}

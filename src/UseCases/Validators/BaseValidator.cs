/*
 * Base for validators whose validity is derived from ErrorMessage and not from a separate flag.
 */
using Bralavia.Business.Common.UseCases.Interfaces;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Common.UseCases.Validators
{
    public abstract class BaseValidator : IValidator
    {
        public IMessageError ErrorMessage { get; set; }

        public bool IsValid
        {
            // IsValid is true when there is no message, or when both Code and Value are null or
            // empty. A message with Code "1" makes it false.
            get => ErrorMessage == null || (string.IsNullOrEmpty(ErrorMessage.Code) && string.IsNullOrEmpty(ErrorMessage.Value));
        }

        public abstract bool Validate();
    }
}

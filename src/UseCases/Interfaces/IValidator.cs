/*
 * A validator that runs its checks on demand and exposes its last error.
 */
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Common.UseCases.Interfaces
{
    public interface IValidator
    {
        bool Validate();
        IMessageError ErrorMessage { get; set; }
        bool IsValid { get; }
    }
}

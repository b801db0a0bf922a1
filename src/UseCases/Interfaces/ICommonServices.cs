/*
 * Host-level settings: national currency and feature switches, including the multisite flag used
 * by the multisite interactor and validator.
 */
using Bralavia.Core.Adapters.Interfaces;

namespace Bralavia.Business.Common.UseCases.Interfaces
{
    public interface ICommonServices : IRepository
    {
        string NationalCurrency { get; }

        bool IsCashAdvanceEnabled();

        bool IsGamingTablesEnabled();

        bool IsTitoMode();

        bool IsIntegratedChipAndCreditOperations(bool isVirtualCard);

        bool IsMultiSite();
    }
}

/*
 * Adds a multisite check ahead of the base request checks. When the host is not in multisite mode,
 * it fails with code "1" and the base checks never run.
 */
using Bralavia.Business.Common.UseCases.Interfaces;
using Bralavia.Core.UseCases.Entities;

namespace Bralavia.Business.Common.UseCases.Validators
{
    public class MultiSiteWebRequestValidator : WebRequestValidator, IWebRequestValidator
    {
        public MultiSiteWebRequestValidator(ICommonServices commonServices) : base(commonServices) { }

        public override bool Validate()
        {
            // Checked first, so a host that is not multisite reports this error even when the
            // request fields are invalid too.
            if (!IsMultiSite())
            {
                ErrorMessage = new MessageError()
                {
                    Code = "1",
                    Value = "The host is not in MultiSite mode."
                };

                return false;
            }

            return base.Validate();
        }

        private bool IsMultiSite()
        {
            return _commonServices.IsMultiSite();
        }
    }
}

/*
 * Holds a decimal amount; the mapper tests expect a null one to map to 0.
 */
namespace Bralavia.Business.Common.Domain.Entities
{
    public class Currency
    {
        public decimal Decimal { get; set; }
    }
}

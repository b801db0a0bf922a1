/*
 * Holds a points amount as a decimal; the tests map it to and from decimal.
 */
namespace Bralavia.Business.Common.Domain.Entities
{
    public class Points
    {
        public decimal Value { get; set; }
    }
}

/*
 * Holds a percentage as a decimal in its Decimal property.
 */
namespace Bralavia.Business.Common.Domain.Entities
{
    public class Percentage
    {
        public decimal Decimal { get; set; }
    }
}

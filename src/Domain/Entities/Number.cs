/*
 * Holds a 32-bit integer; Value gives it widened to long.
 */
namespace Bralavia.Business.Common.Domain.Entities
{
    public class Number
    {
        public int Int32 { get; set; }

        public long Value => Int32;
    }
}

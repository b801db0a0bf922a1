/*
 * Defines two-way conversions between the value types Percentage, Points, Currency and Number and
 * the primitives decimal and long.
 */
using AutoMapper;
using Bralavia.Business.Common.Domain.Entities;

namespace Bralavia.Business.Common.UseCases.Mappers.Profiles
{
    public class BasicProfile : Profile
    {
        public BasicProfile()
        {
            // A null source converts to zero instead of throwing.
            CreateMap<Percentage, decimal>().ConvertUsing(src => src == null ? decimal.Zero : src.Decimal);
            CreateMap<Points, decimal>().ConvertUsing(src => src == null ? decimal.Zero : src.Value);
            CreateMap<Currency, decimal>().ConvertUsing(src => src == null ? decimal.Zero : src.Decimal);
            // Reading uses Value, while writing in the next group sets Int32.
            CreateMap<Number, long>().ConvertUsing(src => src == null ? 0 : src.Value);

            CreateMap<decimal, Percentage>().ConvertUsing(src => new Percentage() { Decimal = src });
            CreateMap<decimal, Points>().ConvertUsing(src => new Points() { Value = src });
            CreateMap<decimal, Currency>().ConvertUsing(src => new Currency() { Decimal = src });
            // A long outside the int range does not survive the cast to int.
            CreateMap<long, Number>().ConvertUsing(src => new Number() { Int32 = (int)src });
        }
    }
}

/*
 * Tests for Mapper. With no profile, it converts the domain value classes to and from plain
 * numbers, and a null source gives 0. With a caller's profile, it is expected to apply those same
 * basic conversions to the profile's members.
 */
using AutoMapper;
using Bralavia.Business.Common.Domain.Entities;
using Bralavia.Business.Common.UseCases.Mappers;
using Xunit;

namespace Bralavia.Business.Common.Tests
{
    public class MapperTests
    {
        [Fact]
        public void BasicProfileMapsDomainValuesToNumbersAndBack()
        {
            Assert.Equal(12.5m, new Mapper<Percentage, decimal>().Map(new Percentage() { Decimal = 12.5m }));
            // A null Currency maps to 0m rather than throwing.
            Assert.Equal(0m, new Mapper<Currency, decimal>().Map(null));
            // Number.Int32 7 comes back as 7L, matching Number.Value's widening.
            Assert.Equal(7L, new Mapper<Number, long>().Map(new Number() { Int32 = 7 }));
            Assert.Equal(3.5m, new Mapper<decimal, Points>().Map(3.5m).Value);
            Assert.Equal(9, new Mapper<long, Number>().Map(9L).Int32);
        }

        [Fact]
        public void ACallersProfileUsesTheBasicConversionsForItsMembers()
        {
            var mapped = new Mapper<Account, AccountDto>(new AccountProfile()).Map(new Account() { Points = new Points() { Value = 40m } });

            Assert.Equal(40m, mapped.Points);
            // Balance was left null in the source, so, as at the null Currency case above, it maps
            // to 0m.
            Assert.Equal(0m, mapped.Balance);
        }

        public class Account
        {
            public Points Points { get; set; }

            public Currency Balance { get; set; }
        }

        public class AccountDto
        {
            public decimal Points { get; set; }

            public decimal Balance { get; set; }
        }

        /// <summary>
        /// The profile only declares Account to AccountDto; converting Points and Currency to
        /// decimal is expected to come from the mapper's basic conversions.
        /// </summary>
        private class AccountProfile : Profile
        {
            public AccountProfile() => CreateMap<Account, AccountDto>();
        }
    }
}

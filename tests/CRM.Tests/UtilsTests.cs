using Dalreria.Common;
using Xunit;

namespace CRM.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void MoneyTextWithYuanSignParses()
        {
            Assert.Equal(12.00m, Utils.StrToDecimal("￥12.00", 0));
            Assert.Equal(0m, Utils.StrToDecimal("abc", 0));
        }

        [Fact]
        public void CutByteStringCountsChineseAsTwoBytes()
        {
            Assert.Equal("管车", Utils.CutByteString("管车婆汽车", 5));
            Assert.Equal(10, Utils.GetStringLength("管车婆汽车"));
        }

        [Fact]
        public void GetDateGivesReplacementForNonDates()
        {
            Assert.Equal("2026-12-01", Utils.GetDate("2026-12-01 10:00:00", "1900-01-01"));
            Assert.Equal("1900-01-01", Utils.GetDate("", "1900-01-01"));
        }
    }
}

/*
 * Checks the Reference name tables, which turn a numeric code into a display label through an
 * indexer, and GetIDByName, which turns a label back into its code. Tables differ in what an
 * unmatched code gives: its digits, an empty string, or a marked form.
 */
using Xunit;

namespace N14.Browse.Tests
{
    public class ReferenceTests
    {
        [Fact]
        public void CodeGivesItsLabelAndAnOutOfRangeCodeItsDigits()
        {
            // Code 2 has no label in this table, so its digits come back.
            Assert.Equal("女", Reference.SeibetsuNameTbl[1]);
            Assert.Equal("2", Reference.SeibetsuNameTbl[2]);
            Assert.Equal("-1", Reference.ChikeiNameTbl[-1]);
        }

        [Fact]
        public void StatusTablesFallBackToBlank()
        {
            Assert.Equal("捕虜", Reference.MibunNameTbl[4]);
            // The status tables give an empty string for unmatched codes such as 10 and -1.
            Assert.Equal(string.Empty, Reference.MibunNameTbl[10]);
            Assert.Equal(string.Empty, Reference.MibunSyousaiNameTbl[-1]);
        }

        [Fact]
        public void MinusOneIsBlankAndOtherCodesAreDigitsWhereTheTableHasIt()
        {
            // Here only -1 gives a blank; other unmatched codes, such as 8, still come back as
            // digits.
            Assert.Equal(string.Empty, Reference.KahouSyuruiNameTbl[-1]);
            Assert.Equal("8", Reference.KahouSyuruiNameTbl[8]);
        }

        [Fact]
        public void PolicyLeaningIsBandedAndPadded()
        {
            // Values are banded into a label, with the number in parentheses padded to two places,
            // so 5 shows as " 5". 101 lies outside the bands and falls back to its digits.
            Assert.Equal("保守( 5)", Reference.SyugiNameTbl[5]);
            Assert.Equal("中道(40)", Reference.SyugiNameTbl[40]);
            Assert.Equal("創造(100)", Reference.SyugiNameTbl[100]);
            Assert.Equal("101", Reference.SyugiNameTbl[101]);
        }

        [Fact]
        public void GrowthConditionsRepeatFrom22AndMarkUnknownCodes()
        {
            // Codes from 22 on repeat the earlier labels, so 25 maps like 3 (25 - 22). Unmatched
            // codes show as 不明 followed by the code.
            Assert.Equal("統率20", Reference.SeichouTypeJoukenNameTbl[3]);
            Assert.Equal("統率20", Reference.SeichouTypeJoukenNameTbl[25]);
            Assert.Equal(string.Empty, Reference.SeichouTypeJoukenNameTbl[-1]);
            Assert.Equal("不明(44)", Reference.SeichouTypeJoukenNameTbl[44]);
        }

        [Fact]
        public void HeirloomOriginsAreStoredAsEvenCodes()
        {
            // Labels sit on even codes, so odd code 1 falls back to its digits, and GetIDByName
            // returns the even code, 4 here.
            Assert.Equal("南蛮", Reference.KahouSanchiNameTbl[2]);
            Assert.Equal("1", Reference.KahouSanchiNameTbl[1]);
            Assert.Equal(4, Reference.KahouSanchiNameTbl.GetIDByName("明国"));
            Assert.Equal(-1, Reference.KahouSanchiNameTbl.GetIDByName("琉球"));
        }

        [Fact]
        public void GetIdByNameTurnsALabelBackIntoItsCode()
        {
            // Unknown, empty and null names all give -1.
            Assert.Equal(10, Reference.KahouToukyuuNameTbl.GetIDByName("一等"));
            Assert.Equal(-1, Reference.KahouToukyuuNameTbl.GetIDByName(string.Empty));
            Assert.Equal(-1, Reference.KahouToukyuuNameTbl.GetIDByName("零等"));
            Assert.Equal(2, Reference.ChikeiNameTbl.GetIDByName("平地(川)"));
            Assert.Equal(-1, Reference.ChikeiNameTbl.GetIDByName(null));
            Assert.Equal(5, Reference.TokuseiKakuNameTbl.GetIDByName("S"));
        }
    }
}

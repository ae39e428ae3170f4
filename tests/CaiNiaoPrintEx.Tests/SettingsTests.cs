/*
 * Tests that PrinterInitParameter takes its page settings from CaiNiaoPrintEx.ini in the base
 * directory. Values are written through Tool.WriteIni, or into the file directly. xUnit makes a
 * new instance for each test, and the constructor and Dispose both delete the file, so every test
 * starts and ends with no file. The tests cover values read back, the boolean forms IsPrintLogo
 * accepts, and the defaults given for unparsed or missing values.
 */
using System;
using System.IO;
using Xunit;

namespace CaiNiaoPrintEx.Tests
{
    /// <summary>
    /// The page settings read from CaiNiaoPrintEx.ini through Tool; each test removes the file.
    /// </summary>
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// This must be the file PrinterInitParameter reads. The defaults test writes it directly
        /// and expects its values to be used.
        /// </summary>
        private readonly string _iniPath = Path.Combine(Tool.GetBaseDirectory(), "CaiNiaoPrintEx.ini");

        public SettingsTests()
        {
            // File.Delete does not throw when the file does not exist.
            File.Delete(_iniPath);
        }

        public void Dispose()
        {
            File.Delete(_iniPath);
        }

        private static void Write(string key, string value)
        {
            // A return of zero from WriteIni is treated as a failed write.
            Assert.NotEqual(0, Tool.WriteIni("CaiNiaoPrintEx", "CaiNiaoPrintEx", key, value));
        }

        [Fact]
        public void WrittenSettingsAreReadBack()
        {
            Write("Top", "3");
            Write("Left", "4");
            Write("Width", "76");
            Write("Height", "130");
            Write("Copies", "1");
            // Writing Copies a second time replaces the first value, so reading it back gives "2".
            Write("Copies", "2");
            Write("IsPrintLogo", "false");
            Write("SellerDefinitonKey", "MyKey");
            Write("SellerDefinitonConfig", "MyConfig");

            Assert.Equal("2", Tool.ReadIni("CaiNiaoPrintEx", "CaiNiaoPrintEx", "Copies"));
            PrinterInitParameter parameter = new PrinterInitParameter();
            Assert.Equal(3m, parameter.Top);
            Assert.Equal(4m, parameter.Left);
            Assert.Equal(76m, parameter.Width);
            Assert.Equal(130m, parameter.Height);
            Assert.Equal(2, parameter.Copies);
            Assert.False(parameter.IsPrintLogo);
            Assert.Equal("MyKey", parameter.SellerDefinitonKey);
            Assert.Equal("MyConfig", parameter.SellerDefinitonConfig);
        }

        [Theory]
        [InlineData("FALSE", false)]
        [InlineData("1", true)]
        [InlineData("0", false)]
        [InlineData("yes", true)]
        public void IsPrintLogoTakesBooleansAndDigits(string value, bool expected)
        {
            Write("IsPrintLogo", value);

            Assert.Equal(expected, new PrinterInitParameter().IsPrintLogo);
        }

        [Fact]
        public void UnparsedOrMissingValuesGiveTheDefaults()
        {
            // The defaults are read before the file exists, so the SellerDefinitonConfig default
            // can be compared without being written here.
            PrinterInitParameter defaults = new PrinterInitParameter();
            // "abc" and an empty Width cannot be parsed, 2.5 is not an integer, and Height is
            // absent. So the test expects 0, 100, 1 and 180.
            File.WriteAllText(_iniPath, "[CaiNiaoPrintEx]\nTop=abc\nWidth=\nCopies=2.5\n");

            PrinterInitParameter parameter = new PrinterInitParameter();

            Assert.Equal(0m, parameter.Top);
            Assert.Equal(100m, parameter.Width);
            Assert.Equal(180m, parameter.Height);
            Assert.Equal(1, parameter.Copies);
            Assert.True(parameter.IsPrintLogo);
            Assert.Equal("DefaultConfig", parameter.SellerDefinitonKey);
            Assert.Equal(defaults.SellerDefinitonConfig, parameter.SellerDefinitonConfig);
        }
    }
}

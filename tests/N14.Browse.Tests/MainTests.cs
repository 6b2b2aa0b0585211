/*
 * Runs Test.Main.Method01 with Console output captured in a StringWriter, then checks the printed
 * bytes and the exception text.
 */
using System;
using System.IO;
using Xunit;

namespace N14.Browse.Tests
{
    public class MainTests
    {
        [Fact]
        public void Method01PrintsTheBytesThenTheReadPastTheEnd()
        {
            TextWriter saved = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Test.Main.Method01();
            }
            finally
            {
                // This is done in finally so that a throwing Method01 cannot leave later tests
                // writing into this capture.
                Console.SetOut(saved);
            }

            string text = output.ToString();
            Assert.StartsWith("00 00 00 80", text);
            Assert.Contains("System.IndexOutOfRangeException", text);
        }
    }
}

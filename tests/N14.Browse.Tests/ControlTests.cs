/*
 * Checks that Tool.Control.GetControlArrayByName collects an object's fields named with a prefix
 * plus a running number into an array of the fields' type.
 */
using System.Text;
using Xunit;

namespace N14.Browse.Tests
{
    public class ControlTests
    {
        /// <summary>
        /// There is no button4, so a search starting at 1 stops after button3 and never reaches
        /// button5.
        /// </summary>
        private class Window
        {
            public StringBuilder button1 = new StringBuilder("1");
            public StringBuilder button2 = new StringBuilder("2");
            public StringBuilder button3 = new StringBuilder("3");
            public StringBuilder button5 = new StringBuilder("5");
        }

        [Fact]
        public void NumberedFieldsComeBackInOrderAsAnArrayOfTheirType()
        {
            var window = new Window();

            var found = (StringBuilder[])Tool.Control.GetControlArrayByName(window, "button");

            Assert.Equal(new[] { window.button1, window.button2, window.button3 }, found);
        }

        [Fact]
        public void SearchStopsAtEndIndex()
        {
            // Start and end are both 2, so only button2 matches.
            var found = (StringBuilder[])Tool.Control.GetControlArrayByName(new Window(), "button", 2, 2);

            Assert.Single(found);
            Assert.Equal("2", found[0].ToString());
        }

        [Fact]
        public void NullComesBackWhenNoFieldHasTheName()
        {
            Assert.Null(Tool.Control.GetControlArrayByName(new Window(), "dataGrid"));
            // The first field wanted, button4, is missing, so the result is null rather than an
            // empty array.
            Assert.Null(Tool.Control.GetControlArrayByName(new Window(), "button", 4, 10));
        }
    }
}

/*
 * Checks SortHistory, a newest-first list of column sorts capped by the size passed to its
 * constructor. Saving a sort of the column that is already newest replaces that entry instead of
 * adding one.
 */
using System.ComponentModel;
using Xunit;

namespace N14.Browse.Tests
{
    public class SortHistoryTests
    {
        private static SortHistoryData Sort(int column, ListSortDirection direction = ListSortDirection.Ascending)
        {
            return new SortHistoryData() { ColmunID = column, Direction = direction };
        }

        [Fact]
        public void NewestSortComesFirstAndTheOldestIsDropped()
        {
            var history = new SortHistory(2);

            history.Save(Sort(1));
            history.Save(Sort(2));
            // With room for two entries, this third save pushes column 1 off the end.
            history.Save(Sort(3));

            Assert.Equal(2, history.Count);
            Assert.Equal(3, history[0].ColmunID);
            Assert.Equal(2, history[1].ColmunID);
        }

        [Fact]
        public void SortingTheNewestColumnAgainReplacesItsEntry()
        {
            var history = new SortHistory(3);

            history.Save(Sort(1));
            history.Save(Sort(2));
            // Column 2 is already newest, so only its direction changes and Count stays at 2.
            history.Save(Sort(2, ListSortDirection.Descending));

            Assert.Equal(2, history.Count);
            Assert.Equal(2, history[0].ColmunID);
            Assert.Equal(ListSortDirection.Descending, history[0].Direction);
            Assert.Equal(1, history[1].ColmunID);
        }

        /// <summary>
        /// Size 5 keeps five entries, but sizes 0 and 6 each keep only one. In every case the
        /// newest entry, column 6, comes first.
        /// </summary>
        [Theory]
        [InlineData(5, 5)]
        [InlineData(0, 1)]
        [InlineData(6, 1)]
        public void HistoryKeepsAtMostTheSizeItWasMadeWith(int size, int kept)
        {
            var history = new SortHistory(size);

            for (int i = 0; i < 7; i++)
            {
                history.Save(Sort(i));
            }

            Assert.Equal(kept, history.Count);
            Assert.Equal(6, history[0].ColmunID);
        }
    }
}

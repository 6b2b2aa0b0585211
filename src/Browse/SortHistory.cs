/*
 * Keeps the most recent sort columns and directions, newest first, capped at Max entries.
 */
namespace N14.Browse
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// 並び替えヒストリのデータオブジェクト
    /// </summary>
    public class SortHistoryData
    {
        public int ColmunID { get; set; }
        public ListSortDirection Direction { get; set; }
    }

    /// <summary>
    /// 並び替えヒストリ
    /// </summary>
    public class SortHistory
    {
        private List<SortHistoryData> SortHistoryList { get; set; }
        public int Max { get; set; }
        public int Count { get { return this.SortHistoryList.Count; } }

        public SortHistory()
        {
            this.SortHistoryList = new List<SortHistoryData>();
            this.Max = 1;
        }

        public SortHistory(int i)
            : this()
        {
            // Only 1 to 5 is accepted; anything else, such as 0 or 6, leaves Max at 1.
            if (0 < i && i <= 5)
            {
                this.Max = i;
            }
        }

        public SortHistoryData this[int i]
        {
            get
            {
                // An out-of-range index returns null instead of throwing.
                if ((0 <= i) && (i < this.SortHistoryList.Count))
                {
                    return this.SortHistoryList[i];
                }
                else
                {
                    return null;
                }
            }
        }

        public void Save(SortHistoryData data)
        {
            // Only the newest entry is checked, so sorting the same column again replaces it. With
            // Max 2, saving A, B, A gives A, B, A, which is trimmed to A, B.
            if ((this.SortHistoryList.Count != 0) && this.SortHistoryList[0].ColmunID == data.ColmunID)
            {
                this.SortHistoryList.RemoveAt(0);
            }

            this.SortHistoryList.Insert(0, data);

            // Trims from the oldest end.
            while (this.Max < this.Count)
            {
                this.SortHistoryList.RemoveAt(this.Count - 1);
            }
        }
    }
}

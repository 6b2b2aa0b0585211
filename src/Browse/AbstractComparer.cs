/*
 * Provides an IComparer that orders two rows by the columns recorded in a SortHistory. It tries
 * each recorded column in turn until one gives a difference, and subclasses supply the comparison
 * for each single column.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;


namespace N14.Browse
{
    /// <summary>
    /// データ比較用のIComparerの実装クラス。<br/>
    /// 複数ソートの対象となるデータはIDを示すインスタンス変数を持っていなければならない。
    /// </summary>
	public abstract class AbstractComparer : IComparer
    {
        protected delegate int CompareCallback();

        /// <summary>
        /// Only the length of this array is read here, as a bound on the column IDs taken from the
        /// history.
        /// </summary>
        protected CompareCallback[] CompareCallbackArray;

		public abstract int CompareByColmunID(object x, object y, int colmunID, ListSortDirection direction);

        /// <summary>
        /// ソートの履歴を参照・設定します。
        /// </summary>
        protected SortHistory History { get; set; }

        /// <summary>
        /// 比較結果を格納します。
        /// </summary>
        protected int ReturnValue { get; set; }

        protected AbstractComparer(SortHistory sortHistory)
        {
            History = sortHistory;
        }

        #region IComparer メンバ

        /// <param name="x">比較の対象となる最初のオブジェクト。</param>
        /// <param name="y">比較の対象となる 2 番目のオブジェクト。</param>
        /// <returns>x と y を比較した結果</returns>
        public int Compare(object x, object y)
        {
            // Null sorts before any row, and two nulls compare equal, before any column is
            // consulted.
            if (x == null && y == null) return 0;
            if (x == null) return -1;
            if (y == null) return 1;

            // History[0] is the primary key. With a history of column 3 ascending then column 0
            // descending, column 0 decides only when column 3 compares equal.
            for (int i = 0; i < History.Count; i++)
            {
                int colmunID = History[i].ColmunID;
                ListSortDirection direction = History[i].Direction;

                // A column ID larger than the callback count ends the comparison with 0, so later
                // history entries are not tried.
                if (CompareCallbackArray.Length < colmunID)
                {
                    return 0;
                }

                ReturnValue = CompareByColmunID(x, y, colmunID, direction);

                if (ReturnValue != 0)
                    break;
            }
            return ReturnValue;
        }

        #endregion

    }
}

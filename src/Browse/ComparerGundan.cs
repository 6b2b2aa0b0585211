/*
 * Sorts Gundan rows of a grid by one column at a time, in the direction the caller chooses.
 * CompareByColmunID stores the two rows and the direction in properties, picks a callback for the
 * column from a table by column index, and negates the callback's result for descending order.
 * Callbacks for columns that can be unset read the stored direction themselves, so that an unset
 * row ends up after a set one whichever way the column is sorted. X, Y and Direction are
 * overwritten on every call, so the callbacks only give meaningful results when run from
 * CompareByColmunID, one comparison at a time per instance.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace N14.Browse
{
    /// <summary>
    /// グリッド表示行のソートです。
    /// </summary>
    public class ComparerGundan : AbstractComparer
    {
        /// <summary>
        /// Compare の設定値です。
        /// </summary>
        private Gundan X { get; set; }

        /// <summary>
        /// Compare の設定値です。
        /// </summary>
        private Gundan Y { get; set; }

        /// <summary>
        /// ソート順です。
        /// </summary>
        private ListSortDirection Direction { get; set; }

        /// <summary>
        /// クラスを初期化します。
        /// </summary>
        public ComparerGundan(SortHistory sortHistory)
            : base(sortHistory)
        {
            // Each callback's position in this table is the column index that CompareByColmunID
            // receives, so the order must match the grid's column order. Inserting, removing or
            // reordering an entry moves every later column onto a different comparison. An index
            // at or past the end of the table throws IndexOutOfRangeException.
            CompareCallbackArray = new CompareCallback[]
            {
                CmpID,
                CmpSeiryokuName,
                CmpGundanchouName,
                CmpHoushinName,
                CmpIsHoushinKotei,
                CmpKinsen,
                CmpHyourou,
                CmpTeppou,
                CmpGunba,
                CmpInt84,
                CmpHonkyoName,
                CmpSeiryokuName40,
                CmpPtr2_08_KyotenCount,
                CmpPtr2_08_KyotenList,
                CmpPtr2_14_KyotenCount,
                CmpPtr2_14_KyotenList,
                CmpPtr2_88_KyotenCount,
                CmpPtr2_88_KyotenList,
                CmpPtr2_94_BusyouCount,
                CmpPtr2_94_BusyouList,
                CmpAddressHex,
            };
        }

        /// <summary>
        /// 比較を行います。
        /// </summary>
        /// <param name="x">比較値の設定値です。</param>
        /// <param name="y">比較値の設定値です。</param>
        /// <param name="colmunID">列番号です。</param>
        /// <param name="direction">ソート順です。</param>
        public override int CompareByColmunID(object x, object y, int colmunID, ListSortDirection direction)
        {
            // Both arguments must be Gundan rows: with as, any other object becomes null, and the
            // chosen callback then throws NullReferenceException when it reads a member.
            X = x as Gundan;
            Y = y as Gundan;
            // The callbacks take no parameters, so the direction is stored here for the ones that
            // must offset the sign flip applied after them.
            Direction = direction;

            // 関数テーブルによるソート
            ReturnValue = CompareCallbackArray[colmunID]();

            // ソート方向に応じて、返す値を正と負を逆に。
            return (direction != ListSortDirection.Ascending) ? -ReturnValue : ReturnValue;
        }

        private int CmpID()
        {
            // This is a plain difference. For example, IDs 3 and 7 give -4, which puts X first
            // when ascending; descending negates it to 4, which puts X after Y.
            return X.ID - Y.ID;
        }        

        /// <summary>
        /// Orders by the SeiryokuAddress value itself, not by any name text, and treats 0 as unset.
        /// Example with X at 0 and Y set: ascending returns 1, which passes through unchanged, so X
        /// goes after Y. Descending returns -1, which CompareByColmunID negates to 1, so X again
        /// goes after Y. Two unset rows reach the last branch and give 0 - 0 = 0.
        /// </summary>
        private int CmpSeiryokuName()
        {
            // 何も設定しておらず、相手に設定がある場合
            if (X.SeiryokuAddress == 0 && Y.SeiryokuAddress != 0) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (X.SeiryokuAddress != 0 && Y.SeiryokuAddress == 0) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.SeiryokuAddress - Y.SeiryokuAddress; }
        }

        /// <summary>
        /// Null and empty strings both count as unset. Two unset names tie here before the
        /// one-sided checks run, and unset names go last in either direction by the same sign
        /// offset as CmpSeiryokuName. Two set names are compared with string.CompareTo, which uses
        /// the current culture.
        /// </summary>
        private int CmpGundanchouName()
        {
            // 両方とも設定がない場合
            if (string.IsNullOrEmpty(X.GundanchouName) && string.IsNullOrEmpty(Y.GundanchouName)) { return 0; }

            // 何も設定しておらず、相手に設定がある場合
            if (string.IsNullOrEmpty(X.GundanchouName) && !string.IsNullOrEmpty(Y.GundanchouName)) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (!string.IsNullOrEmpty(X.GundanchouName) && string.IsNullOrEmpty(Y.GundanchouName)) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.GundanchouName.CompareTo(Y.GundanchouName); }
        }

        /// <summary>
        /// HoushinAddress is handled like SeiryokuAddress: 0 means unset and goes last in both
        /// directions, and set values are ordered by their raw difference.
        /// </summary>
        private int CmpHoushinName()
        {
            // 何も設定しておらず、相手に設定がある場合
            if (X.HoushinAddress == 0 && Y.HoushinAddress != 0) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (X.HoushinAddress != 0 && Y.HoushinAddress == 0) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.HoushinAddress - Y.HoushinAddress; }
        }

        /// <summary>
        /// Two equal flags tie. Otherwise false sorts before true when ascending. This callback
        /// does not read Direction, so descending simply reverses the order and true rows come
        /// first.
        /// </summary>
        private int CmpIsHoushinKotei()
        {
            // 両方：方針固定
            if (X.IsHoushinKotei.Equals(true) && Y.IsHoushinKotei.Equals(true)) { return 0; }

            // 比較
            else if (X.IsHoushinKotei.Equals(false) && Y.IsHoushinKotei.Equals(false)) { return 0; }

            // 比較
            else if (X.IsHoushinKotei.Equals(false) && Y.IsHoushinKotei.Equals(true)) { return -1; }

            // 比較
            else { return 1; }
        }

        private int CmpKinsen()
        {
            // Kinsen and the plain numeric columns after it have no unset case, so a 0 keeps its
            // ordinary numeric place instead of being moved to the end.
            return X.Kinsen - Y.Kinsen;
        }

        private int CmpHyourou()
        {
            // Same plain difference as CmpKinsen.
            return X.Hyourou - Y.Hyourou;
        }

        private int CmpTeppou()
        {
            // Same plain difference as CmpKinsen.
            return X.Teppou - Y.Teppou;
        }

        private int CmpGunba()
        {
            // Same plain difference as CmpKinsen.
            return X.Gunba - Y.Gunba;
        }

        private int CmpInt84()
        {
            // Same plain difference as CmpKinsen.
            return X.Int84 - Y.Int84;
        }

        /// <summary>
        /// Follows the same string rule as CmpGundanchouName: null or empty goes last in both
        /// directions, and two set values are compared by the current culture.
        /// </summary>
        private int CmpHonkyoName()
        {
            // 両方とも設定がない場合
            if (string.IsNullOrEmpty(X.HonkyoName) && string.IsNullOrEmpty(Y.HonkyoName)) { return 0; }

            // 何も設定しておらず、相手に設定がある場合
            if (string.IsNullOrEmpty(X.HonkyoName) && !string.IsNullOrEmpty(Y.HonkyoName)) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (!string.IsNullOrEmpty(X.HonkyoName) && string.IsNullOrEmpty(Y.HonkyoName)) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.HonkyoName.CompareTo(Y.HonkyoName); }
        }

        /// <summary>
        /// SeiryokuAddress40 is a separate field from SeiryokuAddress but is handled the same way:
        /// 0 is unset and goes last either way, and other values are subtracted.
        /// </summary>
        private int CmpSeiryokuName40()
        {
            // 何も設定しておらず、相手に設定がある場合
            if (X.SeiryokuAddress40 == 0 && Y.SeiryokuAddress40 != 0) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (X.SeiryokuAddress40 != 0 && Y.SeiryokuAddress40 == 0) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.SeiryokuAddress40 - Y.SeiryokuAddress40; }
        }

        private int CmpPtr2_08_KyotenCount()
        {
            // Counts are ordered only as numbers, with no unset handling, so a count of 0 does not
            // move to the end.
            return X.Ptr2_08_KyotenCount - Y.Ptr2_08_KyotenCount;
        }

        /// <summary>
        /// The list is compared as one whole string, so rows are ordered by the first character
        /// that differs, not by how many entries the list holds. Null or empty lists go last in
        /// both directions.
        /// </summary>
        private int CmpPtr2_08_KyotenList()
        {
            // 両方とも設定がない場合
            if (string.IsNullOrEmpty(X.Ptr2_08_KyotenList) && string.IsNullOrEmpty(Y.Ptr2_08_KyotenList)) { return 0; }

            // 何も設定しておらず、相手に設定がある場合
            if (string.IsNullOrEmpty(X.Ptr2_08_KyotenList) && !string.IsNullOrEmpty(Y.Ptr2_08_KyotenList)) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (!string.IsNullOrEmpty(X.Ptr2_08_KyotenList) && string.IsNullOrEmpty(Y.Ptr2_08_KyotenList)) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.Ptr2_08_KyotenList.CompareTo(Y.Ptr2_08_KyotenList); }
        }

        private int CmpPtr2_14_KyotenCount()
        {
            // Plain numeric order, like CmpPtr2_08_KyotenCount.
            return X.Ptr2_14_KyotenCount - Y.Ptr2_14_KyotenCount;
        }

        /// <summary>
        /// Whole-string comparison with empty values last, like CmpPtr2_08_KyotenList.
        /// </summary>
        private int CmpPtr2_14_KyotenList()
        {
            // 両方とも設定がない場合
            if (string.IsNullOrEmpty(X.Ptr2_14_KyotenList) && string.IsNullOrEmpty(Y.Ptr2_14_KyotenList)) { return 0; }

            // 何も設定しておらず、相手に設定がある場合
            if (string.IsNullOrEmpty(X.Ptr2_14_KyotenList) && !string.IsNullOrEmpty(Y.Ptr2_14_KyotenList)) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (!string.IsNullOrEmpty(X.Ptr2_14_KyotenList) && string.IsNullOrEmpty(Y.Ptr2_14_KyotenList)) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.Ptr2_14_KyotenList.CompareTo(Y.Ptr2_14_KyotenList); }
        }

        private int CmpPtr2_88_KyotenCount()
        {
            // Plain numeric order, like CmpPtr2_08_KyotenCount.
            return X.Ptr2_88_KyotenCount - Y.Ptr2_88_KyotenCount;
        }

        /// <summary>
        /// Whole-string comparison with empty values last, like CmpPtr2_08_KyotenList.
        /// </summary>
        private int CmpPtr2_88_KyotenList()
        {
            // 両方とも設定がない場合
            if (string.IsNullOrEmpty(X.Ptr2_88_KyotenList) && string.IsNullOrEmpty(Y.Ptr2_88_KyotenList)) { return 0; }

            // 何も設定しておらず、相手に設定がある場合
            if (string.IsNullOrEmpty(X.Ptr2_88_KyotenList) && !string.IsNullOrEmpty(Y.Ptr2_88_KyotenList)) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (!string.IsNullOrEmpty(X.Ptr2_88_KyotenList) && string.IsNullOrEmpty(Y.Ptr2_88_KyotenList)) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.Ptr2_88_KyotenList.CompareTo(Y.Ptr2_88_KyotenList); }
        }

        private int CmpPtr2_94_BusyouCount()
        {
            // Plain numeric order, like the other count columns.
            return X.Ptr2_94_BusyouCount - Y.Ptr2_94_BusyouCount;
        }

        /// <summary>
        /// Whole-string comparison with empty values last, like the other list columns.
        /// </summary>
        private int CmpPtr2_94_BusyouList()
        {
            // 両方とも設定がない場合
            if (string.IsNullOrEmpty(X.Ptr2_94_BusyouList) && string.IsNullOrEmpty(Y.Ptr2_94_BusyouList)) { return 0; }

            // 何も設定しておらず、相手に設定がある場合
            if (string.IsNullOrEmpty(X.Ptr2_94_BusyouList) && !string.IsNullOrEmpty(Y.Ptr2_94_BusyouList)) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (!string.IsNullOrEmpty(X.Ptr2_94_BusyouList) && string.IsNullOrEmpty(Y.Ptr2_94_BusyouList)) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.Ptr2_94_BusyouList.CompareTo(Y.Ptr2_94_BusyouList); }
        }

        private int CmpAddressHex()
        {
            // The last column orders rows by their raw Address value, with no unset case.
            return X.Address - Y.Address;
        }
    }
}

/*
 * Sorts Butai rows of a grid by a chosen column and direction. CompareByColmunID keeps the two
 * rows and the direction in properties, runs the callback found at the column's index in a table,
 * and negates the callback's result when the direction is not ascending. Text and address columns
 * that can be unset read the stored direction so that unset rows stay at the end in both
 * directions. Numeric columns are ordered by plain difference and are simply reversed for
 * descending order. The shared properties are rewritten on every call, so callbacks work only
 * inside CompareByColmunID and one comparison at a time.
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
    public class ComparerButai : AbstractComparer
    {
        /// <summary>
        /// Compare の設定値です。
        /// </summary>
        private Butai X { get; set; }

        /// <summary>
        /// Compare の設定値です。
        /// </summary>
        private Butai Y { get; set; }

        /// <summary>
        /// ソート順です。
        /// </summary>
        private ListSortDirection Direction { get; set; }

        /// <summary>
        /// クラスを初期化します。
        /// </summary>
        public ComparerButai(SortHistory sortHistory)
            : base(sortHistory)
        {
            // The index of each entry is the grid column number passed to CompareByColmunID, so
            // this order must match the column order. Adding or removing an entry in the middle
            // moves every later column onto the wrong comparison. A column index beyond the table
            // throws IndexOutOfRangeException.
            CompareCallbackArray = new CompareCallback[]
            {
                CmpID,
                CmpGundanName,
                CmpSyozokuKyotenName,
                CmpName,
                CmpMokuhyouName1,
                CmpMokuhyouName2,
                CmpPtr2_048_HenseiBusyouCount,
                CmpHenseiBusyouList,
                CmpHeisuu,
                CmpHeisuuMax,
                CmpHyourouNissuu,
                CmpGunba,
                CmpTeppou,
                CmpPtr2_054_HoryoCount,
                CmpHoryoList,
                CmpInt02C,
                CmpPointX,
                CmpPointY,
                CmpDirection1,
                CmpDirection2,
                CmpPtr01C_ButaiList,
                CmpPtr030_ButaiList,
                CmpByte128,
                CmpByte129,
                CmpByte12A,
                CmpByte12B,
                CmpInt130,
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
            // Both arguments must be Butai rows. With as, a different type becomes null, and the
            // callback then throws NullReferenceException on its first member access.
            X = x as Butai;
            Y = y as Butai;
            // Stored for the callbacks that offset the descending sign flip applied below, so that
            // their unset rows still land last.
            Direction = direction;

            // 関数テーブルによるソート
            ReturnValue = CompareCallbackArray[colmunID]();

            // ソート方向に応じて、返す値を正と負を逆に。
            return (direction != ListSortDirection.Ascending) ? -ReturnValue : ReturnValue;
        }

        private int CmpID()
        {
            // A plain difference: IDs 10 and 4 give 6, so X goes after Y when ascending and before
            // Y when descending.
            return X.ID - Y.ID;
        }

        /// <summary>
        /// Orders by GundanAddress, with 0 meaning unset. When X is unset and Y is set, ascending
        /// returns 1, so X goes after Y. Descending returns -1, which is negated to 1, so X still
        /// goes after Y. When both are unset, the final branch gives 0.
        /// </summary>
        private int CmpGundanName()
        {
            // 何も設定しておらず、相手に設定がある場合
            if (X.GundanAddress == 0 && Y.GundanAddress != 0) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (X.GundanAddress != 0 && Y.GundanAddress == 0) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.GundanAddress - Y.GundanAddress; }
        }

        /// <summary>
        /// Null and empty both count as unset. Two unset rows tie at once. One unset row goes last
        /// in either direction by the same sign offset as CmpGundanName. Two set names are compared
        /// by string.CompareTo under the current culture.
        /// </summary>
        private int CmpSyozokuKyotenName()
        {
            // 両方とも設定がない場合
            if (string.IsNullOrEmpty(X.SyozokuKyotenName) && string.IsNullOrEmpty(Y.SyozokuKyotenName)) { return 0; }

            // 何も設定しておらず、相手に設定がある場合
            if (string.IsNullOrEmpty(X.SyozokuKyotenName) && !string.IsNullOrEmpty(Y.SyozokuKyotenName)) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (!string.IsNullOrEmpty(X.SyozokuKyotenName) && string.IsNullOrEmpty(Y.SyozokuKyotenName)) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.SyozokuKyotenName.CompareTo(Y.SyozokuKyotenName); }
        }

        /// <summary>
        /// Same string rule as CmpSyozokuKyotenName, applied to Name.
        /// </summary>
        private int CmpName()
        {
            // 両方とも設定がない場合
            if (string.IsNullOrEmpty(X.Name) && string.IsNullOrEmpty(Y.Name)) { return 0; }

            // 何も設定しておらず、相手に設定がある場合
            if (string.IsNullOrEmpty(X.Name) && !string.IsNullOrEmpty(Y.Name)) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (!string.IsNullOrEmpty(X.Name) && string.IsNullOrEmpty(Y.Name)) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.Name.CompareTo(Y.Name); }
        }

        /// <summary>
        /// Same string rule as CmpSyozokuKyotenName, applied to MokuhyouName1.
        /// </summary>
        private int CmpMokuhyouName1()
        {
            // 両方とも設定がない場合
            if (string.IsNullOrEmpty(X.MokuhyouName1) && string.IsNullOrEmpty(Y.MokuhyouName1)) { return 0; }

            // 何も設定しておらず、相手に設定がある場合
            if (string.IsNullOrEmpty(X.MokuhyouName1) && !string.IsNullOrEmpty(Y.MokuhyouName1)) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (!string.IsNullOrEmpty(X.MokuhyouName1) && string.IsNullOrEmpty(Y.MokuhyouName1)) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.MokuhyouName1.CompareTo(Y.MokuhyouName1); }
        }

        /// <summary>
        /// Same string rule again, applied to MokuhyouName2, which is compared separately from
        /// MokuhyouName1.
        /// </summary>
        private int CmpMokuhyouName2()
        {
            // 両方とも設定がない場合
            if (string.IsNullOrEmpty(X.MokuhyouName2) && string.IsNullOrEmpty(Y.MokuhyouName2)) { return 0; }

            // 何も設定しておらず、相手に設定がある場合
            if (string.IsNullOrEmpty(X.MokuhyouName2) && !string.IsNullOrEmpty(Y.MokuhyouName2)) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (!string.IsNullOrEmpty(X.MokuhyouName2) && string.IsNullOrEmpty(Y.MokuhyouName2)) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.MokuhyouName2.CompareTo(Y.MokuhyouName2); }
        }

        private int CmpPtr2_048_HenseiBusyouCount()
        {
            // The count is ordered only as a number, so a count of 0 is not moved to the end the
            // way an empty list is.
            return X.Ptr2_048_HenseiBusyouCount - Y.Ptr2_048_HenseiBusyouCount;
        }

        /// <summary>
        /// The list is compared as one whole string: ordering follows the first differing
        /// character, not the number of entries. Null or empty lists go last in both directions.
        /// </summary>
        private int CmpHenseiBusyouList()
        {
            // 両方とも設定がない場合
            if (string.IsNullOrEmpty(X.HenseiBusyouList) && string.IsNullOrEmpty(Y.HenseiBusyouList)) { return 0; }

            // 何も設定しておらず、相手に設定がある場合
            if (string.IsNullOrEmpty(X.HenseiBusyouList) && !string.IsNullOrEmpty(Y.HenseiBusyouList)) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (!string.IsNullOrEmpty(X.HenseiBusyouList) && string.IsNullOrEmpty(Y.HenseiBusyouList)) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.HenseiBusyouList.CompareTo(Y.HenseiBusyouList); }
        }

        private int CmpHeisuu()
        {
            // Heisuu, HeisuuMax, HyourouNissuu, Gunba and Teppou are all plain differences with no
            // unset case, so a 0 takes its ordinary numeric place.
            return X.Heisuu - Y.Heisuu;
        }

        private int CmpHeisuuMax()
        {
            // Plain numeric difference, like CmpHeisuu.
            return X.HeisuuMax - Y.HeisuuMax;
        }

        private int CmpHyourouNissuu()
        {
            // Plain numeric difference, like CmpHeisuu.
            return X.HyourouNissuu - Y.HyourouNissuu;
        }

        private int CmpGunba()
        {
            return X.Gunba - Y.Gunba;
        }

        private int CmpTeppou()
        {
            return X.Teppou - Y.Teppou;
        }

        private int CmpPtr2_054_HoryoCount()
        {
            // Plain numeric order with no unset case, like CmpPtr2_048_HenseiBusyouCount.
            return X.Ptr2_054_HoryoCount - Y.Ptr2_054_HoryoCount;
        }

        /// <summary>
        /// Whole-string comparison with empty values last, like CmpHenseiBusyouList.
        /// </summary>
        private int CmpHoryoList()
        {
            // 両方とも設定がない場合
            if (string.IsNullOrEmpty(X.HoryoList) && string.IsNullOrEmpty(Y.HoryoList)) { return 0; }

            // 何も設定しておらず、相手に設定がある場合
            if (string.IsNullOrEmpty(X.HoryoList) && !string.IsNullOrEmpty(Y.HoryoList)) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (!string.IsNullOrEmpty(X.HoryoList) && string.IsNullOrEmpty(Y.HoryoList)) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.HoryoList.CompareTo(Y.HoryoList); }
        }

        private int CmpInt02C()
        {
            // Plain numeric difference; this column and those up to CmpDirection2 have no unset
            // case.
            return X.Int02C - Y.Int02C;
        }

        private int CmpPointX()
        {
            // PointX and PointY are separate columns, so sorting on one leaves rows with equal
            // values in whatever order the sort routine gives them.
            return X.PointX - Y.PointX;
        }

        private int CmpPointY()
        {
            return X.PointY - Y.PointY;
        }

        /// <summary>
        /// Direction1 and Direction2 are read from the row; they are separate from the Direction
        /// property, which holds the sort order.
        /// </summary>
        private int CmpDirection1()
        {
            return X.Direction1 - Y.Direction1;
        }

        private int CmpDirection2()
        {
            return X.Direction2 - Y.Direction2;
        }

        /// <summary>
        /// Whole-string comparison with empty values last, like the other list columns.
        /// </summary>
        private int CmpPtr01C_ButaiList()
        {
            // 両方とも設定がない場合
            if (string.IsNullOrEmpty(X.Ptr01C_ButaiList) && string.IsNullOrEmpty(Y.Ptr01C_ButaiList)) { return 0; }

            // 何も設定しておらず、相手に設定がある場合
            if (string.IsNullOrEmpty(X.Ptr01C_ButaiList) && !string.IsNullOrEmpty(Y.Ptr01C_ButaiList)) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (!string.IsNullOrEmpty(X.Ptr01C_ButaiList) && string.IsNullOrEmpty(Y.Ptr01C_ButaiList)) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.Ptr01C_ButaiList.CompareTo(Y.Ptr01C_ButaiList); }
        }

        /// <summary>
        /// Same rule as CmpPtr01C_ButaiList, applied to Ptr030_ButaiList.
        /// </summary>
        private int CmpPtr030_ButaiList()
        {
            // 両方とも設定がない場合
            if (string.IsNullOrEmpty(X.Ptr030_ButaiList) && string.IsNullOrEmpty(Y.Ptr030_ButaiList)) { return 0; }

            // 何も設定しておらず、相手に設定がある場合
            if (string.IsNullOrEmpty(X.Ptr030_ButaiList) && !string.IsNullOrEmpty(Y.Ptr030_ButaiList)) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (!string.IsNullOrEmpty(X.Ptr030_ButaiList) && string.IsNullOrEmpty(Y.Ptr030_ButaiList)) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.Ptr030_ButaiList.CompareTo(Y.Ptr030_ButaiList); }
        }

        private int CmpByte128()
        {
            // Plain differences from here through CmpInt130, with no unset case.
            return X.Byte128 - Y.Byte128;
        }

        private int CmpByte129()
        {
            return X.Byte129 - Y.Byte129;
        }

        private int CmpByte12A()
        {
            return X.Byte12A - Y.Byte12A;
        }

        private int CmpByte12B()
        {
            return X.Byte12B - Y.Byte12B;
        }

        private int CmpInt130()
        {
            return X.Int130 - Y.Int130;
        }

        private int CmpAddressHex()
        {
            // The last column orders rows by their raw Address value.
            return X.Address - Y.Address;
        }
    }
}

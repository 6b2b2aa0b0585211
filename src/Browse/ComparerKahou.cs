/*
 * Sorts Kahou rows of a grid by a chosen column and direction. CompareByColmunID stores both rows
 * and the direction, calls the callback found at the column's index in a table, and negates its
 * result for descending order. Text and address columns treat empty or 0 as unset and read the
 * stored direction so that unset rows stay last both ways. Bit-flag columns put false before true,
 * and ID and byte columns use plain differences, all simply reversed for descending order. The
 * stored properties are replaced on every call, so the callbacks only work inside
 * CompareByColmunID.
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
    public class ComparerKahou : AbstractComparer
    {
        /// <summary>
        /// Compare の設定値です。
        /// </summary>
        private Kahou X { get; set; }

        /// <summary>
        /// Compare の設定値です。
        /// </summary>
        private Kahou Y { get; set; }

        /// <summary>
        /// ソート順です。
        /// </summary>
        private ListSortDirection Direction { get; set; }

        /// <summary>
        /// クラスを初期化します。
        /// </summary>
        public ComparerKahou(SortHistory sortHistory)
            : base(sortHistory)
        {
            // Each entry's index is the grid column number passed to CompareByColmunID. The order
            // must track the column order, and an index past the end throws
            // IndexOutOfRangeException.
            CompareCallbackArray = new CompareCallback[]
            {
                CmpID,
                CmpName,
                CmpYomi,
                CmpSyuruiSyousaiID,
                CmpSyuruiName,
                CmpToukyuuName,
                CmpSanchiName,
                CmpHoyuuSeiryokuName,
                CmpHoyuuBusyouName,
                CmpB0_44,
                CmpB4_44,
                CmpB5_44,
                CmpB6_44,
                CmpB7_44,
                CmpByte45,
                CmpByte46,
                CmpByte47,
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
            // Both arguments must be Kahou rows: as yields null for any other object, and the
            // callback then throws NullReferenceException.
            X = x as Kahou;
            Y = y as Kahou;
            // Used by callbacks that offset the sign flip below, so that unset rows end up last in
            // either direction.
            Direction = direction;

            // 関数テーブルによるソート
            ReturnValue = CompareCallbackArray[colmunID]();

            // ソート方向に応じて、返す値を正と負を逆に。
            return (direction != ListSortDirection.Ascending) ? -ReturnValue : ReturnValue;
        }

        private int CmpID()
        {
            // A plain difference: IDs 8 and 1 give 7, so X goes after Y ascending and before Y
            // descending.
            return X.ID - Y.ID;
        }

        /// <summary>
        /// Orders rows by Yomi, with the same steps as CmpYomi, so this column and the Yomi column
        /// sort the same way.
        /// </summary>
        private int CmpName()
        {
            // 両方とも設定がない場合
            if (string.IsNullOrEmpty(X.Yomi) && string.IsNullOrEmpty(Y.Yomi)) { return 0; }

            // 何も設定しておらず、相手に設定がある場合
            if (string.IsNullOrEmpty(X.Yomi) && !string.IsNullOrEmpty(Y.Yomi)) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (!string.IsNullOrEmpty(X.Yomi) && string.IsNullOrEmpty(Y.Yomi)) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.Yomi.CompareTo(Y.Yomi); }
        }

        /// <summary>
        /// Null or empty Yomi counts as unset, and two unset values tie. When only X is unset,
        /// ascending returns 1 and descending returns -1, which is negated to 1, so X goes after Y
        /// both ways. Set values are compared by string.CompareTo under the current culture.
        /// </summary>
        private int CmpYomi()
        {
            // 両方とも設定がない場合
            if (string.IsNullOrEmpty(X.Yomi) && string.IsNullOrEmpty(Y.Yomi)) { return 0; }

            // 何も設定しておらず、相手に設定がある場合
            if (string.IsNullOrEmpty(X.Yomi) && !string.IsNullOrEmpty(Y.Yomi)) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (!string.IsNullOrEmpty(X.Yomi) && string.IsNullOrEmpty(Y.Yomi)) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.Yomi.CompareTo(Y.Yomi); }
        }

        private int CmpSyuruiSyousaiID()
        {
            // Plain numeric difference with no unset case.
            return X.SyuruiSyousaiID - Y.SyuruiSyousaiID;
        }

        private int CmpSyuruiName()
        {
            // The name column is ordered by SyuruiID, so rows follow ID order rather than
            // alphabetical order.
            return X.SyuruiID - Y.SyuruiID;
        }

        private int CmpToukyuuName()
        {
            // Ordered by ToukyuuID, like CmpSyuruiName.
            return X.ToukyuuID - Y.ToukyuuID;
        }

        private int CmpSanchiName()
        {
            // Ordered by SanchiID, like CmpSyuruiName.
            return X.SanchiID - Y.SanchiID;
        }

        /// <summary>
        /// Orders by HoyuuSeiryokuAddress, with 0 meaning unset and placed last in both directions;
        /// other values are subtracted.
        /// </summary>
        private int CmpHoyuuSeiryokuName()
        {
            // 何も設定しておらず、相手に設定がある場合
            if (X.HoyuuSeiryokuAddress == 0 && Y.HoyuuSeiryokuAddress != 0) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (X.HoyuuSeiryokuAddress != 0 && Y.HoyuuSeiryokuAddress == 0) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.HoyuuSeiryokuAddress - Y.HoyuuSeiryokuAddress; }
        }

        /// <summary>
        /// Same rule as CmpHoyuuSeiryokuName, applied to HoyuuBusyouAddress.
        /// </summary>
        private int CmpHoyuuBusyouName()
        {
            // 何も設定しておらず、相手に設定がある場合
            if (X.HoyuuBusyouAddress == 0 && Y.HoyuuBusyouAddress != 0) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (X.HoyuuBusyouAddress != 0 && Y.HoyuuBusyouAddress == 0) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.HoyuuBusyouAddress - Y.HoyuuBusyouAddress; }
        }

        /// <summary>
        /// Equal flags tie, and false comes before true when ascending. Direction is not read here,
        /// so descending puts true rows first.
        /// </summary>
        private int CmpB0_44()
        {
            // 両方：0bit目ON
            if (X.B0_44.Equals(true) && Y.B0_44.Equals(true)) { return 0; }

            // 比較
            else if (X.B0_44.Equals(false) && Y.B0_44.Equals(false)) { return 0; }

            // 比較
            else if (X.B0_44.Equals(false) && Y.B0_44.Equals(true)) { return -1; }

            // 比較
            else { return 1; }
        }

        /// <summary>
        /// Same flag rule as CmpB0_44.
        /// </summary>
        private int CmpB4_44()
        {
            // 両方：4bit目ON
            if (X.B4_44.Equals(true) && Y.B4_44.Equals(true)) { return 0; }

            // 比較
            else if (X.B4_44.Equals(false) && Y.B4_44.Equals(false)) { return 0; }

            // 比較
            else if (X.B4_44.Equals(false) && Y.B4_44.Equals(true)) { return -1; }

            // 比較
            else { return 1; }
        }

        /// <summary>
        /// Same flag rule as CmpB0_44.
        /// </summary>
        private int CmpB5_44()
        {
            // 両方：5bit目ON
            if (X.B5_44.Equals(true) && Y.B5_44.Equals(true)) { return 0; }

            // 比較
            else if (X.B5_44.Equals(false) && Y.B5_44.Equals(false)) { return 0; }

            // 比較
            else if (X.B5_44.Equals(false) && Y.B5_44.Equals(true)) { return -1; }

            // 比較
            else { return 1; }
        }

        /// <summary>
        /// Same flag rule as CmpB0_44.
        /// </summary>
        private int CmpB6_44()
        {
            // 両方：6bit目ON
            if (X.B6_44.Equals(true) && Y.B6_44.Equals(true)) { return 0; }

            // 比較
            else if (X.B6_44.Equals(false) && Y.B6_44.Equals(false)) { return 0; }

            // 比較
            else if (X.B6_44.Equals(false) && Y.B6_44.Equals(true)) { return -1; }

            // 比較
            else { return 1; }
        }

        /// <summary>
        /// Same flag rule as CmpB0_44.
        /// </summary>
        private int CmpB7_44()
        {
            // 両方：7bit目ON
            if (X.B7_44.Equals(true) && Y.B7_44.Equals(true)) { return 0; }

            // 比較
            else if (X.B7_44.Equals(false) && Y.B7_44.Equals(false)) { return 0; }

            // 比較
            else if (X.B7_44.Equals(false) && Y.B7_44.Equals(true)) { return -1; }

            // 比較
            else { return 1; }
        }

        private int CmpByte45()
        {
            // Plain differences for Byte45 through Byte47, with no unset case.
            return X.Byte45 - Y.Byte45;
        }

        private int CmpByte46()
        {
            return X.Byte46 - Y.Byte46;
        }

        private int CmpByte47()
        {
            return X.Byte47 - Y.Byte47;
        }

        private int CmpAddressHex()
        {
            // The last column orders rows by their raw Address value.
            return X.Address - Y.Address;
        }
    }
}

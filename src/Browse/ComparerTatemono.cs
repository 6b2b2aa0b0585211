/*
 * Sorts Tatemono rows of a grid by a chosen column and direction. CompareByColmunID stores both
 * rows and the direction, runs the callback at the column's index in a table, and negates the
 * result for descending order. Address and index columns treat 0 as unset and read the stored
 * direction, so that unset rows stay last both ways. All other columns are plain numeric
 * differences.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace N14.Browse
{
    /// <summary>
    /// グリッド表示行のソートです。
    /// </summary>
    public class ComparerTatemono : AbstractComparer
    {
        /// <summary>
        /// Compare の設定値です。
        /// </summary>
        private Tatemono X { get; set; }

        /// <summary>
        /// Compare の設定値です。
        /// </summary>
        private Tatemono Y { get; set; }

        /// <summary>
        /// ソート順です。
        /// </summary>
        private ListSortDirection Direction { get; set; }

        /// <summary>
        /// クラスを初期化します。
        /// </summary>
        public ComparerTatemono(SortHistory sortHistory)
            : base(sortHistory)
        {
            // Positions here are the grid column numbers given to CompareByColmunID, so this order
            // must follow the column order exactly. An index past the end throws
            // IndexOutOfRangeException.
            CompareCallbackArray = new CompareCallback[]
            {
                CmpID,
                CmpKuniName,
                CmpKyotenName,
                CmpShisetsuName,
                CmpTaikyuuNow,
                CmpInt08,
                CmpInt0C,
                CmpCaptionX,
                CmpCaptionY,
                CmpByte14,
                CmpByte15,
                CmpByte16,
                CmpByte17,
                CmpShort1E,
                CmpSByte20,
                CmpByte21,
                CmpByte22,
                CmpByte23,
                CmpByte24,
                CmpByte25,
                CmpByte26,
                CmpByte27,
                CmpShort2C,
                CmpShort2E,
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
            // Both arguments must be Tatemono rows: as turns any other object into null, and the
            // callback then throws NullReferenceException.
            X = x as Tatemono;
            Y = y as Tatemono;
            // Kept for the callbacks that offset the descending sign flip, so that their unset
            // rows remain at the end.
            Direction = direction;

            // 関数テーブルによるソート
            ReturnValue = CompareCallbackArray[colmunID]();

            // ソート方向に応じて、返す値を正と負を逆に。
            return (direction != ListSortDirection.Ascending) ? -ReturnValue : ReturnValue;
        }

        private int CmpID()
        {
            // For example, IDs 2 and 5 give -3, so X comes first ascending; descending negates it
            // to 3, so X comes after Y.
            return X.ID - Y.ID;
        }

        /// <summary>
        /// Orders by KuniAddress, with 0 meaning unset. Ascending returns 1 when only X is unset,
        /// so X goes after Y. Descending returns -1, which becomes 1 after negation, so X still
        /// goes after Y.
        /// </summary>
        private int CmpKuniName()
        {
            // 何も設定しておらず、相手に設定がある場合
            if (X.KuniAddress == 0 && Y.KuniAddress != 0) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (X.KuniAddress != 0 && Y.KuniAddress == 0) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.KuniAddress - Y.KuniAddress; }
        }

        private int CmpKyotenName()
        {
            // This column is ordered by the value that YousyoTbl.GetSortIndexByKyotenAddress
            // returns for each row's KyotenAddress, not by the address itself. A result of 0 is
            // treated as unset below.
            int x = Reference.YousyoTbl.GetSortIndexByKyotenAddress(X.KyotenAddress);
            int y = Reference.YousyoTbl.GetSortIndexByKyotenAddress(Y.KyotenAddress);

            // 何も設定しておらず、相手に設定がある場合
            if (x == 0 && y != 0) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (x != 0 && y == 0) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return x - y; }
        }

        /// <summary>
        /// ShisetsuAddress follows the same rule as CmpKuniName: 0 goes last either way, and other
        /// values are ordered by raw difference.
        /// </summary>
        private int CmpShisetsuName()
        {
            // 何も設定しておらず、相手に設定がある場合
            if (X.ShisetsuAddress == 0 && Y.ShisetsuAddress != 0) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }

            // 設定があり、相手に設定がない場合
            else
                if (X.ShisetsuAddress != 0 && Y.ShisetsuAddress == 0) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }

            // 比較
            else { return X.ShisetsuAddress - Y.ShisetsuAddress; }
        }

        private int CmpTaikyuuNow()
        {
            // Plain differences from here to the end, with no unset case, so 0 and negative values
            // keep their numeric place.
            return X.TaikyuuNow - Y.TaikyuuNow;
        }

        private int CmpInt08()
        {
            return X.Int08 - Y.Int08;
        }

        private int CmpInt0C()
        {
            return X.Int0C - Y.Int0C;
        }

        private int CmpCaptionX()
        {
            // CaptionX and CaptionY are separate columns, and each is ordered on its own.
            return X.CaptionX - Y.CaptionX;
        }

        private int CmpCaptionY()
        {
            return X.CaptionY - Y.CaptionY;
        }

        private int CmpByte14()
        {
            // Plain difference, like the columns before it; the Byte columns up to CmpByte17
            // follow the same pattern.
            return X.Byte14 - Y.Byte14;
        }

        private int CmpByte15()
        {
            return X.Byte15 - Y.Byte15;
        }

        private int CmpByte16()
        {
            return X.Byte16 - Y.Byte16;
        }

        private int CmpByte17()
        {
            return X.Byte17 - Y.Byte17;
        }

        private int CmpShort1E()
        {
            // Plain difference, like CmpByte14.
            return X.Short1E - Y.Short1E;
        }

        private int CmpSByte20()
        {
            // Plain difference, so a negative SByte20 sorts before 0 when ascending.
            return X.SByte20 - Y.SByte20;
        }

        private int CmpByte21()
        {
            return X.Byte21 - Y.Byte21;
        }

        private int CmpByte22()
        {
            return X.Byte22 - Y.Byte22;
        }

        private int CmpByte23()
        {
            return X.Byte23 - Y.Byte23;
        }

        private int CmpByte24()
        {
            return X.Byte24 - Y.Byte24;
        }

        private int CmpByte25()
        {
            return X.Byte25 - Y.Byte25;
        }

        private int CmpByte26()
        {
            return X.Byte26 - Y.Byte26;
        }

        private int CmpByte27()
        {
            return X.Byte27 - Y.Byte27;
        }

        private int CmpShort2C()
        {
            // Plain difference; CmpShort2E follows the same pattern.
            return X.Short2C - Y.Short2C;
        }

        private int CmpShort2E()
        {
            return X.Short2E - Y.Short2E;
        }

        private int CmpAddressHex()
        {
            // The last column orders rows by their raw Address value.
            return X.Address - Y.Address;
        }
    }
}

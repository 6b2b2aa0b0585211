/*
 * Orders the rows of the Kuni table for a list column, in the same way as the other table
 * comparers. CompareByColmunID casts both rows, records the direction, and dispatches to the
 * method at the column's index in CompareCallbackArray, negating its result for descending order.
 * Reading columns push empty values to the end. The linked-region column groups rows by the region
 * address they point to, and rows with no link (address 0) always go to the end.
 */
using System;
using System.ComponentModel;

namespace N14.Browse
{
    public class ComparerKuni : AbstractComparer
    {
        private Kuni X { get; set; }
        private Kuni Y { get; set; }
        private ListSortDirection Direction { get; set; }

        public ComparerKuni(SortHistory sortHistory) : base(sortHistory)
        {
            // The order here must match the list's columns: index 3 is the region column and index
            // 16 the address column.
            this.CompareCallbackArray = new CompareCallback[]
            {
                this.CompareID,
                this.CompareName,
                this.CompareYomi,
                this.CompareChihouName,
                this.CompareKuniIdxCount,
                this.CompareKyotenIdxCount,
                this.CompareYousyoIdxCount,
                this.CompareInt32_14,
                this.CompareInt32_20,
                this.CompareInt32_30,
                this.CompareInt32_34,
                this.CompareByte_38,
                this.CompareSByte_57,
                this.CompareInt32_60,
                this.CompareInt32_70,
                this.CompareInt32_7C,
                this.CompareAddressHex,
            };
        }

        public override int CompareByColmunID(object x, object y, int colmunID, ListSortDirection direction)
        {
            // Both arguments must be Kuni rows, because the column methods dereference X and Y
            // directly.
            this.X = x as Kuni;
            this.Y = y as Kuni;
           
            this.Direction = direction;
            
            this.ReturnValue = this.CompareCallbackArray[colmunID]();
            if (direction == ListSortDirection.Descending)
            {
                return -this.ReturnValue;
            }

            return this.ReturnValue;
        }

        private int CompareID()
        {
            return X.ID - Y.ID;
        }

        private int CompareName()
        {
            // Uses Yomi rather than Name, so the name column sorts by reading, the same as column
            // 2.
            if (string.IsNullOrEmpty(X.Yomi) && string.IsNullOrEmpty(Y.Yomi))
            {
                return 0;
            }
            if (!string.IsNullOrEmpty(X.Yomi))
            {
                if (!string.IsNullOrEmpty(Y.Yomi))
                {
                    return X.Yomi.CompareTo(Y.Yomi);
                }
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            }
            return (Direction == ListSortDirection.Ascending) ? 1 : -1;
        }

        private int CompareYomi()
        {
            if (string.IsNullOrEmpty(X.Yomi) && string.IsNullOrEmpty(Y.Yomi))
            {
                return 0;
            }
            if (!string.IsNullOrEmpty(X.Yomi))
            {
                if (!string.IsNullOrEmpty(Y.Yomi))
                {
                    return X.Yomi.CompareTo(Y.Yomi);
                }
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            }
            return (Direction == ListSortDirection.Ascending) ? 1 : -1;
        }

        private int CompareChihouName()
        {
            // A zero address counts as "no region". Example: X at 0 and Y at 5 gives 1 in
            // Ascending and -1 in Descending, which the caller negates to 1, so X sorts after Y
            // either way.
            if (X.ChihouAddress == 0 && Y.ChihouAddress != 0)
            {
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;
            }
            if (X.ChihouAddress != 0 && Y.ChihouAddress == 0)
            {
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            }
            // Both linked, or both zero: the difference orders linked rows by the address of their
            // region rather than by the region's name text, and two zeros tie.
            return X.ChihouAddress - Y.ChihouAddress;
        }

        private int CompareKuniIdxCount()
        {
            return X.KuniIdxCount - Y.KuniIdxCount;
        }

        private int CompareKyotenIdxCount()
        {
            return X.KyotenIdxCount - Y.KyotenIdxCount;
        }

        private int CompareYousyoIdxCount()
        {
            return X.YousyoIdxCount - Y.YousyoIdxCount;
        }

        private int CompareInt32_14()
        {
            return X.Int32_14 - Y.Int32_14;
        }

        private int CompareInt32_20()
        {
            return X.Int32_20 - Y.Int32_20;
        }

        private int CompareInt32_30()
        {
            return X.Int32_30 - Y.Int32_30;
        }

        private int CompareInt32_34()
        {
            return X.Int32_34 - Y.Int32_34;
        }

        private int CompareByte_38()
        {
            // The byte and sbyte operands widen to int before subtracting, so the result stays
            // small, from -255 to 255, and never wraps.
            return X.Byte_38 - Y.Byte_38;
        }

        private int CompareSByte_57()
        {
            return X.SByte_57 - Y.SByte_57;
        }

        private int CompareInt32_60()
        {
            return X.Int32_60 - Y.Int32_60;
        }

        private int CompareInt32_70()
        {
            return X.Int32_70 - Y.Int32_70;
        }


        private int CompareInt32_7C()
        {
            return X.Int32_7C - Y.Int32_7C;
        }

        private int CompareAddressHex()
        {
            return X.Address - Y.Address;
        }
    }
}

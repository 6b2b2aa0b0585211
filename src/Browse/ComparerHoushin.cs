/*
 * Orders the rows of the Houshin (policy) table for a list column. CompareByColmunID stores both
 * rows and the sort direction, runs the method at the column's position in CompareCallbackArray,
 * and negates the result when sorting descending. Only the name column needs special handling:
 * empty names stay after named rows in both directions. The eight byte columns and the address
 * column are compared by integer difference.
 */
using System;
using System.ComponentModel;

namespace N14.Browse
{
    public class ComparerHoushin : AbstractComparer
    {
        private Houshin X { get; set; }
        private Houshin Y { get; set; }
        private ListSortDirection Direction { get; set; }

        public ComparerHoushin(SortHistory sortHistory) : base(sortHistory)
        {
            // The eight byte columns come in field order between the name column and the address
            // column; the array indices must match the list's column indices.
            this.CompareCallbackArray = new CompareCallback[]
            {
                this.CompareID,
                this.CompareName,
                this.CompareByte_14,
                this.CompareByte_15,
                this.CompareByte_16,
                this.CompareByte_17,
                this.CompareByte_18,
                this.CompareByte_19,
                this.CompareByte_1A,
                this.CompareByte_1B,
                this.CompareAddressHex
            };
        }

        public override int CompareByColmunID(object x, object y, int colmunID, ListSortDirection direction)
        {
            // Both arguments must be Houshin rows, since the column methods dereference X and Y
            // directly.
            this.X = x as Houshin;
            this.Y = y as Houshin;
           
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
            // Two empty names tie; one empty name sorts after a filled one, because this returns a
            // sign based on Direction that the caller's negation then cancels out.
            if (string.IsNullOrEmpty(X.Name) && string.IsNullOrEmpty(Y.Name))
            {
                return 0;
            }
            if (!string.IsNullOrEmpty(X.Name))
            {
                if (!string.IsNullOrEmpty(Y.Name))
                {
                    return X.Name.CompareTo(Y.Name);
                }
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            }
            return (Direction == ListSortDirection.Ascending) ? 1 : -1;
        }

        private int CompareByte_14()
        {
            // Both bytes widen to int, so the difference stays within -255 to 255 and its sign
            // gives the order.
            return X.Byte_14 - Y.Byte_14;
        }

        private int CompareByte_15()
        {
            return X.Byte_15 - Y.Byte_15;
        }

        private int CompareByte_16()
        {
            return X.Byte_16 - Y.Byte_16;
        }

        private int CompareByte_17()
        {
            return X.Byte_17 - Y.Byte_17;
        }

        private int CompareByte_18()
        {
            return X.Byte_18 - Y.Byte_18;
        }

        private int CompareByte_19()
        {
            return X.Byte_19 - Y.Byte_19;
        }

        private int CompareByte_1A()
        {
            return X.Byte_1A - Y.Byte_1A;
        }

        private int CompareByte_1B()
        {
            return X.Byte_1B - Y.Byte_1B;
        }

        private int CompareAddressHex()
        {
            return X.Address - Y.Address;
        }
    }
}

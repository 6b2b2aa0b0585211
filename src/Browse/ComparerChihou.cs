/*
 * Orders the rows of the Chihou table by one list column at a time. CompareByColmunID stores the
 * two rows and the sort direction in properties, runs the column's method from
 * CompareCallbackArray, and negates the result for descending order. The column methods read only
 * those stored properties, so each comparison must finish before the next call replaces them. Text
 * columns place rows with an empty value after all other rows, whichever direction is chosen.
 */
using System;
using System.ComponentModel;

namespace N14.Browse
{
    public class ComparerChihou : AbstractComparer
    {
        private Chihou X { get; set; }
        private Chihou Y { get; set; }
        private ListSortDirection Direction { get; set; }

        public ComparerChihou(SortHistory sortHistory) : base(sortHistory)
        {
            // Each method's position in this array is the colmunID the list passes in, so the
            // array must follow the column order; an index past the end throws
            // IndexOutOfRangeException.
            this.CompareCallbackArray = new CompareCallback[]
            {
                this.CompareID,
                this.CompareName,
                this.CompareYomi,
                this.CompareInt32_28,
                this.CompareInt32_2C,
                this.CompareInt32_30,
                this.CompareInt32_34,
                this.CompareChihouIdxCount,
                this.CompareChihouIdxPtrText,
                this.CompareAddressHex
            };
        }

        public override int CompareByColmunID(object x, object y, int colmunID, ListSortDirection direction)
        {
            // The as casts give null for any other type, and the column methods read X and Y
            // without a check, so both arguments must be Chihou rows.
            this.X = x as Chihou;
            this.Y = y as Chihou;
           
            this.Direction = direction;
            
            // ReturnValue is negated for Descending below; the empty-value branches return a sign
            // that already depends on Direction, so after this flip those rows still land last.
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
            // Sorts by the Yomi reading, exactly as CompareYomi does. Example: X empty and Y
            // filled in Ascending gives 1, so X follows Y; in Descending it gives -1, which the
            // caller negates to 1, so X still follows Y.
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

        private int CompareChihouIdxPtrText()
        {
            // Both empty tie; a single empty value sorts after a filled one; two filled values use
            // the culture-sensitive string CompareTo.
            if (string.IsNullOrEmpty(X.ChihouIdxPtrText) && string.IsNullOrEmpty(Y.ChihouIdxPtrText))
            {
                return 0;
            }
            if (!string.IsNullOrEmpty(X.ChihouIdxPtrText))
            {
                if (!string.IsNullOrEmpty(Y.ChihouIdxPtrText))
                {
                    return X.ChihouIdxPtrText.CompareTo(Y.ChihouIdxPtrText);
                }
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            }
            return (Direction == ListSortDirection.Ascending) ? 1 : -1;
        }

        private int CompareChihouIdxCount()
        {
            // Only the sign of these integer differences matters to the sort.
            return X.ChihouIdxCount - Y.ChihouIdxCount;
        }

        private int CompareInt32_28()
        {
            return X.Int32_28 - Y.Int32_28;
        }

        private int CompareInt32_2C()
        {
            return X.Int32_2C - Y.Int32_2C;
        }

        private int CompareInt32_30()
        {
            return X.Int32_30 - Y.Int32_30;
        }

        private int CompareInt32_34()
        {
            return X.Int32_34 - Y.Int32_34;
        }

        private int CompareAddressHex()
        {
            // Sorting by address keeps rows in the order they sit in memory.
            return X.Address - Y.Address;
        }
    }
}

/*
 * Orders the rows of the Kouka (effect) table by the chosen column. CompareByColmunID stores both
 * rows and the direction, calls the method at the column's index in CompareCallbackArray, and
 * negates the result for descending order. The name and help-text columns keep empty strings after
 * filled ones in both directions, while the other columns compare by integer difference.
 */
using System;
using System.ComponentModel;

namespace N14.Browse
{
    public class ComparerKouka : AbstractComparer
    {
        private Kouka X { get; set; }
        private Kouka Y { get; set; }
        private ListSortDirection Direction { get; set; }

        public ComparerKouka(SortHistory sortHistory) : base(sortHistory)
        {
            // Keep this array aligned with the list columns; colmunID is used directly as an index
            // into it.
            this.CompareCallbackArray = new CompareCallback[]
            {
                this.CompareID,
                this.CompareName,
                this.CompareHelpText,
                this.CompareSByte_11,
                this.CompareSByte_12,
                this.CompareByte_13,
                this.CompareAddressHex
            };
        }

        public override int CompareByColmunID(object x, object y, int colmunID, ListSortDirection direction)
        {
            // The column methods read X and Y without checks, so both arguments must be Kouka
            // rows.
            this.X = x as Kouka;
            this.Y = y as Kouka;
           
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
            // Unlike the region-style tables, this compares Name itself. Example: X has a name and
            // Y has none. Ascending returns -1, so X comes first; Descending returns 1, which the
            // caller negates to -1, so X still comes first.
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

        private int CompareHelpText()
        {
            if (string.IsNullOrEmpty(X.HelpText) && string.IsNullOrEmpty(Y.HelpText))
            {
                return 0;
            }
            if (!string.IsNullOrEmpty(X.HelpText))
            {
                if (!string.IsNullOrEmpty(Y.HelpText))
                {
                    return X.HelpText.CompareTo(Y.HelpText);
                }
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            }
            return (Direction == ListSortDirection.Ascending) ? 1 : -1;
        }

        private int CompareSByte_11()
        {
            // The sbyte values widen to int before subtracting, so negative fields are ordered
            // below zero without wrapping.
            return X.SByte_11 - Y.SByte_11;
        }

        private int CompareSByte_12()
        {
            return X.SByte_12 - Y.SByte_12;
        }

        private int CompareByte_13()
        {
            return X.Byte_13 - Y.Byte_13;
        }

        private int CompareAddressHex()
        {
            return X.Address - Y.Address;
        }
    }
}

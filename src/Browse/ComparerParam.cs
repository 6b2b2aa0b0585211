/*
 * Orders the rows of the parameter table for a list column. CompareByColmunID stores both rows and
 * the direction, calls the method at the column's index in CompareCallbackArray, and negates the
 * result for descending order. Title and help text place empty strings last in both directions.
 * The changed-flag column does not look at Direction, so its order simply reverses when descending
 * is chosen.
 */
using System;
using System.ComponentModel;

namespace N14.Browse
{
    public class ComparerParam : AbstractComparer
    {
        private Param X { get; set; }
        private Param Y { get; set; }
        private ListSortDirection Direction { get; set; }

        public ComparerParam(SortHistory sortHistory) : base(sortHistory)
        {
            // In this table the address is the first column (index 0), and the changed flag is the
            // last (index 7).
            this.CompareCallbackArray = new CompareCallback[]
            {
                this.CmpAddressHex,
                this.CmpSourceID,
                this.CmpID,
                this.CmpTitle,
                this.CmpHelpText,
                this.CmpDefaultValue,
                this.CmpParamValue,
                this.CmpIsChange
            };
        }
        
        public override int CompareByColmunID(object x, object y, int colmunID, ListSortDirection direction)
        {
            // The column methods read X and Y without checks, so both arguments must be Param
            // rows.
            this.X = x as Param;
            this.Y = y as Param;
           
            this.Direction = direction;
            
            this.ReturnValue = this.CompareCallbackArray[colmunID]();
            if (direction == ListSortDirection.Descending)
            {
                return -this.ReturnValue;
            }

            return this.ReturnValue;
        }   

        private int CmpSourceID()
        {
            // The source column sorts by ParamID, while the ID column below sorts by IDinMemory.
            return X.ParamID - Y.ParamID;
        }

        private int CmpID()
        {
            return X.IDinMemory - Y.IDinMemory;
        }

        private int CmpTitle()
        {
            // Both empty tie; a single empty title sorts after a filled one whichever direction is
            // chosen; filled titles use the culture-sensitive string CompareTo.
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

        private int CmpHelpText()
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

        private int CmpDefaultValue()
        {
            return X.DefaultValue - Y.DefaultValue;
        }

        private int CmpParamValue()
        {
            return X.Value - Y.Value;
        }

        private int CmpAddressHex()
        {
            return X.Address - Y.Address;
        }

        private int CmpIsChange()
        {
            // Rows with the same flag, whether both true or both false, tie.
            if ((X.IsChange.Equals(true) && Y.IsChange.Equals(true)) |
                (X.IsChange.Equals(false) && Y.IsChange.Equals(false)))
            {
                return 0;
            }
            // Example: X unchanged and Y changed returns -1, so unchanged rows come first in
            // ascending order and last in descending order, once the caller negates the result.
            if (!X.IsChange.Equals(true))
            {
                return -1;
            }
            return 1;
        }
    }
}

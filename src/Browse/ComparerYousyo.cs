/*
 * Orders the rows of the Yousyo table by the column the user clicks. CompareByColmunID stores both
 * rows and the direction, then calls the column method that sits at that index in
 * CompareCallbackArray; for descending order it negates the result. Many columns show a linked
 * entry: region, province, castle owner and camp owner are compared by the address of the linked
 * record, and the castle type by its number. In each of these, a zero value means "none" and is
 * placed after every linked row in both directions, by returning a sign that anticipates the final
 * negation.
 */
using System;
using System.ComponentModel;

namespace N14.Browse
{
    public class ComparerYousyo : AbstractComparer
    {
        private Yousyo X { get; set; }
        private Yousyo Y { get; set; }
        private ListSortDirection Direction { get; set; }

        public ComparerYousyo(SortHistory sortHistory) : base(sortHistory)
        {
            // These sixteen entries must stay in column order; CompareKyotenTypeName at index 6,
            // for example, serves the seventh column.
            this.CompareCallbackArray = new CompareCallback[]
            {
                this.CompareID,
                this.CompareName,
                this.CompareYomi,
                this.CompareChihouName,
                this.CompareKuniName,
                this.CompareKyotenName,
                this.CompareKyotenTypeName,
                this.CompareKyotenSeiryokuName,
                this.CompareJinSetsueiSeiryokuName,
                this.CompareJinLevel,
                this.CompareInt32_28,
                this.CompareInt32_2C,
                this.CompareByte_3D,
                this.CompareByte_3E,
                this.CompareByte_3F,
                this.CompareAddressHex
            };
        }

        public override int CompareByColmunID(object x, object y, int colmunID, ListSortDirection direction)
        {
            // The column methods read X and Y without null checks, so both arguments must be
            // Yousyo rows.
            this.X = x as Yousyo;
            this.Y = y as Yousyo;
           
            this.Direction = direction;
            
            // Called after Direction is set, because the linked-entry and text helpers read it to
            // keep their empty rows last.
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
            // Sorts by the Yomi reading, the same as CompareYomi; empty readings tie and go after
            // filled ones.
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
            // Example: X with no region (0) and Y with region address 8. Ascending returns 1, so X
            // follows Y. Descending returns -1, which the caller negates to 1, so X still follows
            // Y.
            if (X.ChihouAddress == 0 && Y.ChihouAddress != 0)
            {
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;
            }
            if (X.ChihouAddress != 0 && Y.ChihouAddress == 0)
            {
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            }
            // Two linked rows are ordered by address difference, so rows sharing a region sit
            // together, though not in alphabetical order of the region name.
            if (X.ChihouAddress != Y.ChihouAddress)
            {
                return X.ChihouAddress - Y.ChihouAddress;
            }
            return 0;
        }

        private int CompareKuniName()
        {
            if (X.KuniAddress == 0 && Y.KuniAddress != 0)
            {
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;
            }
            if (X.KuniAddress != 0 && Y.KuniAddress == 0)
            {
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            }
            if (X.KuniAddress != Y.KuniAddress)
            {
                return X.KuniAddress - Y.KuniAddress;
            }
            return 0;
        }

        private int CompareKyotenName()
        {
            // If only one side is empty, that row goes last; otherwise the castle names are
            // compared with the culture-sensitive string CompareTo.
            if (string.IsNullOrEmpty(X.KyotenName) && !string.IsNullOrEmpty(Y.KyotenName))
            {
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;
            }
            if (!string.IsNullOrEmpty(X.KyotenName) && string.IsNullOrEmpty(Y.KyotenName))
            {
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            }
            return X.KyotenName.CompareTo(Y.KyotenName);
        }

        private int CompareKyotenTypeName()
        {
            // Type 0 is treated as "no castle type" and is placed last like the unlinked rows;
            // other types are ordered by their numbers.
            if (X.KyotenType == 0 && Y.KyotenType != 0)
            {
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;
            }
            if (X.KyotenType != 0 && Y.KyotenType == 0)
            {
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            }
            if (X.KyotenType != Y.KyotenType)
            {
                return X.KyotenType - Y.KyotenType;
            }
            return 0;
        }

        private int CompareKyotenSeiryokuName()
        {
            // Zero means that no faction owns the castle; these rows sort after the owned ones.
            if (X.KyotenSeiryokuAddress == 0 && Y.KyotenSeiryokuAddress != 0)
            {
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;
            }
            if (X.KyotenSeiryokuAddress != 0 && Y.KyotenSeiryokuAddress == 0)
            {
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            }
            if (X.KyotenSeiryokuAddress != Y.KyotenSeiryokuAddress)
            {
                return X.KyotenSeiryokuAddress - Y.KyotenSeiryokuAddress;
            }
            return 0;
        }

        private int CompareJinSetsueiSeiryokuName()
        {
            // Uses the same rule for the faction that set up the camp: zero goes last and the rest
            // are ordered by address.
            if (X.JinSetsueiSeiryokuAddress == 0 && Y.JinSetsueiSeiryokuAddress != 0)
            {
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;
            }
            if (X.JinSetsueiSeiryokuAddress != 0 && Y.JinSetsueiSeiryokuAddress == 0)
            {
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            }
            if (X.JinSetsueiSeiryokuAddress != Y.JinSetsueiSeiryokuAddress)
            {
                return X.JinSetsueiSeiryokuAddress - Y.JinSetsueiSeiryokuAddress;
            }
            return 0;
        }

        private int CompareJinLevel()
        {
            return X.JinLevel - Y.JinLevel;
        }

        private int CompareInt32_28()
        {
            return X.Int32_28 - Y.Int32_28;
        }

        private int CompareInt32_2C()
        {
            return X.Int32_2C - Y.Int32_2C;
        }

        private int CompareByte_3D()
        {
            // The byte fields are widened to int before subtraction, so the difference ranges from
            // -255 to 255.
            return X.Byte_3D - Y.Byte_3D;
        }

        private int CompareByte_3E()
        {
            return X.Byte_3E - Y.Byte_3E;
        }

        private int CompareByte_3F()
        {
            return X.Byte_3F - Y.Byte_3F;
        }

        private int CompareAddressHex()
        {
            return X.Address - Y.Address;
        }
    }
}

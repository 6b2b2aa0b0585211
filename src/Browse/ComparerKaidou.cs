/*
 * Orders the rows of the Kaidou (road) table for a list column. CompareByColmunID keeps the two
 * rows and the direction, runs the method at the column's position in CompareCallbackArray, and
 * flips the sign for descending order. Each road has two ends, numbered 1 and 2, and each end has
 * its own stronghold name, reading, province and faction column. Empty names and a faction ID of
 * -1 are kept after all other rows in both directions, while numeric columns and the province
 * addresses are compared by plain differences.
 */
using System;
using System.ComponentModel;

namespace N14.Browse
{
    public class ComparerKaidou : AbstractComparer
    {
        private Kaidou X { get; set; }
        private Kaidou Y { get; set; }
        private ListSortDirection Direction { get; set; }

        public ComparerKaidou(SortHistory sortHistory) : base(sortHistory)
        {
            // The array must follow the column order: the paired end columns come as stronghold
            // reading, province, stronghold name and faction, first for end 1 (indices 10 to 13)
            // and then for end 2 (indices 14 to 17).
            this.CompareCallbackArray = new CompareCallback[]
            {
                this.CompareID,
                this.CompareKaidouName,
                this.ComparePointX,
                this.ComparePointY,
                this.CompareInt32_14,
                this.CompareSeibiLevel,
                this.CompareSByte_1C,
                this.CompareChikeiName,
                this.CompareSByte_1E,
                this.CompareSByte_1F,
                this.CompareYousyoName1,
                this.CompareKuniName1,
                this.CompareSetsuzokuKyotenName1,
                this.CompareSetsuzokuKyotenSeiryokuName1,
                this.CompareYousyoName2,
                this.CompareKuniName2,
                this.CompareSetsuzokuKyotenName2,
                this.CompareSetsuzokuKyotenSeiryokuName2,
                this.CompareAddressHex
            };
        }

        public override int CompareByColmunID(object x, object y, int colmunID, ListSortDirection direction)
        {
            // Both arguments must be Kaidou rows, because the column methods dereference X and Y
            // directly.
            this.X = x as Kaidou;
            this.Y = y as Kaidou;
           
            this.Direction = direction;
            
            // Direction is set before this call because the empty-value helpers read it.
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

        private int CompareKuniName1()
        {
            // No zero-address check is made here, so roads whose end has no province address (0)
            // simply sort by that value with everything else.
            return X.KuniAddress1 - Y.KuniAddress1;
        }

        private int CompareKuniName2()
        {
            return X.KuniAddress2 - Y.KuniAddress2;
        }

        private int CompareKaidouName()
        {
            // The name column is ordered by SortIndex, not by the text of the name, so the order
            // follows that precomputed index.
            return X.SortIndex - Y.SortIndex;
        }

        private int ComparePointX()
        {
            return X.PointX - Y.PointX;
        }

        private int ComparePointY()
        {
            return X.PointY - Y.PointY;
        }

        private int CompareInt32_14()
        {
            return X.Int32_14 - Y.Int32_14;
        }

        private int CompareSByte_1C()
        {
            return X.SByte_1C - Y.SByte_1C;
        }

        private int CompareChikeiName()
        {
            // The terrain column is ordered by the terrain ID, not by the terrain's name text.
            return X.ChikeiID - Y.ChikeiID;
        }

        private int CompareSeibiLevel()
        {
            return X.SeibiLevel - Y.SeibiLevel;
        }

        private int CompareSByte_1E()
        {
            return X.SByte_1E - Y.SByte_1E;
        }

        private int CompareSByte_1F()
        {
            return X.SByte_1F - Y.SByte_1F;
        }

        private int CompareYousyoName1()
        {
            // Both empty tie; an empty reading sorts after a filled one; two readings use the
            // culture-sensitive string CompareTo.
            if (string.IsNullOrEmpty(X.YousyoNameYomi1) && string.IsNullOrEmpty(Y.YousyoNameYomi1))
            {
                return 0;
            }
            if (!string.IsNullOrEmpty(X.YousyoNameYomi1))
            {
                if (!string.IsNullOrEmpty(Y.YousyoNameYomi1))
                {
                    return X.YousyoNameYomi1.CompareTo(Y.YousyoNameYomi1);
                }
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            }
            return (Direction == ListSortDirection.Ascending) ? 1 : -1;
        }

        private int CompareYousyoName2()
        {
            if (string.IsNullOrEmpty(X.YousyoNameYomi2) && string.IsNullOrEmpty(Y.YousyoNameYomi2))
            {
                return 0;
            }
            if (!string.IsNullOrEmpty(X.YousyoNameYomi2))
            {
                if (!string.IsNullOrEmpty(Y.YousyoNameYomi2))
                {
                    return X.YousyoNameYomi2.CompareTo(Y.YousyoNameYomi2);
                }
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            }
            return (Direction == ListSortDirection.Ascending) ? 1 : -1;
        }

        private int CompareSetsuzokuKyotenName1()
        {
            // Uses the same empty-last rule for the stronghold name shown at end 1.
            if (string.IsNullOrEmpty(X.SetsuzokuKyotenName1) && string.IsNullOrEmpty(Y.SetsuzokuKyotenName1))
            {
                return 0;
            }
            if (!string.IsNullOrEmpty(X.SetsuzokuKyotenName1))
            {
                if (!string.IsNullOrEmpty(Y.SetsuzokuKyotenName1))
                {
                    return X.SetsuzokuKyotenName1.CompareTo(Y.SetsuzokuKyotenName1);
                }
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            }
            return (Direction == ListSortDirection.Ascending) ? 1 : -1;
        }

        private int CompareSetsuzokuKyotenName2()
        {
            if (string.IsNullOrEmpty(X.SetsuzokuKyotenName2) && string.IsNullOrEmpty(Y.SetsuzokuKyotenName2))
            {
                return 0;
            }
            if (!string.IsNullOrEmpty(X.SetsuzokuKyotenName2))
            {
                if (!string.IsNullOrEmpty(Y.SetsuzokuKyotenName2))
                {
                    return X.SetsuzokuKyotenName2.CompareTo(Y.SetsuzokuKyotenName2);
                }
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            }
            return (Direction == ListSortDirection.Ascending) ? 1 : -1;
        }

        private int CompareSetsuzokuKyotenSeiryokuName1()
        {
            // An ID of -1 marks an end with no owning faction. Example: X is -1 and Y is 3.
            // Ascending returns 1, so X follows Y; Descending returns -1, which the caller negates
            // to 1, so X still follows Y.
            if (X.SetsuzokuKyotenSeiryokuID1 == -1 && Y.SetsuzokuKyotenSeiryokuID1 != -1)
            {
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;
            }
            if (X.SetsuzokuKyotenSeiryokuID1 != -1 && Y.SetsuzokuKyotenSeiryokuID1 == -1)
            {
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            }
            // When both sides are -1 the difference is 0, so roads without an owner tie with each
            // other.
            return X.SetsuzokuKyotenSeiryokuID1 - Y.SetsuzokuKyotenSeiryokuID1;
        }

        private int CompareSetsuzokuKyotenSeiryokuName2()
        {
            if (X.SetsuzokuKyotenSeiryokuID2 == -1 && Y.SetsuzokuKyotenSeiryokuID2 != -1)
            {
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;
            }
            if (X.SetsuzokuKyotenSeiryokuID2 != -1 && Y.SetsuzokuKyotenSeiryokuID2 == -1)
            {
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            }
            return X.SetsuzokuKyotenSeiryokuID2 - Y.SetsuzokuKyotenSeiryokuID2;
        }

        private int CompareAddressHex()
        {
            return X.Address - Y.Address;
        }
    }
}

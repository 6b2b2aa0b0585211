/*
 * Orders pairs of Shisetsu rows by one chosen column for a sortable grid. The constructor fills
 * the inherited CompareCallbackArray with one parameterless callback per column. CompareByColmunID
 * stores the pair and the direction in private properties, calls the callback at the column's
 * index, and negates the result for a descending sort. Numeric columns compare by subtraction,
 * flag columns put false before true, and text columns keep non-empty entries ahead of empty ones
 * in either direction. The callbacks read the pair from shared properties, so each call must
 * finish before the next one starts.
 */
using System;
using System.ComponentModel;

namespace N14.Browse
{
    public class ComparerShisetsu : AbstractComparer
    {
        /// <summary>
        /// X and Y hold the pair under comparison. They are overwritten at the start of every
        /// CompareByColmunID call and read by all callbacks. If an argument is not a Shisetsu, the
        /// as-cast leaves it null, and the first member access in any callback throws.
        /// </summary>
        private Shisetsu X { get; set; }
        private Shisetsu Y { get; set; }
        /// <summary>
        /// Only the text callbacks read Direction. They need it because their empty-entry results
        /// must already allow for the negation applied afterwards.
        /// </summary>
        private ListSortDirection Direction { get; set; }

        /// <summary>
        /// sortHistory goes straight to the base class; this constructor only builds the dispatch
        /// table.
        /// </summary>
        public ComparerShisetsu(SortHistory sortHistory) : base(sortHistory) 
        {
            // A callback's position in this array is its column ID, so the order must match the
            // grid's columns. There are 48 entries: 0 is CompareID, 15 is
            // CompareZenteiShisetsuName, 36 to 43 are the eight flag columns and 47 is
            // CompareAddressHex. Inserting or removing an entry shifts every later column.
            CompareCallbackArray = new CompareCallback[] 
            {   
                CompareID
                , CompareName
                , CompareYomi
                , CompareHelpText1
                , CompareHelpText2
                , ComparePtr_ACh
                , ComparePtr_B0h
                , ComparePtr_B4h
                , CompareInt32_B8
                , CompareInt32_BC
                , CompareInt32_C0
                , CompareInt32_C4
                , CompareInt32_C8
                , CompareInt32_CC
                , CompareInt32_D0
                , CompareZenteiShisetsuName
                , CompareTaikyuu
                , CompareHiyou
                , CompareInt16_DC
                , CompareInt16_DE
                , CompareByte_E0
                , CompareByte_E1
                , CompareByte_E2
                , CompareByte_E3
                , CompareByte_E4
                , CompareByte_E5
                , CompareByte_E6
                , CompareByte_E7
                , CompareByte_E8
                , CompareByte_E9
                , CompareByte_EA
                , CompareSByte_EB
                , CompareByte_EC
                , CompareByte_ED
                , CompareByte_EE
                , CompareByte_EF
                , CompareB0_F0
                , CompareB1_F0
                , CompareB2_F0
                , CompareB3_F0
                , CompareB4_F0
                , CompareB5_F0
                , CompareB6_F0
                , CompareB7_F0
                , CompareByte_F1
                , CompareByte_F2
                , CompareByte_F3
                , CompareAddressHex
            };
        }

        /// <summary>
        /// Returns a negative value when x sorts before y, zero when they tie and a positive value
        /// when x sorts after. colmunID must lie between 0 and 47; any other value makes the array
        /// access throw IndexOutOfRangeException.
        /// </summary>
        public override int CompareByColmunID(object x, object y, int colmunID, ListSortDirection direction)
        {
            X = x as Shisetsu;
            Y = y as Shisetsu;
            Direction = direction;

            // The callback's ascending result is kept in the inherited ReturnValue before any sign
            // change. Example: column 16 with Taikyuu 30 for x and 50 for y gives -20, so x comes
            // first when ascending.
            ReturnValue = CompareCallbackArray[colmunID]();

            // Descending only flips the sign, so the callbacks always compute the ascending order
            // apart from their empty-text branches.
            if (direction == ListSortDirection.Descending)
                return -ReturnValue;

            return ReturnValue;
        }

        /// <summary>
        /// Only the sign of the difference matters to the sort: IDs 3 and 7 give -4, placing 3
        /// first.
        /// </summary>
        private int CompareID()
        {
            return X.ID - Y.ID;
        }

        private int CompareName()
        {
            if (string.IsNullOrEmpty(X.Yomi) && string.IsNullOrEmpty(Y.Yomi))
                return 0;

            if (!string.IsNullOrEmpty(X.Yomi))
            {
                if (!string.IsNullOrEmpty(Y.Yomi))
                    return X.Yomi.CompareTo(Y.Yomi);
                
                if (Direction == ListSortDirection.Descending)
                    return 1;
                
                return -1;
            }

            if (Direction == ListSortDirection.Descending)
                return -1;
            
            return 1;
        }

        /// <summary>
        /// Two non-empty strings are ordered by string.CompareTo, which uses the current culture. A
        /// null and an empty string count as the same empty value and tie.
        /// </summary>
        private int CompareYomi()
        {
            if (string.IsNullOrEmpty(X.Yomi) && string.IsNullOrEmpty(Y.Yomi))
                return 0;

            // When exactly one side is empty, the non-empty side must still lead after the
            // direction is applied. Example: Yomi "a" against an empty Yomi returns -1 when
            // ascending, so x leads. Descending returns 1, which CompareByColmunID negates to -1,
            // so x still leads.
            if (!string.IsNullOrEmpty(X.Yomi))
            {
                if (!string.IsNullOrEmpty(Y.Yomi))
                    return X.Yomi.CompareTo(Y.Yomi);

                if (Direction == ListSortDirection.Descending)
                    return 1;

                return -1;
            }

            // Here x is empty and y is not, so x must land after y in both directions: ascending
            // returns 1, and descending returns -1, which is negated to 1.
            if (Direction == ListSortDirection.Descending)
                return -1;

            return 1;
        }

        /// <summary>
        /// HelpText1 follows the same empty-last rule as Yomi.
        /// </summary>
        private int CompareHelpText1()
        {
            if (string.IsNullOrEmpty(X.HelpText1) && string.IsNullOrEmpty(Y.HelpText1))
                return 0;

            if (!string.IsNullOrEmpty(X.HelpText1))
            {
                if (!string.IsNullOrEmpty(Y.HelpText1))
                    return X.HelpText1.CompareTo(Y.HelpText1);

                if (Direction == ListSortDirection.Descending)
                    return 1;

                return -1;
            }

            if (Direction == ListSortDirection.Descending)
                return -1;

            return 1;
        }

        private int CompareHelpText2()
        {
            if (string.IsNullOrEmpty(X.HelpText2) && string.IsNullOrEmpty(Y.HelpText2))
                return 0;

            if (!string.IsNullOrEmpty(X.HelpText2))
            {
                if (!string.IsNullOrEmpty(Y.HelpText2))
                    return X.HelpText2.CompareTo(Y.HelpText2);

                if (Direction == ListSortDirection.Descending)
                    return 1;

                return -1;
            }

            if (Direction == ListSortDirection.Descending)
                return -1;

            return 1;
        }

        private int ComparePtr_ACh()
        {
            return X.Ptr_AC - Y.Ptr_AC;
        }

        private int ComparePtr_B0h()
        {
            return X.Ptr_B0 - Y.Ptr_B0;
        }
        private int ComparePtr_B4h()
        {
            return X.Ptr_B4 - Y.Ptr_B4;
        }

        /// <summary>
        /// The Int32 columns from B8 through D0 all return X minus Y, so values 10 and 4 give 6 and
        /// put x after y when ascending.
        /// </summary>
        private int CompareInt32_B8()
        {
            return X.Int32_B8 - Y.Int32_B8;
        }

        private int CompareInt32_BC()
        {
            return X.Int32_BC - Y.Int32_BC;
        }

        private int CompareInt32_C0()
        {
            return X.Int32_C0 - Y.Int32_C0;
        }

        private int CompareInt32_C4()
        {
            return X.Int32_C4 - Y.Int32_C4;
        }

        private int CompareInt32_C8()
        {
            return X.Int32_C8 - Y.Int32_C8;
        }

        private int CompareInt32_CC()
        {
            return X.Int32_CC - Y.Int32_CC;
        }

        private int CompareInt32_D0()
        {
            return X.Int32_D0 - Y.Int32_D0;
        }

        /// <summary>
        /// Rows are ordered by the number ZenteiShisetsuAddress rather than by any text, so equal
        /// values group together.
        /// </summary>
        private int CompareZenteiShisetsuName()
        {
            return X.ZenteiShisetsuAddress - Y.ZenteiShisetsuAddress;
        }

        private int CompareTaikyuu()
        {
            return X.Taikyuu - Y.Taikyuu;
        }

        private int CompareHiyou()
        {
            return X.Hiyou - Y.Hiyou;
        }
        private int CompareInt16_DC()
        {
            return X.Int16_DC - Y.Int16_DC;
        }
        private int CompareInt16_DE()
        {
            return X.Int16_DE - Y.Int16_DE;
        }
        private int CompareByte_E0()
        {
            return X.Byte_E0 - Y.Byte_E0;
        }
        private int CompareByte_E1()
        {
            return X.Byte_E1 - Y.Byte_E1;
        }
        private int CompareByte_E2()
        {
            return X.Byte_E2 - Y.Byte_E2;
        }
        private int CompareByte_E3()
        {
            return X.Byte_E3 - Y.Byte_E3;
        }
        private int CompareByte_E4()
        {
            return X.Byte_E4 - Y.Byte_E4;
        }
        private int CompareByte_E5()
        {
            return X.Byte_E5 - Y.Byte_E5;
        }
        private int CompareByte_E6()
        {
            return X.Byte_E6 - Y.Byte_E6;
        }
        /// <summary>
        /// The column ID comes from the position in the constructor's array, not from the order of
        /// declaration. CompareByte_E7 is column 27 and CompareByte_E8 is column 28, even though E8
        /// is declared first here.
        /// </summary>
        private int CompareByte_E8()
        {
            return X.Byte_E8 - Y.Byte_E8;
        }
        private int CompareByte_E7()
        {
            return X.Byte_E7 - Y.Byte_E7;
        }
        private int CompareByte_E9()
        {
            return X.Byte_E9 - Y.Byte_E9;
        }
        private int CompareByte_EA()
        {
            return X.Byte_EA - Y.Byte_EA;
        }
        private int CompareSByte_EB()
        {
            return X.SByte_EB - Y.SByte_EB;
        }
        private int CompareByte_EC()
        {
            return X.Byte_EC - Y.Byte_EC;
        }
        private int CompareByte_ED()
        {
            return X.Byte_ED - Y.Byte_ED;
        }
        private int CompareByte_EE()
        {
            return X.Byte_EE - Y.Byte_EE;
        }
        private int CompareByte_EF()
        {
            return X.Byte_EF - Y.Byte_EF;
        }
        /// <summary>
        /// Two equal flags tie; in a mixed pair the entry whose flag equals true sorts after, so
        /// ascending lists false entries first. Example: X true and Y false returns 1, and
        /// descending turns this into -1.
        /// </summary>
        private int CompareB0_F0()
        {
            if (X.B0_F0.Equals(true) && Y.B0_F0.Equals(true))
                return 0;

            // The first check catches two true flags and this one catches two false flags, so the
            // final test only sees mixed pairs.
            if (X.B0_F0.Equals(false) && Y.B0_F0.Equals(false))
                return 0;

            if (X.B0_F0.Equals(true))
                return 1;
            
            return -1;
        }

        private int CompareB1_F0()
        {
            if (X.B1_F0.Equals(true) && Y.B1_F0.Equals(true))
                return 0;

            if (X.B1_F0.Equals(false) && Y.B1_F0.Equals(false))
                return 0;

            if (X.B1_F0.Equals(true))
                return 1;
            
            return -1;
        }

        private int CompareB2_F0()
        {
            if (X.B2_F0.Equals(true) && Y.B2_F0.Equals(true))
                return 0;

            if (X.B2_F0.Equals(false) && Y.B2_F0.Equals(false))
                return 0;

            if (X.B2_F0.Equals(true))
                return 1;
            
            return -1;
        }

        private int CompareB3_F0()
        {
            if (X.B3_F0.Equals(true) && Y.B3_F0.Equals(true))
                return 0;

            if (X.B3_F0.Equals(false) && Y.B3_F0.Equals(false))
                return 0;

            if (X.B3_F0.Equals(true))
                return 1;
            
            return -1;
        }

        private int CompareB4_F0()
        {
            if (X.B4_F0.Equals(true) && Y.B4_F0.Equals(true))
                return 0;

            if (X.B4_F0.Equals(false) && Y.B4_F0.Equals(false))
                return 0;

            if (X.B4_F0.Equals(true))
                return 1;
            
            return -1;
        }

        private int CompareB5_F0()
        {
            if (X.B5_F0.Equals(true) && Y.B5_F0.Equals(true))
                return 0;

            if (X.B5_F0.Equals(false) && Y.B5_F0.Equals(false))
                return 0;

            if (X.B5_F0.Equals(true))
                return 1;
            
            return -1;
        }

        private int CompareB6_F0()
        {
            if (X.B6_F0.Equals(true) && Y.B6_F0.Equals(true))
                return 0;

            if (X.B6_F0.Equals(false) && Y.B6_F0.Equals(false))
                return 0;

            if (X.B6_F0.Equals(true))
                return 1;
            
            return -1;
        }

        private int CompareB7_F0()
        {
            if (X.B7_F0.Equals(true) && Y.B7_F0.Equals(true))
                return 0;

            if (X.B7_F0.Equals(false) && Y.B7_F0.Equals(false))
                return 0;

            if (X.B7_F0.Equals(true))
                return 1;
            
            return -1;
        }
        private int CompareByte_F1()
        {
            return X.Byte_F1 - Y.Byte_F1;
        }
        private int CompareByte_F2()
        {
            return X.Byte_F2 - Y.Byte_F2;
        }
        private int CompareByte_F3()
        {
            return X.Byte_F3 - Y.Byte_F3;
        }
        /// <summary>
        /// Column 47 is the last entry in the dispatch table and orders rows by the numeric value
        /// of Address.
        /// </summary>
        private int CompareAddressHex()
        {
            return X.Address - Y.Address;
        }
    }
}

/*
 * Compares two Kokujin records on one chosen table column so the browse list can be sorted by it.
 * The column ID picks a parameterless comparer from an array built in the constructor. Before that
 * comparer runs, the pair and the sort direction are saved in properties for it to read. Numeric
 * columns return the difference of the two values, and flag columns put false before true. The
 * final result is negated for descending order. String and address columns that may be blank or
 * zero return values that already cancel out that negation, so blank text and zero addresses end
 * up last in both directions.
 */
using System;

namespace N14.Browse
{
    /// <summary>
    /// Column comparer for Kokujin rows. The sortHistory argument is only handed to the base class
    /// and is not read here.
    /// </summary>
    public class ComparerKokujin : AbstractComparer
    {
        #region プロパティ

        /// <summary>
        /// Left-hand record of the comparison in progress. The comparers take no arguments and read
        /// X and Y instead, so every CompareByColmunID call overwrites both and they hold only the
        /// latest pair.
        /// </summary>
        private Kokujin X { get; set; }
        /// <summary>
        /// Right-hand record of the comparison in progress, set together with X on each call.
        /// </summary>
        private Kokujin Y { get; set; }
        /// <summary>
        /// Sort direction of the current call. The blank-last and zero-last comparers read it so
        /// their result still points the right way after the negation at the end of
        /// CompareByColmunID.
        /// </summary>
        private System.ComponentModel.ListSortDirection Direction { get; set; }
        #endregion

        /// <summary>
        /// Builds the column-to-comparer table once for each comparer instance.
        /// </summary>
        public ComparerKokujin(SortHistory sortHistory)
            : base(sortHistory)
        {

            // Position in this array is the column ID: entry 0 sorts column 0, entry 1 sorts
            // column 1, and so on. Inserting, removing or reordering one entry moves every later
            // column onto the wrong comparer. A column ID at or past the array length throws
            // IndexOutOfRangeException.
            CompareCallbackArray = new CompareCallback[] {
                CmpID,
                CmpName,
                CmpYomi,
                CmpTouryouName,
                CmpNamedTouryouName,
                CmpTokunouName,
                CmpHeisuu,
                CmpHeisuuMax,
                CmpKuniName,
                CmpSyozokuSeiryokuName,
                CmpShijiSeiryokuName1,
                CmpShijiritsu1,
                CmpSByte0D0,
                CmpShijiSeiryokuName2,
                CmpShijiritsu2,
                CmpSByte0D8,
                CmpShijiSeiryokuName3,
                CmpShijiritsu3,
                CmpSByte0E0,
                CmpShijiSeiryokuName4,
                CmpShijiritsu4,
                CmpSByte0E8,
                CmpShijiSeiryokuName5,
                CmpShijiritsu5,
                CmpSByte0F0,
                CmpShijiSeiryokuName6,
                CmpShijiritsu6,
                CmpSByte0F8,
                CmpPtr2_01Ch,
                CmpPtr2_01CCount,
                CmpPtr2_030h,
                CmpPtr2_030Count,
                CmpStrPtr2_098_Butai,
                CmpPtr2_098_ButaiCount,
                CmpPtr_2D4h,
                CmpShort2DC,
                CmpB0_2E0,
                CmpB1_2E0,
                CmpB2_2E0,
                CmpB3_2E0,
                CmpB4_2E0,
                CmpB5_2E0,
                CmpB6_2E0,
                CmpB7_2E0,
                CmpB0_2E1,
                CmpB1_2E1,
                CmpByte2EC,
                CmpByte2ED,
                CmpByte2EE,
                CmpByte2EF,
                CmpByte2F0,
                CmpByte2F1,
                CmpByte2F2,
                CmpByte2F3,
                CmpPtr_2F4h,
                CmpInt2F8,
                CmpPtr2_2FCh,
                CmpPtr2_2FCCount,
                CmpTatemonoAddressh,
                CmpPtr2_30Ch,
                CmpPtr2_30CCount,
                CmpStrPtr2_318_Kyoten,
                CmpPtr2_318_KyotenCount,
                CmpAddressHex
            };
        }

        /// <summary>
        /// Sorts one pair on one column. x and y are cast with as, so an object that is not a
        /// Kokujin becomes null, and the callback's first member access then throws
        /// NullReferenceException.
        /// </summary>
        public override int CompareByColmunID(object x, object y, int colmunID, System.ComponentModel.ListSortDirection direction)
        {
            this.X = x as Kokujin;
            this.Y = y as Kokujin;
            // All three properties must be set before the callback runs, because the callback has
            // no parameters and reads them.
            this.Direction = direction;

            // The raw result is kept in ReturnValue before any direction is applied.
            ReturnValue = CompareCallbackArray[colmunID]();

            // Descending order flips the sign: a raw -3 (X before Y) becomes 3 (X after Y). Every
            // callback below is written with this flip in mind.
            if (direction == System.ComponentModel.ListSortDirection.Descending)
            {
                return -ReturnValue;
            }
            else
            {
                return ReturnValue;
            }

        }

        /// <summary>
        /// Ascending by ID. For example, IDs 7 and 4 give 3, so X sorts after Y.
        /// </summary>
        private int CmpID()
        {
              return X.ID - Y.ID;
		}
        /// <summary>
        /// Orders by the Yomi string, with the same text and rules as CmpYomi.
        /// </summary>
        private int CmpName()
        {
            // If both values are null or empty the outer test fails and 0 is returned, so two
            // blanks tie.
            if (string.IsNullOrEmpty(X.Yomi) == false || string.IsNullOrEmpty(Y.Yomi) == false)
            {
                if( string.IsNullOrEmpty(X.Yomi) == false)
                {
                    if (string.IsNullOrEmpty(Y.Yomi) == false)
                    {
                        // Both values have text, so String.CompareTo decides with the current
                        // culture. Descending order reverses this through the caller's negation.
                        return X.Yomi.CompareTo(Y.Yomi);
                    }
                    else{
                        // X has text and Y is blank. Descending returns 1, which the flip turns
                        // into -1. Ascending returns -1, which stays. Either way X comes first.
                        if( Direction == System.ComponentModel.ListSortDirection.Descending){
                            return 1;
                        }
                        else{
                            return -1;
                        }
                    }
                }
                else
                {
                    // X is blank and Y has text, the mirror case. Descending returns -1, flipped
                    // to 1; ascending returns 1. Either way the blank X lands after Y.
                    if (Direction == System.ComponentModel.ListSortDirection.Descending)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
            }
            return 0;
		}
        /// <summary>
        /// Blank-last string order on Yomi. Two blanks tie at 0, two filled values compare by
        /// String.CompareTo, and a single blank goes after the filled value in both directions.
        /// </summary>
        private int CmpYomi()
        {
            if (string.IsNullOrEmpty(X.Yomi) == false || string.IsNullOrEmpty(Y.Yomi) == false)
            {
                if( string.IsNullOrEmpty(X.Yomi) == false)
                {
                    if (string.IsNullOrEmpty(Y.Yomi) == false)
                    {
                        return X.Yomi.CompareTo(Y.Yomi);
                    }
                    else{
                        if( Direction == System.ComponentModel.ListSortDirection.Descending){
                            return 1;
                        }
                        else{
                            return -1;
                        }
                    }
                }
                else
                {
                    if (Direction == System.ComponentModel.ListSortDirection.Descending)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
            }
            return 0;
		}
        /// <summary>
        /// Same blank-last string rule as CmpYomi, applied to TouryouName.
        /// </summary>
        private int CmpTouryouName()
        {
            if (string.IsNullOrEmpty(X.TouryouName) == false || string.IsNullOrEmpty(Y.TouryouName) == false)
            {
                if( string.IsNullOrEmpty(X.TouryouName) == false)
                {
                    if (string.IsNullOrEmpty(Y.TouryouName) == false)
                    {
                        return X.TouryouName.CompareTo(Y.TouryouName);
                    }
                    else{
                        if( Direction == System.ComponentModel.ListSortDirection.Descending){
                            return 1;
                        }
                        else{
                            return -1;
                        }
                    }
                }
                else
                {
                    if (Direction == System.ComponentModel.ListSortDirection.Descending)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
            }
            return 0;
		}
        /// <summary>
        /// Same blank-last string rule, applied to NamedTouryouName.
        /// </summary>
        private int CmpNamedTouryouName()
        {
            if (string.IsNullOrEmpty(X.NamedTouryouName) == false || string.IsNullOrEmpty(Y.NamedTouryouName) == false)
            {
                if( string.IsNullOrEmpty(X.NamedTouryouName) == false)
                {
                    if (string.IsNullOrEmpty(Y.NamedTouryouName) == false)
                    {
                        return X.NamedTouryouName.CompareTo(Y.NamedTouryouName);
                    }
                    else{
                        if( Direction == System.ComponentModel.ListSortDirection.Descending){
                            return 1;
                        }
                        else{
                            return -1;
                        }
                    }
                }
                else
                {
                    if (Direction == System.ComponentModel.ListSortDirection.Descending)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
            }
            return 0;
		}
        /// <summary>
        /// Orders by TokunouID, not by any name text, so this column sorts in ID order.
        /// </summary>
        private int CmpTokunouName()
        {
              return X.TokunouID - Y.TokunouID;
		}
        /// <summary>
        /// Difference of Heisuu values. For example, 300 and 500 give -200, so X comes first in
        /// ascending order.
        /// </summary>
        private int CmpHeisuu()
        {
              return X.Heisuu - Y.Heisuu;
		}
        /// <summary>
        /// Difference of HeisuuMax values, with no special case for zero.
        /// </summary>
        private int CmpHeisuuMax()
        {
              return X.HeisuuMax - Y.HeisuuMax;
		}
        /// <summary>
        /// Orders by the sort index that Reference.YousyoTbl returns for each record's own Address.
        /// Two records tie when both addresses map to the same index.
        /// </summary>
        private int CmpKuniName()
        {
              return Reference.YousyoTbl.GetSortIndexByKyotenAddress(X.Address) - Reference.YousyoTbl.GetSortIndexByKyotenAddress(Y.Address);
		}
        /// <summary>
        /// Address order with zero kept last. When exactly one address is zero, the non-zero one
        /// comes first in both directions, because the return value is pre-flipped for descending.
        /// Both zero or both non-zero fall through to the plain difference.
        /// </summary>
        private int CmpSyozokuSeiryokuName()
        {
            // X is zero and Y is set. Ascending returns 1 (X after). Descending returns -1, which
            // the caller flips to 1, so X is again after.
            if (X.SyozokuSeiryokuAddress == 0 && Y.SyozokuSeiryokuAddress != 0)
            {
                if (Direction == System.ComponentModel.ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (X.SyozokuSeiryokuAddress != 0 && Y.SyozokuSeiryokuAddress == 0)
            {
                // X is set and Y is zero, the mirror case, so X stays in front in both directions.
                if (Direction == System.ComponentModel.ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            // Reached when both addresses are zero (result 0) or both are non-zero. For example,
            // 0x2000 and 0x1800 give 0x800, so X sorts after Y in ascending order.
            return X.SyozokuSeiryokuAddress - Y.SyozokuSeiryokuAddress;
        }
        /// <summary>
        /// Same zero-last address rule as CmpSyozokuSeiryokuName, for the first
        /// ShijiSeiryokuAddress slot. Slots 2 to 6 below repeat it, each on its own field.
        /// </summary>
        private int CmpShijiSeiryokuName1()
        {
            if (X.ShijiSeiryokuAddress1 == 0 && Y.ShijiSeiryokuAddress1 != 0)
            {
                if (Direction == System.ComponentModel.ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (X.ShijiSeiryokuAddress1 != 0 && Y.ShijiSeiryokuAddress1 == 0)
            {
                if (Direction == System.ComponentModel.ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            return X.ShijiSeiryokuAddress1 - Y.ShijiSeiryokuAddress1;
        }
        /// <summary>
        /// Plain difference of Shijiritsu1. Zero gets no special placement and sorts like any other
        /// value.
        /// </summary>
        private int CmpShijiritsu1()
        {
              return X.Shijiritsu1 - Y.Shijiritsu1;
		}
        /// <summary>
        /// Plain difference of Byte0D0, the value that follows support slot 1 in the column order.
        /// </summary>
        private int CmpSByte0D0()
        {
              return X.Byte0D0 - Y.Byte0D0;
		}
        /// <summary>
        /// Zero-last address rule for ShijiSeiryokuAddress2.
        /// </summary>
        private int CmpShijiSeiryokuName2()
        {
            if (X.ShijiSeiryokuAddress2 == 0 && Y.ShijiSeiryokuAddress2 != 0)
            {
                if (Direction == System.ComponentModel.ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (X.ShijiSeiryokuAddress2 != 0 && Y.ShijiSeiryokuAddress2 == 0)
            {
                if (Direction == System.ComponentModel.ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            return X.ShijiSeiryokuAddress2 - Y.ShijiSeiryokuAddress2;
        }
        /// <summary>
        /// Plain difference of Shijiritsu2.
        /// </summary>
        private int CmpShijiritsu2()
        {
              return X.Shijiritsu2 - Y.Shijiritsu2;
		}
        /// <summary>
        /// Plain difference of Byte0D8.
        /// </summary>
        private int CmpSByte0D8()
        {
              return X.Byte0D8 - Y.Byte0D8;
		}
        /// <summary>
        /// Zero-last address rule for ShijiSeiryokuAddress3.
        /// </summary>
        private int CmpShijiSeiryokuName3()
        {
            if (X.ShijiSeiryokuAddress3 == 0 && Y.ShijiSeiryokuAddress3 != 0)
            {
                if (Direction == System.ComponentModel.ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (X.ShijiSeiryokuAddress3 != 0 && Y.ShijiSeiryokuAddress3 == 0)
            {
                if (Direction == System.ComponentModel.ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            return X.ShijiSeiryokuAddress3 - Y.ShijiSeiryokuAddress3;
        }
        /// <summary>
        /// Plain difference of Shijiritsu3.
        /// </summary>
        private int CmpShijiritsu3()
        {
              return X.Shijiritsu3 - Y.Shijiritsu3;
		}
        /// <summary>
        /// Plain difference of Byte0E0.
        /// </summary>
        private int CmpSByte0E0()
        {
              return X.Byte0E0 - Y.Byte0E0;
		}
        /// <summary>
        /// Zero-last address rule for ShijiSeiryokuAddress4.
        /// </summary>
        private int CmpShijiSeiryokuName4()
        {
            if (X.ShijiSeiryokuAddress4 == 0 && Y.ShijiSeiryokuAddress4 != 0)
            {
                if (Direction == System.ComponentModel.ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (X.ShijiSeiryokuAddress4 != 0 && Y.ShijiSeiryokuAddress4 == 0)
            {
                if (Direction == System.ComponentModel.ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            return X.ShijiSeiryokuAddress4 - Y.ShijiSeiryokuAddress4;
        }
        /// <summary>
        /// Plain difference of Shijiritsu4.
        /// </summary>
        private int CmpShijiritsu4()
        {
              return X.Shijiritsu4 - Y.Shijiritsu4;
		}
        /// <summary>
        /// Plain difference of Byte0E8.
        /// </summary>
        private int CmpSByte0E8()
        {
              return X.Byte0E8 - Y.Byte0E8;
		}
        /// <summary>
        /// Zero-last address rule for ShijiSeiryokuAddress5.
        /// </summary>
        private int CmpShijiSeiryokuName5()
        {
            if (X.ShijiSeiryokuAddress5 == 0 && Y.ShijiSeiryokuAddress5 != 0)
            {
                if (Direction == System.ComponentModel.ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (X.ShijiSeiryokuAddress5 != 0 && Y.ShijiSeiryokuAddress5 == 0)
            {
                if (Direction == System.ComponentModel.ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            return X.ShijiSeiryokuAddress5 - Y.ShijiSeiryokuAddress5;
        }
        /// <summary>
        /// Plain difference of Shijiritsu5.
        /// </summary>
        private int CmpShijiritsu5()
        {
              return X.Shijiritsu5 - Y.Shijiritsu5;
		}
        /// <summary>
        /// Plain difference of Byte0F0.
        /// </summary>
        private int CmpSByte0F0()
        {
              return X.Byte0F0 - Y.Byte0F0;
		}
        /// <summary>
        /// Zero-last address rule for ShijiSeiryokuAddress6, the last support slot.
        /// </summary>
        private int CmpShijiSeiryokuName6()
        {
            if (X.ShijiSeiryokuAddress6 == 0 && Y.ShijiSeiryokuAddress6 != 0)
            {
                if (Direction == System.ComponentModel.ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (X.ShijiSeiryokuAddress6 != 0 && Y.ShijiSeiryokuAddress6 == 0)
            {
                if (Direction == System.ComponentModel.ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            return X.ShijiSeiryokuAddress6 - Y.ShijiSeiryokuAddress6;
        }
        /// <summary>
        /// Plain difference of Shijiritsu6.
        /// </summary>
        private int CmpShijiritsu6()
        {
              return X.Shijiritsu6 - Y.Shijiritsu6;
		}
        /// <summary>
        /// Plain difference of Byte0F8.
        /// </summary>
        private int CmpSByte0F8()
        {
              return X.Byte0F8 - Y.Byte0F8;
		}
        /// <summary>
        /// Raw difference of Ptr2_01C. Unlike the ShijiSeiryoku columns, a zero value is not moved
        /// to the end.
        /// </summary>
        private int CmpPtr2_01Ch()
        {
              return X.Ptr2_01C - Y.Ptr2_01C;
		}
        /// <summary>
        /// Difference of Ptr2_01CCount. For example, 2 and 5 give -3, so X comes first in ascending
        /// order.
        /// </summary>
        private int CmpPtr2_01CCount()
        {
              return X.Ptr2_01CCount - Y.Ptr2_01CCount;
		}
        /// <summary>
        /// Raw difference of Ptr2_030, with no zero-last handling.
        /// </summary>
        private int CmpPtr2_030h()
        {
              return X.Ptr2_030 - Y.Ptr2_030;
		}
        /// <summary>
        /// Difference of Ptr2_030Count.
        /// </summary>
        private int CmpPtr2_030Count()
        {
              return X.Ptr2_030Count - Y.Ptr2_030Count;
		}
        /// <summary>
        /// Blank-last string rule again, on StrPtr2_098_Butai: one blank value goes after the
        /// filled one in both directions.
        /// </summary>
        private int CmpStrPtr2_098_Butai()
        {
            if (string.IsNullOrEmpty(X.StrPtr2_098_Butai) == false || string.IsNullOrEmpty(Y.StrPtr2_098_Butai) == false)
            {
                if( string.IsNullOrEmpty(X.StrPtr2_098_Butai) == false)
                {
                    if (string.IsNullOrEmpty(Y.StrPtr2_098_Butai) == false)
                    {
                        return X.StrPtr2_098_Butai.CompareTo(Y.StrPtr2_098_Butai);
                    }
                    else{
                        if( Direction == System.ComponentModel.ListSortDirection.Descending){
                            return 1;
                        }
                        else{
                            return -1;
                        }
                    }
                }
                else
                {
                    if (Direction == System.ComponentModel.ListSortDirection.Descending)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
            }
            return 0;
		}
        /// <summary>
        /// Difference of Ptr2_098_ButaiCount.
        /// </summary>
        private int CmpPtr2_098_ButaiCount()
        {
              return X.Ptr2_098_ButaiCount - Y.Ptr2_098_ButaiCount;
		}
        /// <summary>
        /// Raw difference of Ptr_2D4, with no zero-last handling.
        /// </summary>
        private int CmpPtr_2D4h()
        {
              return X.Ptr_2D4 - Y.Ptr_2D4;
		}
        /// <summary>
        /// Difference of Short2DC.
        /// </summary>
        private int CmpShort2DC()
        {
              return X.Short2DC - Y.Short2DC;
		}
        /// <summary>
        /// Flag column. The combined &amp;&amp; / || test is true exactly when the two flags match,
        /// giving a tie. Otherwise the true one returns 1 and sorts after, so ascending puts false
        /// first and descending puts true first.
        /// </summary>
        private int CmpB0_2E0()
        {
              if ( X.B0_2E0.Equals(true) && Y.B0_2E0.Equals(true) || X.B0_2E0.Equals(false) && Y.B0_2E0.Equals(false) ) return 0;
              if ( X.B0_2E0.Equals(true) ) return 1;
              return -1;
		}
        /// <summary>
        /// Same flag rule for B1_2E0.
        /// </summary>
        private int CmpB1_2E0()
        {
              if ( X.B1_2E0.Equals(true) && Y.B1_2E0.Equals(true) || X.B1_2E0.Equals(false) && Y.B1_2E0.Equals(false) ) return 0;
              if ( X.B1_2E0.Equals(true) ) return 1;
              return -1;
		}
        /// <summary>
        /// Same flag rule for B2_2E0.
        /// </summary>
        private int CmpB2_2E0()
        {
              if ( X.B2_2E0.Equals(true) && Y.B2_2E0.Equals(true) || X.B2_2E0.Equals(false) && Y.B2_2E0.Equals(false) ) return 0;
              if ( X.B2_2E0.Equals(true) ) return 1;
              return -1;
		}
        /// <summary>
        /// Same flag rule for B3_2E0.
        /// </summary>
        private int CmpB3_2E0()
        {
              if ( X.B3_2E0.Equals(true) && Y.B3_2E0.Equals(true) || X.B3_2E0.Equals(false) && Y.B3_2E0.Equals(false) ) return 0;
              if ( X.B3_2E0.Equals(true) ) return 1;
              return -1;
		}
        /// <summary>
        /// Same flag rule for B4_2E0.
        /// </summary>
        private int CmpB4_2E0()
        {
              if ( X.B4_2E0.Equals(true) && Y.B4_2E0.Equals(true) || X.B4_2E0.Equals(false) && Y.B4_2E0.Equals(false) ) return 0;
              if ( X.B4_2E0.Equals(true) ) return 1;
              return -1;
		}
        /// <summary>
        /// Same flag rule for B5_2E0.
        /// </summary>
        private int CmpB5_2E0()
        {
              if ( X.B5_2E0.Equals(true) && Y.B5_2E0.Equals(true) || X.B5_2E0.Equals(false) && Y.B5_2E0.Equals(false) ) return 0;
              if ( X.B5_2E0.Equals(true) ) return 1;
              return -1;
		}
        /// <summary>
        /// Same flag rule for B6_2E0.
        /// </summary>
        private int CmpB6_2E0()
        {
              if ( X.B6_2E0.Equals(true) && Y.B6_2E0.Equals(true) || X.B6_2E0.Equals(false) && Y.B6_2E0.Equals(false) ) return 0;
              if ( X.B6_2E0.Equals(true) ) return 1;
              return -1;
		}
        /// <summary>
        /// Same flag rule for B7_2E0.
        /// </summary>
        private int CmpB7_2E0()
        {
              if ( X.B7_2E0.Equals(true) && Y.B7_2E0.Equals(true) || X.B7_2E0.Equals(false) && Y.B7_2E0.Equals(false) ) return 0;
              if ( X.B7_2E0.Equals(true) ) return 1;
              return -1;
		}
        /// <summary>
        /// Same flag rule for B0_2E1.
        /// </summary>
        private int CmpB0_2E1()
        {
              if ( X.B0_2E1.Equals(true) && Y.B0_2E1.Equals(true) || X.B0_2E1.Equals(false) && Y.B0_2E1.Equals(false) ) return 0;
              if ( X.B0_2E1.Equals(true) ) return 1;
              return -1;
		}
        /// <summary>
        /// Same flag rule for B1_2E1, the last flag column.
        /// </summary>
        private int CmpB1_2E1()
        {
              if ( X.B1_2E1.Equals(true) && Y.B1_2E1.Equals(true) || X.B1_2E1.Equals(false) && Y.B1_2E1.Equals(false) ) return 0;
              if ( X.B1_2E1.Equals(true) ) return 1;
              return -1;
		}
        /// <summary>
        /// Plain difference of Byte2EC. Byte2ED to Byte2F3 below follow the same rule in column
        /// order.
        /// </summary>
        private int CmpByte2EC()
        {
              return X.Byte2EC - Y.Byte2EC;
		}
        /// <summary>
        /// Plain difference of Byte2ED.
        /// </summary>
        private int CmpByte2ED()
        {
              return X.Byte2ED - Y.Byte2ED;
		}
        /// <summary>
        /// Plain difference of Byte2EE.
        /// </summary>
        private int CmpByte2EE()
        {
              return X.Byte2EE - Y.Byte2EE;
		}
        /// <summary>
        /// Plain difference of Byte2EF.
        /// </summary>
        private int CmpByte2EF()
        {
              return X.Byte2EF - Y.Byte2EF;
		}
        /// <summary>
        /// Plain difference of Byte2F0.
        /// </summary>
        private int CmpByte2F0()
        {
              return X.Byte2F0 - Y.Byte2F0;
		}
        /// <summary>
        /// Plain difference of Byte2F1.
        /// </summary>
        private int CmpByte2F1()
        {
              return X.Byte2F1 - Y.Byte2F1;
		}
        /// <summary>
        /// Plain difference of Byte2F2.
        /// </summary>
        private int CmpByte2F2()
        {
              return X.Byte2F2 - Y.Byte2F2;
		}
        /// <summary>
        /// Plain difference of Byte2F3.
        /// </summary>
        private int CmpByte2F3()
        {
              return X.Byte2F3 - Y.Byte2F3;
		}
        /// <summary>
        /// Raw difference of Ptr_2F4, with no zero-last handling.
        /// </summary>
        private int CmpPtr_2F4h()
        {
              return X.Ptr_2F4 - Y.Ptr_2F4;
		}
        /// <summary>
        /// Difference of Int2F8.
        /// </summary>
        private int CmpInt2F8()
        {
              return X.Int2F8 - Y.Int2F8;
		}
        /// <summary>
        /// Raw difference of Ptr2_2FC, with no zero-last handling.
        /// </summary>
        private int CmpPtr2_2FCh()
        {
              return X.Ptr2_2FC - Y.Ptr2_2FC;
		}
        /// <summary>
        /// Difference of Ptr2_2FCCount.
        /// </summary>
        private int CmpPtr2_2FCCount()
        {
              return X.Ptr2_2FCCount - Y.Ptr2_2FCCount;
		}
        /// <summary>
        /// Raw difference of TatemonoAddress. A zero address sorts by value here, not last as in
        /// the seiryoku address columns.
        /// </summary>
        private int CmpTatemonoAddressh()
        {
              return X.TatemonoAddress - Y.TatemonoAddress;
		}
        /// <summary>
        /// Raw difference of Ptr2_30C, with no zero-last handling.
        /// </summary>
        private int CmpPtr2_30Ch()
        {
              return X.Ptr2_30C - Y.Ptr2_30C;
		}
        /// <summary>
        /// Difference of Ptr2_30CCount.
        /// </summary>
        private int CmpPtr2_30CCount()
        {
              return X.Ptr2_30CCount - Y.Ptr2_30CCount;
		}
        /// <summary>
        /// Blank-last string rule on StrPtr2_318_Kyoten: two blanks tie, and one blank goes after
        /// the filled value whichever way the list is sorted.
        /// </summary>
        private int CmpStrPtr2_318_Kyoten()
        {
            if (string.IsNullOrEmpty(X.StrPtr2_318_Kyoten) == false || string.IsNullOrEmpty(Y.StrPtr2_318_Kyoten) == false)
            {
                if( string.IsNullOrEmpty(X.StrPtr2_318_Kyoten) == false)
                {
                    if (string.IsNullOrEmpty(Y.StrPtr2_318_Kyoten) == false)
                    {
                        return X.StrPtr2_318_Kyoten.CompareTo(Y.StrPtr2_318_Kyoten);
                    }
                    else{
                        if( Direction == System.ComponentModel.ListSortDirection.Descending){
                            return 1;
                        }
                        else{
                            return -1;
                        }
                    }
                }
                else
                {
                    if (Direction == System.ComponentModel.ListSortDirection.Descending)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
            }
            return 0;
		}
        /// <summary>
        /// Difference of Ptr2_318_KyotenCount.
        /// </summary>
        private int CmpPtr2_318_KyotenCount()
        {
              return X.Ptr2_318_KyotenCount - Y.Ptr2_318_KyotenCount;
		}
        /// <summary>
        /// Orders by each record's own memory address, the last entry in the callback table.
        /// </summary>
        private int CmpAddressHex()
        {
              return X.Address - Y.Address;
		}
    }    
}

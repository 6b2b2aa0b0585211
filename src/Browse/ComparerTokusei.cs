/*
 * Orders the rows of a table of Tokusei records, with one rule per column. The constructor fills a
 * callback array whose index is the column ID. CompareByColmunID stores the two rows and the
 * direction in properties, runs that column's callback, and negates the result for descending
 * order. Text columns and link-address columns return a direction-aware result when only one side
 * is blank or zero, so after the negation the blank row still lands last. Numeric columns simply
 * subtract the two values.
 */
using System;
using System.ComponentModel;

namespace N14.Browse
{
    public class ComparerTokusei : AbstractComparer
    {
        /// <summary>
        /// The pair under comparison, set by CompareByColmunID just before a callback runs; the
        /// callbacks take no parameters and read these instead.
        /// </summary>
        private Tokusei X { get; set; }
        private Tokusei Y { get; set; }
        /// <summary>
        /// Direction of the current sort, read by the blank-handling callbacks so they can
        /// pre-invert their result for one-sided blanks.
        /// </summary>
        private ListSortDirection Direction { get; set; }

        public ComparerTokusei(SortHistory sortHistory)
            : base(sortHistory)
        {
            // Entry order is the column order: CompareByColmunID indexes this array with the
            // column ID, so inserting or moving an entry shifts every later column onto the wrong
            // rule. HelpText2 sits at index 2 before HelpText1 at 3, the AA to CA entries fill
            // indices 10 to 42, and the address column is index 43.
            this.CompareCallbackArray = new CompareCallback[]
            {
                CompareID,
                CompareName,
                CompareHelpText2,
                CompareHelpText1,
                CompareYomi,
                CompareKaiTokuseiName,
                CompareJouiTokuseiName,
                CompareHanTokuseiName,
                CompareKeitouName,
                CompareKakuName,
                CompareSByte_AA,
                CompareSByte_AB,
                CompareSByte_AC,
                CompareSByte_AD,
                CompareSByte_AE,
                CompareSByte_AF,
                CompareSByte_B0,
                CompareSByte_B1,
                CompareSByte_B2,
                CompareSByte_B3,
                CompareSByte_B4,
                CompareSByte_B5,
                CompareSByte_B6,
                CompareSByte_B7,
                CompareSByte_B8,
                CompareSByte_B9,
                CompareSByte_BA,
                CompareSByte_BB,
                CompareSByte_BC,
                CompareSByte_BD,
                CompareSByte_BE,
                CompareSByte_BF,
                CompareSByte_C0,
                CompareSByte_C1,
                CompareSByte_C2,
                CompareSByte_C3,
                CompareSByte_C4,
                CompareSByte_C5,
                CompareSByte_C6,
                CompareSByte_C7,
                CompareSByte_C8,
                CompareSByte_C9,
                CompareSByte_CA,
                CompareAddressHex
             };
        }

        /// <summary>
        /// X, Y and Direction are set first because the callback reads them. A column ID outside 0
        /// to 43 throws IndexOutOfRangeException. An argument that is not a Tokusei becomes null
        /// through as, and the callback then throws NullReferenceException on its first member
        /// access.
        /// </summary>
        public override int CompareByColmunID(object x, object y, int colmunID, ListSortDirection direction)
        {
            this.X = x as Tokusei;
            this.Y = y as Tokusei;
            this.Direction = direction;

            // The unsigned result is kept in ReturnValue on the base class before the direction is
            // applied.
            ReturnValue = CompareCallbackArray[colmunID].Invoke();

            if (direction == ListSortDirection.Descending)
            {
                // Negation flips every ordering, including the one-sided blank cases, which the
                // callbacks already inverted for descending. For example, with X blank in
                // descending order the callback gives -1 and this returns 1, so X still goes after
                // Y.
                return -ReturnValue;
            }
            else
            {
                return ReturnValue;
            }
        }

        /// <summary>
        /// Positive when X's ID is larger; there is no blank rule here, so descending just reverses
        /// the order.
        /// </summary>
        private int CompareID()
        {
            return X.ID - Y.ID;
        }
        /// <summary>
        /// Orders by Yomi, the same field CompareYomi uses. Both blank gives 0, and one blank
        /// returns a value that places it last in either direction (ascending with X blank returns
        /// 1). Otherwise string.CompareTo decides, which compares under the current culture.
        /// </summary>
        private int CompareName()
        {
            return
            (!(!string.IsNullOrEmpty(this.X.Yomi) || !string.IsNullOrEmpty(this.Y.Yomi)))
            ?
            0
            :
            (
            (string.IsNullOrEmpty(this.X.Yomi))
            ?
            ((this.Direction == ListSortDirection.Ascending) ? 1 : -1)
            :
            (
             (string.IsNullOrEmpty(this.Y.Yomi))
             ?
             ((this.Direction == ListSortDirection.Ascending) ? -1 : 1)
             :
             this.X.Yomi.CompareTo(this.Y.Yomi)
            )
            );
        }
        /// <summary>
        /// Same blank-last rule as the other text columns, applied to HelpText2; null and empty
        /// both count as blank.
        /// </summary>
        private int CompareHelpText2()
        {
            return
            (!(!string.IsNullOrEmpty(this.X.HelpText2) || !string.IsNullOrEmpty(this.Y.HelpText2)))
            ?
            0
            :
            (
            (string.IsNullOrEmpty(this.X.HelpText2))
            ?
            ((this.Direction == ListSortDirection.Ascending) ? 1 : -1)
            :
            (
             (string.IsNullOrEmpty(this.Y.HelpText2))
             ?
             ((this.Direction == ListSortDirection.Ascending) ? -1 : 1)
             :
             this.X.HelpText2.CompareTo(this.Y.HelpText2)
            )
            );
        }
        /// <summary>
        /// Same blank-last rule applied to HelpText1; two blank rows compare equal and keep no
        /// defined order between them.
        /// </summary>
        private int CompareHelpText1()
        {
            return
            (!(!string.IsNullOrEmpty(this.X.HelpText1) || !string.IsNullOrEmpty(this.Y.HelpText1)))
            ?
            0
            :
            (
            (string.IsNullOrEmpty(this.X.HelpText1))
            ?
            ((this.Direction == ListSortDirection.Ascending) ? 1 : -1)
            :
            (
             (string.IsNullOrEmpty(this.Y.HelpText1))
             ?
             ((this.Direction == ListSortDirection.Ascending) ? -1 : 1)
             :
             this.X.HelpText1.CompareTo(this.Y.HelpText1)
            )
            );
        }
        /// <summary>
        /// Blank-last text rule on Yomi; when both are filled the result comes from
        /// string.CompareTo.
        /// </summary>
        private int CompareYomi()
        {
            return
            (!(!string.IsNullOrEmpty(this.X.Yomi) || !string.IsNullOrEmpty(this.Y.Yomi)))
            ?
            0
            :
            (
            (string.IsNullOrEmpty(this.X.Yomi))
            ?
            ((this.Direction == ListSortDirection.Ascending) ? 1 : -1)
            :
            (
             (string.IsNullOrEmpty(this.Y.Yomi))
             ?
             ((this.Direction == ListSortDirection.Ascending) ? -1 : 1)
             :
             this.X.Yomi.CompareTo(this.Y.Yomi)
            )
            );
        }
        /// <summary>
        /// A zero address counts as an unset link. When both are set or both are zero, the raw
        /// address difference decides, and two zeros give 0. When only one is zero, that row goes
        /// last. Example: ascending with X at 0 and Y at 0x100 returns 1, so X follows Y.
        /// </summary>
        private int CompareKaiTokuseiName()
        {
            return
            ((X.KaiTokuseiAddress == 0) == (Y.KaiTokuseiAddress == 0))
            ?
            (X.KaiTokuseiAddress - Y.KaiTokuseiAddress)
            :
            (X.KaiTokuseiAddress == 0
            ?
            ((this.Direction == ListSortDirection.Ascending) ? 1 : -1)
            :
            ((this.Direction == ListSortDirection.Ascending) ? -1 : 1)
            );
        }
        /// <summary>
        /// Same unset-last rule as the Kai column, applied to JouiTokuseiAddress; set links order
        /// by address value, not by name text.
        /// </summary>
        private int CompareJouiTokuseiName()
        {
            return
            ((X.JouiTokuseiAddress == 0) == (Y.JouiTokuseiAddress == 0))
            ?
            (X.JouiTokuseiAddress - Y.JouiTokuseiAddress)
            :
            (X.JouiTokuseiAddress == 0
            ?
            ((this.Direction == ListSortDirection.Ascending) ? 1 : -1)
            :
            ((this.Direction == ListSortDirection.Ascending) ? -1 : 1)
            );
        }
        /// <summary>
        /// Same unset-last rule applied to HanTokuseiAddress.
        /// </summary>
        private int CompareHanTokuseiName()
        {
            return
            ((X.HanTokuseiAddress == 0) == (Y.HanTokuseiAddress == 0))
            ?
            (X.HanTokuseiAddress - Y.HanTokuseiAddress)
            :
            (X.HanTokuseiAddress == 0
            ?
            ((this.Direction == ListSortDirection.Ascending) ? 1 : -1)
            :
            ((this.Direction == ListSortDirection.Ascending) ? -1 : 1)
            );
        }
        /// <summary>
        /// Orders by KeitouID rather than by any text, with no blank handling, so rows group by
        /// that number.
        /// </summary>
        private int CompareKeitouName()
        {
            return this.X.KeitouID - this.Y.KeitouID;
        }
        /// <summary>
        /// Orders by KakuID as a plain difference; descending simply reverses it.
        /// </summary>
        private int CompareKakuName()
        {
            return this.X.KakuID - this.Y.KakuID;
        }
        /// <summary>
        /// Plain difference of the two values, negative when X's is smaller. Every column from AA
        /// through CA follows this same pattern, with no blank handling.
        /// </summary>
        private int CompareSByte_AA()
        {
            return X.SByte_AA - Y.SByte_AA;
        }
        private int CompareSByte_AB()
        {
            return X.SByte_AB - Y.SByte_AB;
        }
        private int CompareSByte_AC()
        {
            return X.SByte_AC - Y.SByte_AC;
        }
        private int CompareSByte_AD()
        {
            return X.SByte_AD - Y.SByte_AD;
        }
        private int CompareSByte_AE()
        {
            return X.SByte_AE - Y.SByte_AE;
        }
        private int CompareSByte_AF()
        {
            return X.SByte_AF - Y.SByte_AF;
        }
        private int CompareSByte_B0()
        {
            return X.SByte_B0 - Y.SByte_B0;
        }
        private int CompareSByte_B1()
        {
            return X.SByte_B1 - Y.SByte_B1;
        }
        private int CompareSByte_B2()
        {
            return X.SByte_B2 - Y.SByte_B2;
        }
        private int CompareSByte_B3()
        {
            return X.SByte_B3 - Y.SByte_B3;
        }
        private int CompareSByte_B4()
        {
            return X.SByte_B4 - Y.SByte_B4;
        }
        private int CompareSByte_B5()
        {
            return X.SByte_B5 - Y.SByte_B5;
        }
        private int CompareSByte_B6()
        {
            return X.SByte_B6 - Y.SByte_B6;
        }
        private int CompareSByte_B7()
        {
            return X.SByte_B7 - Y.SByte_B7;
        }
        private int CompareSByte_B8()
        {
            return X.SByte_B8 - Y.SByte_B8;
        }
        private int CompareSByte_B9()
        {
            return X.SByte_B9 - Y.SByte_B9;
        }
        private int CompareSByte_BA()
        {
            return X.SByte_BA - Y.SByte_BA;
        }
        private int CompareSByte_BB()
        {
            return X.SByte_BB - Y.SByte_BB;
        }
        private int CompareSByte_BC()
        {
            return X.SByte_BC - Y.SByte_BC;
        }
        private int CompareSByte_BD()
        {
            return X.SByte_BD - Y.SByte_BD;
        }
        private int CompareSByte_BE()
        {
            return X.SByte_BE - Y.SByte_BE;
        }
        private int CompareSByte_BF()
        {
            return X.SByte_BF - Y.SByte_BF;
        }
        private int CompareSByte_C0()
        {
            return X.SByte_C0 - Y.SByte_C0;
        }
        private int CompareSByte_C1()
        {
            return X.SByte_C1 - Y.SByte_C1;
        }
        private int CompareSByte_C2()
        {
            return X.SByte_C2 - Y.SByte_C2;
        }
        private int CompareSByte_C3()
        {
            return X.SByte_C3 - Y.SByte_C3;
        }
        private int CompareSByte_C4()
        {
            return X.SByte_C4 - Y.SByte_C4;
        }
        private int CompareSByte_C5()
        {
            return X.SByte_C5 - Y.SByte_C5;
        }
        private int CompareSByte_C6()
        {
            return X.SByte_C6 - Y.SByte_C6;
        }
        private int CompareSByte_C7()
        {
            return X.SByte_C7 - Y.SByte_C7;
        }
        private int CompareSByte_C8()
        {
            return X.SByte_C8 - Y.SByte_C8;
        }
        private int CompareSByte_C9()
        {
            return X.SByte_C9 - Y.SByte_C9;
        }
        private int CompareSByte_CA()
        {
            return X.SByte_CA - Y.SByte_CA;
        }
        /// <summary>
        /// Orders by the record's Address, the last column in the callback array.
        /// </summary>
        private int CompareAddressHex()
        {
            return X.Address - Y.Address;
        }
    }
}

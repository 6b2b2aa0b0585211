/*
 * Orders special-tactic records for a table sort by picking one comparison per column from a
 * delegate array that the constructor builds and that is indexed by column ID. CompareByColmunID
 * casts both rows and stores them, with the sort direction, in private properties. It then runs
 * the chosen callback and flips the sign for descending order. The callbacks read only those
 * stored properties, so each comparison must finish before the next starts. Text and lineage
 * callbacks return a direction-aware answer for missing values, so that after the flip those rows
 * still land last.
 */
using System;
using System.ComponentModel;

namespace N14.Browse
{
    /// <summary>
    /// Column comparer for Senpou rows; the sortHistory argument is handed straight to the base
    /// class.
    /// </summary>
    public class ComparerSenpou : AbstractComparer
    {
        /// <summary>
        /// Left-hand row of the comparison in progress, set by CompareByColmunID before any
        /// callback runs.
        /// </summary>
        private Senpou X { get; set; }
        /// <summary>
        /// Right-hand row of the comparison in progress, set together with X.
        /// </summary>
        private Senpou Y { get; set; }
        /// <summary>
        /// Sort direction of the current call, kept so the empty-value checks can pick a sign that
        /// survives the final flip.
        /// </summary>
        private ListSortDirection Direction { get; set; }

        public ComparerSenpou(SortHistory sortHistory)
            : base(sortHistory)
        {
            // The position in this array is the column ID, so the order must match the table's
            // columns: entry 0 is ID, entries 9 to 40 are the 32 effect flags, and entry 41 is the
            // address. Inserting a column here shifts every ID after it.
            CompareCallbackArray = new AbstractComparer.CompareCallback[]
            {
                CompareID,//0
                CompareName,//1
                CompareHelpText,//2
                CompareYomi,//3
                CompareByte47,//4
                CompareKeitouName,//5
                CompareByte49,//6
                CompareSaihaiOrTokuseiID,//7
                CompareRecharge,//8
                CompareKouka01,//9
                CompareKouka02,//10
                CompareKouka03,//11
                CompareKouka04,//12
                CompareKouka05,//13
                CompareKouka06,//14
                CompareKouka07,//15
                CompareKouka08,//16
                CompareKouka09,//17
                CompareKouka10,//18
                CompareKouka11,//19
                CompareKouka12,//20
                CompareKouka13,//21
                CompareKouka14,//22
                CompareKouka15,//23
                CompareKouka16,//24
                CompareKouka17,//25
                CompareKouka18,//26
                CompareKouka19,//27
                CompareKouka20,//28
                CompareKouka21,//29
                CompareKouka22,//30
                CompareKouka23,//31
                CompareKouka24,//32
                CompareKouka25,//33
                CompareKouka26,//34
                CompareKouka27,//35
                CompareKouka28,//36
                CompareKouka29,//37
                CompareKouka30,//38
                CompareKouka31,//39
                CompareKouka32,//40
                CompareAddressHex,//41
            };
        }

        /// <summary>
        /// Valid column IDs run from 0 to 41, the bounds of CompareCallbackArray. Each callback
        /// computes an ascending order, and this method reverses it when direction is Descending.
        /// </summary>
        public override int CompareByColmunID(object x, object y, int colmunID, ListSortDirection direction)
        {
            // An argument that is not a Senpou becomes null here, and the callbacks read its
            // properties without a check.
            X = x as Senpou;
            Y = y as Senpou;
            Direction = direction;
            // The callback takes no arguments and reads X, Y and Direction, so those three must be
            // assigned before this call.
            ReturnValue = CompareCallbackArray[colmunID]();
            // For example, a callback result of 3 is returned as 3 for ascending and as -3 for
            // descending.
            return (direction == ListSortDirection.Ascending) ? ReturnValue : -ReturnValue;//既定がASC
        }

        /// <summary>
        /// Plain ascending order by ID; for example, IDs 5 and 2 give 3, so 5 sorts after 2.
        /// </summary>
        private int CompareID()
        {
            return X.ID - Y.ID;
        }

        /// <summary>
        /// Sorts the name column by the reading (Yomi), not by Name, so the name column and the
        /// reading column produce the same order.
        /// </summary>
        private int CompareName()
        {
            //文字列の場合、フリガナで比較
            //フリガナ空欄は常に最下位
            if (string.IsNullOrEmpty(X.Yomi) && string.IsNullOrEmpty(Y.Yomi)) { return 0; }//互いにnullならXYの値に変化はない
            // X has no reading. Ascending returns 1 and is left as it is, while descending returns
            // -1 and the flip turns it into 1. Either way X sorts after Y, which keeps blank
            // readings at the bottom.
            if (string.IsNullOrEmpty(X.Yomi)) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }
            if (string.IsNullOrEmpty(Y.Yomi)) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }
            // Both readings are present, so String.CompareTo gives a culture-sensitive order under
            // the current culture.
            return X.Yomi.CompareTo(Y.Yomi);
        }

        /// <summary>
        /// Same rules as CompareName: blank readings come last in both directions, and two blanks
        /// count as equal.
        /// </summary>
        private int CompareYomi()
        {
            //文字列の場合、フリガナで比較
            //フリガナ空欄は常に最下位
            if (string.IsNullOrEmpty(X.Yomi) && string.IsNullOrEmpty(Y.Yomi)) { return 0; }//互いにnullならXYの値に変化はない
            if (string.IsNullOrEmpty(X.Yomi)) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }
            if (string.IsNullOrEmpty(Y.Yomi)) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }
            return X.Yomi.CompareTo(Y.Yomi);
        }

        /// <summary>
        /// Orders by help text with the same blanks-last rule that the reading columns use;
        /// HelpText is compared directly because it has no separate reading.
        /// </summary>
        private int CompareHelpText()
        {
            if (string.IsNullOrEmpty(X.HelpText) && string.IsNullOrEmpty(Y.HelpText)) { return 0; }//互いにnullならXYの値に変化はない
            if (string.IsNullOrEmpty(X.HelpText)) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }
            if (string.IsNullOrEmpty(Y.HelpText)) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }
            return X.HelpText.CompareTo(Y.HelpText);
        }

        /// <summary>
        /// Raw numeric difference; 3 against -2 gives 5, so the larger value sorts later in
        /// ascending order.
        /// </summary>
        private int CompareByte47()
        {
            return X.SByte_47 - Y.SByte_47;
        }

        /// <summary>
        /// Sorts the lineage column by KeitouID, not by a name string. An ID of -1 marks no lineage
        /// and is kept last in both directions by the same pre-inverted sign used for blank text.
        /// </summary>
        private int CompareKeitouName()
        {
            //Noneは常に最下位
            if (X.KeitouID == -1 && Y.KeitouID != -1) { return (Direction == ListSortDirection.Ascending) ? 1 : -1; }
            if (X.KeitouID != -1 && Y.KeitouID == -1) { return (Direction == ListSortDirection.Ascending) ? -1 : 1; }
            // Reached when both rows have a lineage or both have -1; in the second case the
            // difference is 0, so those rows stay tied.
            return X.KeitouID - Y.KeitouID;
        }

        /// <summary>
        /// Numeric order of SByte_49, the larger value sorting later in ascending order.
        /// </summary>
        private int CompareByte49()
        {
            return X.SByte_49 - Y.SByte_49;
        }

        /// <summary>
        /// Numeric order of SaihaiOrTokuseiID, with no special case for any value.
        /// </summary>
        private int CompareSaihaiOrTokuseiID()
        {
            return X.SaihaiOrTokuseiID - Y.SaihaiOrTokuseiID;
        }

        /// <summary>
        /// Numeric order of Recharge; 4 against 1 gives 3, so the shorter value sorts first in
        /// ascending order.
        /// </summary>
        private int CompareRecharge()
        {
            return X.Recharge - Y.Recharge;
        }

        /// <summary>
        /// Column 41 orders rows by their Address value, the larger address sorting later in
        /// ascending order.
        /// </summary>
        private int CompareAddressHex()
        {
            return X.Address - Y.Address;
        }

        /// <summary>
        /// Flag columns have no blanks-last rule. An enabled X returns 1 without checking the
        /// direction, so ascending puts enabled rows below disabled ones, and the descending flip
        /// moves them to the top.
        /// </summary>
        private int CompareKouka01()
        {
            // Rows whose flags match stay tied, whether both are enabled or both are disabled.
            if (X.Kouka01.Equals(true) && Y.Kouka01.Equals(true)) { return 0; }
            if (X.Kouka01.Equals(false) && Y.Kouka01.Equals(false)) { return 0; }
            if (X.Kouka01.Equals(true)) { return 1; }//有効を降順で上に表示
            // Reached only when X is disabled and Y is enabled, so X sorts before Y in ascending
            // order.
            return -1;//有効を昇順で下に表示
        }

        /// <summary>
        /// Column 10; each CompareKoukaNN serves column NN + 8 and repeats the ordering of
        /// CompareKouka01 for its own flag.
        /// </summary>
        private int CompareKouka02()
        {
            if (X.Kouka02.Equals(true) && Y.Kouka02.Equals(true)) { return 0; }
            if (X.Kouka02.Equals(false) && Y.Kouka02.Equals(false)) { return 0; }
            if (X.Kouka02.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka03()
        {
            if (X.Kouka03.Equals(true) && Y.Kouka03.Equals(true)) { return 0; }
            if (X.Kouka03.Equals(false) && Y.Kouka03.Equals(false)) { return 0; }
            if (X.Kouka03.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka04()
        {
            if (X.Kouka04.Equals(true) && Y.Kouka04.Equals(true)) { return 0; }
            if (X.Kouka04.Equals(false) && Y.Kouka04.Equals(false)) { return 0; }
            if (X.Kouka04.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka05()
        {
            if (X.Kouka05.Equals(true) && Y.Kouka05.Equals(true)) { return 0; }
            if (X.Kouka05.Equals(false) && Y.Kouka05.Equals(false)) { return 0; }
            if (X.Kouka05.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka06()
        {
            if (X.Kouka06.Equals(true) && Y.Kouka06.Equals(true)) { return 0; }
            if (X.Kouka06.Equals(false) && Y.Kouka06.Equals(false)) { return 0; }
            if (X.Kouka06.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka07()
        {
            if (X.Kouka07.Equals(true) && Y.Kouka07.Equals(true)) { return 0; }
            if (X.Kouka07.Equals(false) && Y.Kouka07.Equals(false)) { return 0; }
            if (X.Kouka07.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka08()
        {
            if (X.Kouka08.Equals(true) && Y.Kouka08.Equals(true)) { return 0; }
            if (X.Kouka08.Equals(false) && Y.Kouka08.Equals(false)) { return 0; }
            if (X.Kouka08.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka09()
        {
            if (X.Kouka09.Equals(true) && Y.Kouka09.Equals(true)) { return 0; }
            if (X.Kouka09.Equals(false) && Y.Kouka09.Equals(false)) { return 0; }
            if (X.Kouka09.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        /// <summary>
        /// Column 18, with enabled rows at the top only when sorting in descending order.
        /// </summary>
        private int CompareKouka10()
        {
            if (X.Kouka10.Equals(true) && Y.Kouka10.Equals(true)) { return 0; }
            if (X.Kouka10.Equals(false) && Y.Kouka10.Equals(false)) { return 0; }
            if (X.Kouka10.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka11()
        {
            if (X.Kouka11.Equals(true) && Y.Kouka11.Equals(true)) { return 0; }
            if (X.Kouka11.Equals(false) && Y.Kouka11.Equals(false)) { return 0; }
            if (X.Kouka11.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka12()
        {
            if (X.Kouka12.Equals(true) && Y.Kouka12.Equals(true)) { return 0; }
            if (X.Kouka12.Equals(false) && Y.Kouka12.Equals(false)) { return 0; }
            if (X.Kouka12.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka13()
        {
            if (X.Kouka13.Equals(true) && Y.Kouka13.Equals(true)) { return 0; }
            if (X.Kouka13.Equals(false) && Y.Kouka13.Equals(false)) { return 0; }
            if (X.Kouka13.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka14()
        {
            if (X.Kouka14.Equals(true) && Y.Kouka14.Equals(true)) { return 0; }
            if (X.Kouka14.Equals(false) && Y.Kouka14.Equals(false)) { return 0; }
            if (X.Kouka14.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka15()
        {
            if (X.Kouka15.Equals(true) && Y.Kouka15.Equals(true)) { return 0; }
            if (X.Kouka15.Equals(false) && Y.Kouka15.Equals(false)) { return 0; }
            if (X.Kouka15.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka16()
        {
            if (X.Kouka16.Equals(true) && Y.Kouka16.Equals(true)) { return 0; }
            if (X.Kouka16.Equals(false) && Y.Kouka16.Equals(false)) { return 0; }
            if (X.Kouka16.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka17()
        {
            if (X.Kouka17.Equals(true) && Y.Kouka17.Equals(true)) { return 0; }
            if (X.Kouka17.Equals(false) && Y.Kouka17.Equals(false)) { return 0; }
            if (X.Kouka17.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka18()
        {
            if (X.Kouka18.Equals(true) && Y.Kouka18.Equals(true)) { return 0; }
            if (X.Kouka18.Equals(false) && Y.Kouka18.Equals(false)) { return 0; }
            if (X.Kouka18.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka19()
        {
            if (X.Kouka19.Equals(true) && Y.Kouka19.Equals(true)) { return 0; }
            if (X.Kouka19.Equals(false) && Y.Kouka19.Equals(false)) { return 0; }
            if (X.Kouka19.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        /// <summary>
        /// Column 28, where equal flags give 0 and leave the rows tied.
        /// </summary>
        private int CompareKouka20()
        {
            if (X.Kouka20.Equals(true) && Y.Kouka20.Equals(true)) { return 0; }
            if (X.Kouka20.Equals(false) && Y.Kouka20.Equals(false)) { return 0; }
            if (X.Kouka20.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka21()
        {
            if (X.Kouka21.Equals(true) && Y.Kouka21.Equals(true)) { return 0; }
            if (X.Kouka21.Equals(false) && Y.Kouka21.Equals(false)) { return 0; }
            if (X.Kouka21.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka22()
        {
            if (X.Kouka22.Equals(true) && Y.Kouka22.Equals(true)) { return 0; }
            if (X.Kouka22.Equals(false) && Y.Kouka22.Equals(false)) { return 0; }
            if (X.Kouka22.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka23()
        {
            if (X.Kouka23.Equals(true) && Y.Kouka23.Equals(true)) { return 0; }
            if (X.Kouka23.Equals(false) && Y.Kouka23.Equals(false)) { return 0; }
            if (X.Kouka23.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka24()
        {
            if (X.Kouka24.Equals(true) && Y.Kouka24.Equals(true)) { return 0; }
            if (X.Kouka24.Equals(false) && Y.Kouka24.Equals(false)) { return 0; }
            if (X.Kouka24.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka25()
        {
            if (X.Kouka25.Equals(true) && Y.Kouka25.Equals(true)) { return 0; }
            if (X.Kouka25.Equals(false) && Y.Kouka25.Equals(false)) { return 0; }
            if (X.Kouka25.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka26()
        {
            if (X.Kouka26.Equals(true) && Y.Kouka26.Equals(true)) { return 0; }
            if (X.Kouka26.Equals(false) && Y.Kouka26.Equals(false)) { return 0; }
            if (X.Kouka26.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka27()
        {
            if (X.Kouka27.Equals(true) && Y.Kouka27.Equals(true)) { return 0; }
            if (X.Kouka27.Equals(false) && Y.Kouka27.Equals(false)) { return 0; }
            if (X.Kouka27.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka28()
        {
            if (X.Kouka28.Equals(true) && Y.Kouka28.Equals(true)) { return 0; }
            if (X.Kouka28.Equals(false) && Y.Kouka28.Equals(false)) { return 0; }
            if (X.Kouka28.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka29()
        {
            if (X.Kouka29.Equals(true) && Y.Kouka29.Equals(true)) { return 0; }
            if (X.Kouka29.Equals(false) && Y.Kouka29.Equals(false)) { return 0; }
            if (X.Kouka29.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka30()
        {
            if (X.Kouka30.Equals(true) && Y.Kouka30.Equals(true)) { return 0; }
            if (X.Kouka30.Equals(false) && Y.Kouka30.Equals(false)) { return 0; }
            if (X.Kouka30.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        private int CompareKouka31()
        {
            if (X.Kouka31.Equals(true) && Y.Kouka31.Equals(true)) { return 0; }
            if (X.Kouka31.Equals(false) && Y.Kouka31.Equals(false)) { return 0; }
            if (X.Kouka31.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }

        /// <summary>
        /// Column 40, the last flag column; the address comparison sits after it at index 41.
        /// </summary>
        private int CompareKouka32()
        {
            if (X.Kouka32.Equals(true) && Y.Kouka32.Equals(true)) { return 0; }
            if (X.Kouka32.Equals(false) && Y.Kouka32.Equals(false)) { return 0; }
            if (X.Kouka32.Equals(true)) { return 1; }//有効を降順で上に表示
            return -1;//有効を昇順で下に表示
        }
    }



}

/*
 * Orders SeichouType rows for a table sort by picking one of 101 private comparison callbacks by
 * column number. The constructor fills the inherited CompareCallbackArray in column order.
 * CompareByColmunID stores the two rows and the direction in instance properties, then invokes the
 * chosen callback, which reads those properties instead of taking arguments. The callback's result
 * is negated for descending order, so the callbacks that handle empty names or 255 trait bytes
 * pre-invert their answer to keep those rows last either way. Because the pair and direction live
 * in shared properties, one instance must handle only one comparison at a time.
 */
using System;
using System.ComponentModel;

namespace N14.Browse
{
    /// <summary>
    /// SeichouTypeを比較するクラス。
    /// </summary>
    public class ComparerSeichouType : AbstractComparer
    {
        // ***************************************************************
        // プロパティ
        // ***************************************************************

        #region プロパティ

        /// <summary>比較左辺。</summary>
        private SeichouType X { get; set; }
        /// <summary>比較右辺。</summary>
        private SeichouType Y { get; set; }
        /// <summary>ユーザーが指定したソート方向。</summary>
        private ListSortDirection Direction { get; set; }

        #endregion

        // ***************************************************************
        // constructor
        // ***************************************************************

        #region constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public ComparerSeichouType(SortHistory sortHistory)
            : base(sortHistory)
        {
            // Position in this array is the column number that CompareByColmunID receives. Column
            // 0 compares ID, 1 compares Name, 2 through 99 map to Tokusei01 through Tokusei98, and
            // 100 compares Address, for 101 entries in all. Inserting or removing an entry shifts
            // every later column, so the table's column numbering must change with it. For
            // example, column 50 reaches Tokusei49, which reads Buf[52].
            CompareCallbackArray = new AbstractComparer.CompareCallback[]
                {
                    CompareID,
                    CompareName,
                    Tokusei01,
                    Tokusei02,
                    Tokusei03,
                    Tokusei04,
                    Tokusei05,
                    Tokusei06,
                    Tokusei07,
                    Tokusei08,
                    Tokusei09,
                    Tokusei10,
                    Tokusei11,
                    Tokusei12,
                    Tokusei13,
                    Tokusei14,
                    Tokusei15,
                    Tokusei16,
                    Tokusei17,
                    Tokusei18,
                    Tokusei19,
                    Tokusei20,
                    Tokusei21,
                    Tokusei22,
                    Tokusei23,
                    Tokusei24,
                    Tokusei25,
                    Tokusei26,
                    Tokusei27,
                    Tokusei28,
                    Tokusei29,
                    Tokusei30,
                    Tokusei31,
                    Tokusei32,
                    Tokusei33,
                    Tokusei34,
                    Tokusei35,
                    Tokusei36,
                    Tokusei37,
                    Tokusei38,
                    Tokusei39,
                    Tokusei40,
                    Tokusei41,
                    Tokusei42,
                    Tokusei43,
                    Tokusei44,
                    Tokusei45,
                    Tokusei46,
                    Tokusei47,
                    Tokusei48,
                    Tokusei49,
                    Tokusei50,
                    Tokusei51,
                    Tokusei52,
                    Tokusei53,
                    Tokusei54,
                    Tokusei55,
                    Tokusei56,
                    Tokusei57,
                    Tokusei58,
                    Tokusei59,
                    Tokusei60,
                    Tokusei61,
                    Tokusei62,
                    Tokusei63,
                    Tokusei64,
                    Tokusei65,
                    Tokusei66,
                    Tokusei67,
                    Tokusei68,
                    Tokusei69,
                    Tokusei70,
                    Tokusei71,
                    Tokusei72,
                    Tokusei73,
                    Tokusei74,
                    Tokusei75,
                    Tokusei76,
                    Tokusei77,
                    Tokusei78,
                    Tokusei79,
                    Tokusei80,
                    Tokusei81,
                    Tokusei82,
                    Tokusei83,
                    Tokusei84,
                    Tokusei85,
                    Tokusei86,
                    Tokusei87,
                    Tokusei88,
                    Tokusei89,
                    Tokusei90,
                    Tokusei91,
                    Tokusei92,
                    Tokusei93,
                    Tokusei94,
                    Tokusei95,
                    Tokusei96,
                    Tokusei97, 
                    Tokusei98,
                    CompareAddressHex,
                };
        }

        #endregion

        // ***************************************************************
        // 比較メソッド群
        // ***************************************************************

        #region 比較メソッド群

        /// <summary>
        /// 新規の比較メソッド。
        /// </summary>
		public override int CompareByColmunID(object x, object y, int colmunID, ListSortDirection direction)
		{
			// Both arguments are expected to be SeichouType. The as cast yields null for anything
			// else, and every callback dereferences X and Y without a null check.
			X = x as SeichouType;
			Y = y as SeichouType;
			// Direction is stored before the callback runs because CompareName and the Tokusei
			// callbacks read it to decide where empty or 255 values go.
			Direction = direction;

            // colmunID picks the callback by array position, so a value outside 0 to 100 makes the
            // array access throw. ReturnValue is an inherited member and still holds the
            // ascending-form result after this call.
            ReturnValue = CompareCallbackArray[colmunID]();

            // Descending order is produced by negating the ascending result. Callbacks that must
            // keep blanks last already return an inverted sign when Direction is Descending, and
            // this negation flips it back. For example, X at 255 and Y at 10 gives -1 from the
            // callback, and -(-1) = 1 still places X after Y.
            if (direction == ListSortDirection.Descending)
			    return -ReturnValue;
            
            return ReturnValue;
		}

        /// <summary>
        /// ID比較。
        /// </summary>
        private int CompareID()
        {
            // The sign of the difference gives the order. ID 3 against ID 7 yields -4, so ID 3
            // precedes ID 7 ascending and follows it after the descending negation.
            return X.ID - Y.ID;
        }

        /// <summary>
        /// 名前比較。
        /// </summary>
        private int CompareName()
        {
            // Null and empty names count alike, since IsNullOrEmpty accepts both, so two blank
            // names tie at 0.
            if (string.IsNullOrEmpty(X.Name) && string.IsNullOrEmpty(Y.Name))
                return 0;

            // With both names present, string.CompareTo gives a culture-sensitive ordering, and
            // only its sign matters to the caller.
            if ((!string.IsNullOrEmpty(X.Name)) && (!string.IsNullOrEmpty(Y.Name)))
                return X.Name.CompareTo(Y.Name);

            // Only X has a name here, so X must come first in the final order. Ascending returns
            // -1 directly. Descending returns 1, which CompareByColmunID negates to -1, again
            // putting the named X ahead.
            if (!string.IsNullOrEmpty(X.Name))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            // Reached only when X is blank and Y is named. It mirrors the branch above, so the
            // blank X ends up after Y in both directions.
            return (Direction == ListSortDirection.Ascending) ? 1 : -1;
        }

        /// <summary>
        /// 特性01比較。
        /// </summary>
        private int Tokusei01()
        {
            // Column 2 compares Buf[4], and each TokuseiN reads Buf[N+3]. A value of 255 is
            // treated as unset and must sort last. When only X is 255, the sign is chosen so that
            // X still follows Y after the descending negation: ascending gives 1, and descending
            // gives -1, which becomes 1.
            if((X.Buf[4] == 255) && (Y.Buf[4] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            // In the mirror case only Y is 255, so X must come first. Ascending returns -1, and
            // descending returns 1, which the caller negates to -1.
            if ((X.Buf[4] != 255) && (Y.Buf[4] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            // Reached when both bytes are 255 or neither is. Both at 255 subtract to 0, a tie.
            // Otherwise the difference orders them: 12 - 30 = -18 puts X first ascending and,
            // after negation, after Y descending.
            return X.Buf[4] - Y.Buf[4];
        }

        /// <summary>
        /// 特性02比較。
        /// </summary>
        private int Tokusei02()
        {
            // Column 3 reads Buf[5]. With X at 255 and Y at 0 ascending, the result is 1, which
            // sends X below Y.
            if ((X.Buf[5] == 255) && (Y.Buf[5] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[5] != 255) && (Y.Buf[5] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[5] - Y.Buf[5];
        }

        /// <summary>
        /// 特性03比較。
        /// </summary>
        private int Tokusei03()
        {
            // Column 4 reads Buf[6]. Descending with only X at 255 returns -1, which the caller
            // negates to 1.
            if ((X.Buf[6] == 255) && (Y.Buf[6] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[6] != 255) && (Y.Buf[6] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[6] - Y.Buf[6];
        }

        /// <summary>
        /// 特性04比較。
        /// </summary>
        private int Tokusei04()
        {
            // Column 5 reads Buf[7]. Two 255 bytes pass both checks and subtract to 0, a tie.
            if ((X.Buf[7] == 255) && (Y.Buf[7] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[7] != 255) && (Y.Buf[7] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[7] - Y.Buf[7];
        }

        /// <summary>
        /// 特性05比較。
        /// </summary>
        private int Tokusei05()
        {
            // Column 6 reads Buf[8]. Ascending with X at 4 and Y at 9 falls through to 4 - 9 = -5,
            // so X comes first.
            if ((X.Buf[8] == 255) && (Y.Buf[8] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[8] != 255) && (Y.Buf[8] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[8] - Y.Buf[8];
        }

        /// <summary>
        /// 特性06比較。
        /// </summary>
        private int Tokusei06()
        {
            // Column 7 reads Buf[9]. Descending with X at 9 and Y at 4 gives 5, negated to -5, so
            // the larger X leads.
            if ((X.Buf[9] == 255) && (Y.Buf[9] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[9] != 255) && (Y.Buf[9] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[9] - Y.Buf[9];
        }

        /// <summary>
        /// 特性07比較。
        /// </summary>
        private int Tokusei07()
        {
            // Column 8 reads Buf[10]. Only Y at 255 ascending returns -1, keeping the set value of
            // X above it.
            if ((X.Buf[10] == 255) && (Y.Buf[10] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[10] != 255) && (Y.Buf[10] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[10] - Y.Buf[10];
        }

        /// <summary>
        /// 特性08比較。
        /// </summary>
        private int Tokusei08()
        {
            // Column 9 reads Buf[11]. The two guard checks must stay ahead of the subtraction, or
            // 255 would sort as the largest value and lead in descending order.
            if ((X.Buf[11] == 255) && (Y.Buf[11] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[11] != 255) && (Y.Buf[11] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[11] - Y.Buf[11];
        }

        /// <summary>
        /// 特性09比較。
        /// </summary>
        private int Tokusei09()
        {
            // Column 10 reads Buf[12]. A zero byte is an ordinary value here and sorts first
            // ascending, ahead of 1.
            if ((X.Buf[12] == 255) && (Y.Buf[12] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[12] != 255) && (Y.Buf[12] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[12] - Y.Buf[12];
        }

        /// <summary>
        /// 特性10比較。
        /// </summary>
        private int Tokusei10()
        {
            // Column 11 reads Buf[13]. X at 254 against Y at 255 ascending returns -1 from the
            // second check, so 254 is the largest value shown before unset rows.
            if ((X.Buf[13] == 255) && (Y.Buf[13] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[13] != 255) && (Y.Buf[13] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[13] - Y.Buf[13];
        }

        /// <summary>
        /// 特性11比較。
        /// </summary>
        private int Tokusei11()
        {
            // Column 12 reads Buf[14]. Descending, X at 255 and Y at 20 return -1, which becomes 1
            // and keeps X last.
            if ((X.Buf[14] == 255) && (Y.Buf[14] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[14] != 255) && (Y.Buf[14] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[14] - Y.Buf[14];
        }

        /// <summary>
        /// 特性12比較。
        /// </summary>
        private int Tokusei12()
        {
            // Column 13 reads Buf[15]. Equal set bytes such as 6 and 6 subtract to 0 and tie.
            if ((X.Buf[15] == 255) && (Y.Buf[15] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[15] != 255) && (Y.Buf[15] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[15] - Y.Buf[15];
        }

        /// <summary>
        /// 特性13比較。
        /// </summary>
        private int Tokusei13()
        {

            // Column 14 reads Buf[16]. Ascending, X at 100 and Y at 3 give 97, placing X after Y.
            if ((X.Buf[16] == 255) && (Y.Buf[16] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[16] != 255) && (Y.Buf[16] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[16] - Y.Buf[16];
        }

        /// <summary>
        /// 特性14比較。
        /// </summary>
        private int Tokusei14()
        {
            // Column 15 reads Buf[17]. As in every trait callback, only the sign of the result is
            // meaningful, not its size.
            if ((X.Buf[17] == 255) && (Y.Buf[17] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[17] != 255) && (Y.Buf[17] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[17] - Y.Buf[17];
        }

        /// <summary>
        /// 特性15比較。
        /// </summary>
        private int Tokusei15()
        {
            // Column 16 reads Buf[18]. Descending with only Y at 255 returns 1, which is turned
            // into -1 so X stays ahead.
            if ((X.Buf[18] == 255) && (Y.Buf[18] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[18] != 255) && (Y.Buf[18] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[18] - Y.Buf[18];
        }

        /// <summary>
        /// 特性16比較。
        /// </summary>
        private int Tokusei16()
        {
            // Column 17 reads Buf[19]. X at 0 and Y at 255 ascending hits the second check and
            // returns -1.
            if ((X.Buf[19] == 255) && (Y.Buf[19] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[19] != 255) && (Y.Buf[19] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[19] - Y.Buf[19];
        }

        /// <summary>
        /// 特性17比較。
        /// </summary>
        private int Tokusei17()
        {
            // Column 18 reads Buf[20]. Descending, X at 50 and Y at 80 give -30, negated to 30, so
            // X follows Y.
            if ((X.Buf[20] == 255) && (Y.Buf[20] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[20] != 255) && (Y.Buf[20] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[20] - Y.Buf[20];
        }

        /// <summary>
        /// 特性18比較。
        /// </summary>
        private int Tokusei18()
        {
            // Column 19 reads Buf[21]. Ascending, X at 255 and Y at 1 return 1 from the first
            // check.
            if ((X.Buf[21] == 255) && (Y.Buf[21] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[21] != 255) && (Y.Buf[21] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[21] - Y.Buf[21];
        }

        /// <summary>
        /// 特性19比較。
        /// </summary>
        private int Tokusei19()
        {
            // Column 20 reads Buf[22]. Both bytes unset skip both checks and yield 255 - 255 = 0.
            if ((X.Buf[22] == 255) && (Y.Buf[22] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[22] != 255) && (Y.Buf[22] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[22] - Y.Buf[22];
        }

        /// <summary>
        /// 特性20比較。
        /// </summary>
        private int Tokusei20()
        {
            // Column 21 reads Buf[23]. Ascending, X at 2 and Y at 8 give -6, so the smaller X
            // comes first.
            if ((X.Buf[23] == 255) && (Y.Buf[23] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[23] != 255) && (Y.Buf[23] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[23] - Y.Buf[23];
        }

        /// <summary>
        /// 特性21比較。
        /// </summary>
        private int Tokusei21()
        {
            // Column 22 reads Buf[24]. Descending, only X at 255 returns -1 here and 1 after
            // negation.
            if ((X.Buf[24] == 255) && (Y.Buf[24] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[24] != 255) && (Y.Buf[24] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[24] - Y.Buf[24];
        }

        /// <summary>
        /// 特性22比較。
        /// </summary>
        private int Tokusei22()
        {
            // Column 23 reads Buf[25]. Descending, only Y at 255 returns 1 here and -1 after
            // negation.
            if ((X.Buf[25] == 255) && (Y.Buf[25] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[25] != 255) && (Y.Buf[25] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[25] - Y.Buf[25];
        }

        /// <summary>
        /// 特性23比較。
        /// </summary>
        private int Tokusei23()
        {
            // Column 24 reads Buf[26]. Ascending, X at 30 and Y at 30 tie at 0.
            if ((X.Buf[26] == 255) && (Y.Buf[26] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[26] != 255) && (Y.Buf[26] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[26] - Y.Buf[26];
        }

        /// <summary>
        /// 特性24比較。
        /// </summary>
        private int Tokusei24()
        {
            // Column 25 reads Buf[27]. Descending, X at 7 and Y at 70 give -63, negated to 63, so
            // X follows Y.
            if ((X.Buf[27] == 255) && (Y.Buf[27] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[27] != 255) && (Y.Buf[27] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[27] - Y.Buf[27];
        }

        /// <summary>
        /// 特性25比較。
        /// </summary>
        private int Tokusei25()
        {
            // Column 26 reads Buf[28]. The result depends on the Direction set by the current
            // CompareByColmunID call, so it is meaningful only inside that call.
            if ((X.Buf[28] == 255) && (Y.Buf[28] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[28] != 255) && (Y.Buf[28] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[28] - Y.Buf[28];
        }

        /// <summary>
        /// 特性26比較。
        /// </summary>
        private int Tokusei26()
        {
            // Column 27 reads Buf[29]. Ascending, X at 11 and Y at 255 return -1, and X stays
            // above.
            if ((X.Buf[29] == 255) && (Y.Buf[29] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[29] != 255) && (Y.Buf[29] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[29] - Y.Buf[29];
        }

        /// <summary>
        /// 特性27比較。
        /// </summary>
        private int Tokusei27()
        {
            // Column 28 reads Buf[30]. Ascending, X at 255 and Y at 11 return 1, the mirror of the
            // case above.
            if ((X.Buf[30] == 255) && (Y.Buf[30] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[30] != 255) && (Y.Buf[30] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[30] - Y.Buf[30];
        }

        /// <summary>
        /// 特性28比較。
        /// </summary>
        private int Tokusei28()
        {
            // Column 29 reads Buf[31]. Descending, X at 200 and Y at 100 give 100, negated to
            // -100, so X leads.
            if ((X.Buf[31] == 255) && (Y.Buf[31] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[31] != 255) && (Y.Buf[31] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[31] - Y.Buf[31];
        }

        /// <summary>
        /// 特性29比較。
        /// </summary>
        private int Tokusei29()
        {
            // Column 30 reads Buf[32]. X and Y both at 255 tie regardless of Direction.
            if ((X.Buf[32] == 255) && (Y.Buf[32] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[32] != 255) && (Y.Buf[32] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[32] - Y.Buf[32];
        }

        /// <summary>
        /// 特性30比較。
        /// </summary>
        private int Tokusei30()
        {
            // Column 31 reads Buf[33]. Ascending, X at 1 and Y at 0 give 1, putting X second.
            if ((X.Buf[33] == 255) && (Y.Buf[33] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[33] != 255) && (Y.Buf[33] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            
            return X.Buf[33] - Y.Buf[33];
        }

        /// <summary>
        /// 特性31比較。
        /// </summary>
        private int Tokusei31()
        {
            // Column 32 reads Buf[34]. Descending with only X unset returns -1, so the caller's
            // negation leaves 1.
            if ((X.Buf[34] == 255) && (Y.Buf[34] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[34] != 255) && (Y.Buf[34] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;
            
            return X.Buf[34] - Y.Buf[34];
        }

        /// <summary>
        /// 特性32比較。
        /// </summary>
        private int Tokusei32()
        {
            // Column 33 reads Buf[35]. Descending with only Y unset returns 1, so the caller's
            // negation leaves -1.
            if ((X.Buf[35] == 255) && (Y.Buf[35] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[35] != 255) && (Y.Buf[35] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[35] - Y.Buf[35];
        }

        /// <summary>
        /// 特性33比較。
        /// </summary>
        private int Tokusei33()
        {
            // Column 34 reads Buf[36]. Ascending, X at 40 and Y at 45 give -5, so X comes first.
            if ((X.Buf[36] == 255) && (Y.Buf[36] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[36] != 255) && (Y.Buf[36] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[36] - Y.Buf[36];
        }

        /// <summary>
        /// 特性34比較。
        /// </summary>
        private int Tokusei34()
        {
            // Column 35 reads Buf[37]. Descending, X at 45 and Y at 40 give 5, negated to -5, so X
            // comes first.
            if ((X.Buf[37] == 255) && (Y.Buf[37] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[37] != 255) && (Y.Buf[37] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[37] - Y.Buf[37];
        }

        /// <summary>
        /// 特性35比較。
        /// </summary>
        private int Tokusei35()
        {
            // Column 36 reads Buf[38]. Ascending, only X at 255 returns 1, and X sinks below Y.
            if ((X.Buf[38] == 255) && (Y.Buf[38] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[38] != 255) && (Y.Buf[38] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[38] - Y.Buf[38];
        }

        /// <summary>
        /// 特性36比較。
        /// </summary>
        private int Tokusei36()
        {
            // Column 37 reads Buf[39]. Ascending, only Y at 255 returns -1, and Y sinks below X.
            if ((X.Buf[39] == 255) && (Y.Buf[39] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[39] != 255) && (Y.Buf[39] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[39] - Y.Buf[39];
        }

        /// <summary>
        /// 特性37比較。
        /// </summary>
        private int Tokusei37()
        {
            // Column 38 reads Buf[40]. Equal bytes 17 and 17 give 0 in either direction, since -0
            // is 0.
            if ((X.Buf[40] == 255) && (Y.Buf[40] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[40] != 255) && (Y.Buf[40] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[40] - Y.Buf[40];
        }

        /// <summary>
        /// 特性38比較。
        /// </summary>
        private int Tokusei38()
        {
            // Column 39 reads Buf[41]. Descending, X at 3 and Y at 12 give -9, negated to 9, so X
            // follows Y.
            if ((X.Buf[41] == 255) && (Y.Buf[41] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[41] != 255) && (Y.Buf[41] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[41] - Y.Buf[41];
        }

        /// <summary>
        /// 特性39比較。
        /// </summary>
        private int Tokusei39()
        {
            // Column 40 reads Buf[42]. Ascending, X at 12 and Y at 3 give 9, so X follows Y.
            if ((X.Buf[42] == 255) && (Y.Buf[42] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[42] != 255) && (Y.Buf[42] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[42] - Y.Buf[42];
        }

        /// <summary>
        /// 特性40比較。
        /// </summary>
        private int Tokusei40()
        {
            // Column 41 reads Buf[43]. A 255 on either side is decided before any subtraction
            // takes place.
            if ((X.Buf[43] == 255) && (Y.Buf[43] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[43] != 255) && (Y.Buf[43] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[43] - Y.Buf[43];
        }

        /// <summary>
        /// 特性41比較。
        /// </summary>
        private int Tokusei41()
        {
            // Column 42 reads Buf[44]. Descending, X at 255 and Y at 64 return -1, finally 1, so X
            // comes after Y.
            if ((X.Buf[44] == 255) && (Y.Buf[44] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[44] != 255) && (Y.Buf[44] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[44] - Y.Buf[44];
        }

        /// <summary>
        /// 特性42比較。
        /// </summary>
        private int Tokusei42()
        {
            // Column 43 reads Buf[45]. Descending, X at 64 and Y at 255 return 1, finally -1, so X
            // comes before Y.
            if ((X.Buf[45] == 255) && (Y.Buf[45] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[45] != 255) && (Y.Buf[45] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[45] - Y.Buf[45];
        }

        /// <summary>
        /// 特性43比較。
        /// </summary>
        private int Tokusei43()
        {
            // Column 44 reads Buf[46]. Ascending, X at 5 and Y at 6 give -1, so X comes first.
            if ((X.Buf[46] == 255) && (Y.Buf[46] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[46] != 255) && (Y.Buf[46] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[46] - Y.Buf[46];
        }

        /// <summary>
        /// 特性44比較。
        /// </summary>
        private int Tokusei44()
        {
            // Column 45 reads Buf[47]. Ascending, X at 255 and Y at 254 return 1, so 254 stays
            // above the unset row.
            if ((X.Buf[47] == 255) && (Y.Buf[47] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[47] != 255) && (Y.Buf[47] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[47] - Y.Buf[47];
        }

        /// <summary>
        /// 特性45比較。
        /// </summary>
        private int Tokusei45()
        {
            // Column 46 reads Buf[48]. Descending, X at 90 and Y at 10 give 80, negated to -80, so
            // X comes first.
            if ((X.Buf[48] == 255) && (Y.Buf[48] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[48] != 255) && (Y.Buf[48] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[48] - Y.Buf[48];
        }

        /// <summary>
        /// 特性46比較。
        /// </summary>
        private int Tokusei46()
        {
            // Column 47 reads Buf[49]. Both unset still tie at 0 in descending order.
            if ((X.Buf[49] == 255) && (Y.Buf[49] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[49] != 255) && (Y.Buf[49] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[49] - Y.Buf[49];
        }

        /// <summary>
        /// 特性47比較。
        /// </summary>
        private int Tokusei47()
        {
            // Column 48 reads Buf[50]. Ascending, only X unset returns 1.
            if ((X.Buf[50] == 255) && (Y.Buf[50] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[50] != 255) && (Y.Buf[50] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[50] - Y.Buf[50];
        }

        /// <summary>
        /// 特性48比較。
        /// </summary>
        private int Tokusei48()
        {
            // Column 49 reads Buf[51]. Ascending, only Y unset returns -1.
            if ((X.Buf[51] == 255) && (Y.Buf[51] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[51] != 255) && (Y.Buf[51] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[51] - Y.Buf[51];
        }

        /// <summary>
        /// 特性49比較。
        /// </summary>
        private int Tokusei49()
        {
            // Column 50 reads Buf[52]. Descending, X at 0 and Y at 1 give -1, negated to 1, so 0
            // comes last among set values.
            if ((X.Buf[52] == 255) && (Y.Buf[52] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[52] != 255) && (Y.Buf[52] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[52] - Y.Buf[52];
        }

        /// <summary>
        /// 特性50比較。
        /// </summary>
        private int Tokusei50()
        {
            // Column 51 reads Buf[53]. Ascending, X at 0 and Y at 1 give -1, so 0 comes first.
            if ((X.Buf[53] == 255) && (Y.Buf[53] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[53] != 255) && (Y.Buf[53] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[53] - Y.Buf[53];
        }

        /// <summary>
        /// 特性51比較。
        /// </summary>
        private int Tokusei51()
        {
            // Column 52 reads Buf[54]. Descending, only X unset returns -1 before negation.
            if ((X.Buf[54] == 255) && (Y.Buf[54] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[54] != 255) && (Y.Buf[54] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[54] - Y.Buf[54];
        }

        /// <summary>
        /// 特性52比較。
        /// </summary>
        private int Tokusei52()
        {
            // Column 53 reads Buf[55]. Descending, only Y unset returns 1 before negation.
            if ((X.Buf[55] == 255) && (Y.Buf[55] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[55] != 255) && (Y.Buf[55] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[55] - Y.Buf[55];
        }

        /// <summary>
        /// 特性53比較。
        /// </summary>
        private int Tokusei53()
        {
            // Column 54 reads Buf[56]. Ascending, X at 33 and Y at 22 give 11, so X comes after Y.
            if ((X.Buf[56] == 255) && (Y.Buf[56] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[56] != 255) && (Y.Buf[56] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[56] - Y.Buf[56];
        }

        /// <summary>
        /// 特性54比較。
        /// </summary>
        private int Tokusei54()
        {
            // Column 55 reads Buf[57]. Descending, X at 22 and Y at 33 give -11, negated to 11, so
            // X comes after Y.
            if ((X.Buf[57] == 255) && (Y.Buf[57] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[57] != 255) && (Y.Buf[57] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[57] - Y.Buf[57];
        }

        /// <summary>
        /// 特性55比較。
        /// </summary>
        private int Tokusei55()
        {
            // Column 56 reads Buf[58]. Ascending, X at 255 and Y at 0 return 1, so even 0 precedes
            // an unset row.
            if ((X.Buf[58] == 255) && (Y.Buf[58] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[58] != 255) && (Y.Buf[58] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[58] - Y.Buf[58];
        }

        /// <summary>
        /// 特性56比較。
        /// </summary>
        private int Tokusei56()
        {
            // Column 57 reads Buf[59]. Ascending, X at 8 and Y at 8 tie at 0.
            if ((X.Buf[59] == 255) && (Y.Buf[59] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[59] != 255) && (Y.Buf[59] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[59] - Y.Buf[59];
        }

        /// <summary>
        /// 特性57比較。
        /// </summary>
        private int Tokusei57()
        {
            // Column 58 reads Buf[60]. Descending, X at 255 and Y at 255 tie at 0.
            if ((X.Buf[60] == 255) && (Y.Buf[60] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[60] != 255) && (Y.Buf[60] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[60] - Y.Buf[60];
        }

        /// <summary>
        /// 特性58比較。
        /// </summary>
        private int Tokusei58()
        {
            // Column 59 reads Buf[61]. Descending, X at 128 and Y at 127 give 1, negated to -1, so
            // X comes first.
            if ((X.Buf[61] == 255) && (Y.Buf[61] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[61] != 255) && (Y.Buf[61] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[61] - Y.Buf[61];
        }

        /// <summary>
        /// 特性59比較。
        /// </summary>
        private int Tokusei59()
        {
            // Column 60 reads Buf[62]. Ascending, X at 127 and Y at 128 give -1, so X comes first.
            if ((X.Buf[62] == 255) && (Y.Buf[62] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[62] != 255) && (Y.Buf[62] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[62] - Y.Buf[62];
        }

        /// <summary>
        /// 特性60比較。
        /// </summary>
        private int Tokusei60()
        {
            // Column 61 reads Buf[63]. Descending, X at 10 and Y at 255 return 1 from the second
            // check, ending as -1.
            if ((X.Buf[63] == 255) && (Y.Buf[63] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[63] != 255) && (Y.Buf[63] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[63] - Y.Buf[63];
        }

        /// <summary>
        /// 特性61比較。
        /// </summary>
        private int Tokusei61()
        {
            // Column 62 reads Buf[64]. Descending, X at 255 and Y at 10 return -1 from the first
            // check, ending as 1.
            if ((X.Buf[64] == 255) && (Y.Buf[64] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[64] != 255) && (Y.Buf[64] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[64] - Y.Buf[64];
        }

        /// <summary>
        /// 特性62比較。
        /// </summary>
        private int Tokusei62()
        {
            // Column 63 reads Buf[65]. Ascending, X at 60 and Y at 15 give 45, so X comes after Y.
            if ((X.Buf[65] == 255) && (Y.Buf[65] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[65] != 255) && (Y.Buf[65] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[65] - Y.Buf[65];
        }

        /// <summary>
        /// 特性63比較。
        /// </summary>
        private int Tokusei63()
        {
            // Column 64 reads Buf[66]. Ascending, X at 15 and Y at 60 give -45, so X comes first.
            if ((X.Buf[66] == 255) && (Y.Buf[66] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[66] != 255) && (Y.Buf[66] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[66] - Y.Buf[66];
        }

        /// <summary>
        /// 特性64比較。
        /// </summary>
        private int Tokusei64()
        {
            // Column 65 reads Buf[67]. Both set and equal at 99, they give 0.
            if ((X.Buf[67] == 255) && (Y.Buf[67] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[67] != 255) && (Y.Buf[67] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[67] - Y.Buf[67];
        }

        /// <summary>
        /// 特性65比較。
        /// </summary>
        private int Tokusei65()
        {
            // Column 66 reads Buf[68]. Descending, X at 1 and Y at 2 give -1, negated to 1, so X
            // comes after Y.
            if ((X.Buf[68] == 255) && (Y.Buf[68] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[68] != 255) && (Y.Buf[68] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[68] - Y.Buf[68];
        }

        /// <summary>
        /// 特性66比較。
        /// </summary>
        private int Tokusei66()
        {
            // Column 67 reads Buf[69]. Ascending, only X unset returns 1, so X comes after Y.
            if ((X.Buf[69] == 255) && (Y.Buf[69] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[69] != 255) && (Y.Buf[69] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[69] - Y.Buf[69];
        }

        /// <summary>
        /// 特性67比較。
        /// </summary>
        private int Tokusei67()
        {
            // Column 68 reads Buf[70]. Ascending, only Y unset returns -1, so X comes before Y.
            if ((X.Buf[70] == 255) && (Y.Buf[70] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[70] != 255) && (Y.Buf[70] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[70] - Y.Buf[70];
        }

        /// <summary>
        /// 特性68比較。
        /// </summary>
        private int Tokusei68()
        {
            // Column 69 reads Buf[71]. Descending, X at 250 and Y at 5 give 245, negated to -245,
            // so X comes first.
            if ((X.Buf[71] == 255) && (Y.Buf[71] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[71] != 255) && (Y.Buf[71] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[71] - Y.Buf[71];
        }

        /// <summary>
        /// 特性69比較。
        /// </summary>
        private int Tokusei69()
        {
            // Column 70 reads Buf[72]. Ascending, X at 250 and Y at 5 give 245, so X comes after
            // Y.
            if ((X.Buf[72] == 255) && (Y.Buf[72] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[72] != 255) && (Y.Buf[72] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[72] - Y.Buf[72];
        }

        /// <summary>
        /// 特性70比較。
        /// </summary>
        private int Tokusei70()
        {
            // Column 71 reads Buf[73]. Descending, only X unset returns -1, finally 1, so X is
            // last.
            if ((X.Buf[73] == 255) && (Y.Buf[73] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[73] != 255) && (Y.Buf[73] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[73] - Y.Buf[73];
        }

        /// <summary>
        /// 特性71比較。
        /// </summary>
        private int Tokusei71()
        {
            // Column 72 reads Buf[74]. Descending, only Y unset returns 1, finally -1, so Y is
            // last.
            if ((X.Buf[74] == 255) && (Y.Buf[74] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[74] != 255) && (Y.Buf[74] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[74] - Y.Buf[74];
        }

        /// <summary>
        /// 特性72比較。
        /// </summary>
        private int Tokusei72()
        {
            // Column 73 reads Buf[75]. Ascending, X at 19 and Y at 21 give -2, so X comes first.
            if ((X.Buf[75] == 255) && (Y.Buf[75] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[75] != 255) && (Y.Buf[75] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[75] - Y.Buf[75];
        }

        /// <summary>
        /// 特性73比較。
        /// </summary>
        private int Tokusei73()
        {
            // Column 74 reads Buf[76]. Descending, X at 21 and Y at 19 give 2, negated to -2, so X
            // comes first.
            if ((X.Buf[76] == 255) && (Y.Buf[76] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[76] != 255) && (Y.Buf[76] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[76] - Y.Buf[76];
        }

        /// <summary>
        /// 特性74比較。
        /// </summary>
        private int Tokusei74()
        {
            // Column 75 reads Buf[77]. Ascending, both at 255 tie at 0.
            if ((X.Buf[77] == 255) && (Y.Buf[77] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[77] != 255) && (Y.Buf[77] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[77] - Y.Buf[77];
        }

        /// <summary>
        /// 特性75比較。
        /// </summary>
        private int Tokusei75()
        {
            // Column 76 reads Buf[78]. Ascending, X at 255 and Y at 100 return 1.
            if ((X.Buf[78] == 255) && (Y.Buf[78] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[78] != 255) && (Y.Buf[78] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[78] - Y.Buf[78];
        }

        /// <summary>
        /// 特性76比較。
        /// </summary>
        private int Tokusei76()
        {
            // Column 77 reads Buf[79]. Ascending, X at 100 and Y at 255 return -1.
            if ((X.Buf[79] == 255) && (Y.Buf[79] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[79] != 255) && (Y.Buf[79] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[79] - Y.Buf[79];
        }

        /// <summary>
        /// 特性77比較。
        /// </summary>
        private int Tokusei77()
        {
            // Column 78 reads Buf[80]. Descending, X at 13 and Y at 31 give -18, negated to 18, so
            // X comes after Y.
            if ((X.Buf[80] == 255) && (Y.Buf[80] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[80] != 255) && (Y.Buf[80] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[80] - Y.Buf[80];
        }

        /// <summary>
        /// 特性78比較。
        /// </summary>
        private int Tokusei78()
        {
            // Column 79 reads Buf[81]. Ascending, X at 31 and Y at 13 give 18, so X comes after Y.
            if ((X.Buf[81] == 255) && (Y.Buf[81] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[81] != 255) && (Y.Buf[81] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[81] - Y.Buf[81];
        }

        /// <summary>
        /// 特性79比較。
        /// </summary>
        private int Tokusei79()
        {
            // Column 80 reads Buf[82]. Descending, X at 255 and Y at 2 return -1, finally 1.
            if ((X.Buf[82] == 255) && (Y.Buf[82] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[82] != 255) && (Y.Buf[82] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[82] - Y.Buf[82];
        }

        /// <summary>
        /// 特性80比較。
        /// </summary>
        private int Tokusei80()
        {
            // Column 81 reads Buf[83]. Descending, X at 2 and Y at 255 return 1, finally -1.
            if ((X.Buf[83] == 255) && (Y.Buf[83] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[83] != 255) && (Y.Buf[83] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[83] - Y.Buf[83];
        }

        /// <summary>
        /// 特性81比較。
        /// </summary>
        private int Tokusei81()
        {
            // Column 82 reads Buf[84]. Ascending, X at 77 and Y at 77 tie at 0.
            if ((X.Buf[84] == 255) && (Y.Buf[84] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[84] != 255) && (Y.Buf[84] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[84] - Y.Buf[84];
        }

        /// <summary>
        /// 特性82比較。
        /// </summary>
        private int Tokusei82()
        {
            // Column 83 reads Buf[85]. Ascending, X at 4 and Y at 40 give -36, so X comes first.
            if ((X.Buf[85] == 255) && (Y.Buf[85] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[85] != 255) && (Y.Buf[85] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[85] - Y.Buf[85];
        }

        /// <summary>
        /// 特性83比較。
        /// </summary>
        private int Tokusei83()
        {
            // Column 84 reads Buf[86]. Descending, X at 40 and Y at 4 give 36, negated to -36, so
            // X comes first.
            if ((X.Buf[86] == 255) && (Y.Buf[86] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[86] != 255) && (Y.Buf[86] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[86] - Y.Buf[86];
        }

        /// <summary>
        /// 特性84比較。
        /// </summary>
        private int Tokusei84()
        {
            // Column 85 reads Buf[87]. Ascending, only X unset returns 1.
            if ((X.Buf[87] == 255) && (Y.Buf[87] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[87] != 255) && (Y.Buf[87] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[87] - Y.Buf[87];
        }

        /// <summary>
        /// 特性85比較。
        /// </summary>
        private int Tokusei85()
        {
            // Column 86 reads Buf[88]. Ascending, only Y unset returns -1.
            if ((X.Buf[88] == 255) && (Y.Buf[88] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[88] != 255) && (Y.Buf[88] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[88] - Y.Buf[88];
        }

        /// <summary>
        /// 特性86比較。
        /// </summary>
        private int Tokusei86()
        {
            // Column 87 reads Buf[89]. Descending, both unset tie at 0.
            if ((X.Buf[89] == 255) && (Y.Buf[89] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[89] != 255) && (Y.Buf[89] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[89] - Y.Buf[89];
        }

        /// <summary>
        /// 特性87比較。
        /// </summary>
        private int Tokusei87()
        {
            // Column 88 reads Buf[90]. Descending, X at 9 and Y at 10 give -1, negated to 1, so X
            // comes after Y.
            if ((X.Buf[90] == 255) && (Y.Buf[90] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[90] != 255) && (Y.Buf[90] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[90] - Y.Buf[90];
        }

        /// <summary>
        /// 特性88比較。
        /// </summary>
        private int Tokusei88()
        {
            // Column 89 reads Buf[91]. Ascending, X at 10 and Y at 9 give 1, so X comes after Y.
            if ((X.Buf[91] == 255) && (Y.Buf[91] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[91] != 255) && (Y.Buf[91] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[91] - Y.Buf[91];
        }

        /// <summary>
        /// 特性89比較。
        /// </summary>
        private int Tokusei89()
        {
            // Column 90 reads Buf[92]. Descending, only X unset returns -1, ending as 1.
            if ((X.Buf[92] == 255) && (Y.Buf[92] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[92] != 255) && (Y.Buf[92] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[92] - Y.Buf[92];
        }

        /// <summary>
        /// 特性90比較。
        /// </summary>
        private int Tokusei90()
        {
            // Column 91 reads Buf[93]. Descending, only Y unset returns 1, ending as -1.
            if ((X.Buf[93] == 255) && (Y.Buf[93] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[93] != 255) && (Y.Buf[93] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[93] - Y.Buf[93];
        }

        /// <summary>
        /// 特性91比較。
        /// </summary>
        private int Tokusei91()
        {
            // Column 92 reads Buf[94]. Ascending, X at 16 and Y at 32 give -16, so X comes first.
            if ((X.Buf[94] == 255) && (Y.Buf[94] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[94] != 255) && (Y.Buf[94] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[94] - Y.Buf[94];
        }

        /// <summary>
        /// 特性92比較。
        /// </summary>
        private int Tokusei92()
        {
            // Column 93 reads Buf[95]. Descending, X at 32 and Y at 16 give 16, negated to -16, so
            // X comes first.
            if ((X.Buf[95] == 255) && (Y.Buf[95] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[95] != 255) && (Y.Buf[95] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[95] - Y.Buf[95];
        }

        /// <summary>
        /// 特性93比較。
        /// </summary>
        private int Tokusei93()
        {
            // Column 94 reads Buf[96]. Ascending, X at 255 and Y at 200 return 1.
            if ((X.Buf[96] == 255) && (Y.Buf[96] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[96] != 255) && (Y.Buf[96] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[96] - Y.Buf[96];
        }

        /// <summary>
        /// 特性94比較。
        /// </summary>
        private int Tokusei94()
        {
            // Column 95 reads Buf[97]. Ascending, X at 200 and Y at 255 return -1.
            if ((X.Buf[97] == 255) && (Y.Buf[97] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[97] != 255) && (Y.Buf[97] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[97] - Y.Buf[97];
        }

        /// <summary>
        /// 特性95比較。
        /// </summary>
        private int Tokusei95()
        {
            // Column 96 reads Buf[98]. X at 44 and Y at 44 give 0 in either direction.
            if ((X.Buf[98] == 255) && (Y.Buf[98] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[98] != 255) && (Y.Buf[98] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[98] - Y.Buf[98];
        }

        /// <summary>
        /// 特性96比較。
        /// </summary>
        private int Tokusei96()
        {
            // Column 97 reads Buf[99]. Descending, X at 1 and Y at 255 return 1, ending as -1.
            if ((X.Buf[99] == 255) && (Y.Buf[99] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[99] != 255) && (Y.Buf[99] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[99] - Y.Buf[99];
        }

        /// <summary>
        /// 特性97比較。
        /// </summary>
        private int Tokusei97()
        {
            // Column 98 reads Buf[100]. Descending, X at 255 and Y at 1 return -1, ending as 1.
            if ((X.Buf[100] == 255) && (Y.Buf[100] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[100] != 255) && (Y.Buf[100] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[100] - Y.Buf[100];
        }

        /// <summary>
        /// 特性98比較。
        /// </summary>
        private int Tokusei98()
        {
            // Column 99, the last trait column, reads Buf[101], so Buf must hold at least 102
            // entries for the trait columns to work.
            if ((X.Buf[101] == 255) && (Y.Buf[101] != 255))
                return (Direction == ListSortDirection.Ascending) ? 1 : -1;

            if ((X.Buf[101] != 255) && (Y.Buf[101] == 255))
                return (Direction == ListSortDirection.Ascending) ? -1 : 1;

            return X.Buf[101] - Y.Buf[101];
        }
        
        /// <summary>
        /// アドレスのHex表記比較。
        /// </summary>
        private int CompareAddressHex()
        {
            // Orders by subtracting the Address values, not by any hex text, so address 16 against
            // 512 gives -496 and the lower address comes first ascending. Unlike the trait and
            // name columns, no value is held back to sort last.
            return X.Address - Y.Address;
        }

        #endregion
    }
}

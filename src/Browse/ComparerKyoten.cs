/*
 * Orders pairs of Kyoten rows for the sortable base table, one column at a time. The constructor
 * fills the inherited CompareCallbackArray so that a column ID indexes straight to a parameterless
 * comparison method. CompareByColmunID stores the two rows and the sort direction in private
 * properties, runs that method, and negates its result for a descending sort. The per-column
 * methods read only that stored state, so they are meant to be reached through CompareByColmunID.
 * Numbers compare by difference, names and list texts by string order, and empty text or a zero
 * province address is steered to the bottom in either direction.
 */
using System;
using System.ComponentModel;

namespace N14.Browse
{
    /// <summary>
    /// Tableの比較を行うクラス（拠点）
    /// </summary>
    public class ComparerKyoten : AbstractComparer
    {
        #region プロパティ

        /// <summary>
        /// X
        /// </summary>
        private Kyoten X { get; set; }
        /// <summary>
        /// Y
        /// </summary>
        private Kyoten Y { get; set; }
        /// <summary>
        /// Direction
        /// </summary>
        private ListSortDirection Direction { get; set; }

        #endregion


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sortHistory">sortHistory</param>
        public ComparerKyoten(SortHistory sortHistory) : base(sortHistory)
        {
            // Each entry's position is its column ID, so this order must match the table's column
            // order exactly. There are 20 header columns (IDs 0 to 19), 16 raw data columns (20 to
            // 35), 13 count and list pairs (36 to 61) and the address column at 62, for 63 entries
            // in all. For example, column 4 runs CmpName and column 62 runs CmpAddressHex.
            // Inserting or removing an entry shifts every later column onto the wrong comparer.
            this.CompareCallbackArray = new CompareCallback[]
            {
                // 拠点ヘッダ
                this.CmpID,                                 // ID
                this.CmpSeiryokuAndGundanchouName,          // 勢力/軍団アドレス
                this.CmpKuniName,                           // 国名・国名アドレス
                this.CmpShisetsuName,                       // 施設名
                this.CmpName,                               // 名称
                this.CmpYomi,                               // よみ
                this.CmpJousyuName,                         // 城主武将名
                this.CmpBugyouName,                         // 奉行武将名
                this.CmpHeisuu,                             // 兵数
                this.CmpJinkou,                             // 人口
                this.CmpTamichuu,                           // 民忠
                this.CmpTaikyuuNow,                         // 耐久現在
                this.CmpTaikyuuMax,                         // 耐久最大
                this.CmpShiki,                              // 士気
                this.CmpKokudakaNow,                        // 石高現在
                this.CmpKokudakaMax,                        // 石高最大
                this.CmpSyougyouNow,                        // 商業現在
                this.CmpSyougyouMax,                        // 商業最大
                this.CmpHeisyaNow,                          // 兵舎現在
                this.CmpHeisyaMax,                          // 兵舎最大
                // 拠点データ
                this.CmpInt002C,                            // 002C
                this.CmpShort00FC,                          // 00FC
                this.CmpShort0100,                          // 0100
                this.CmpShort0102,                          // 0102
                this.CmpByte0104,                           // 0104
                this.CmpByte0105,                           // 0105
                this.CmpByte0106,                           // 0106
                this.CmpByte0107,                           // 0107
                this.CmpShort0108,                          // 0108
                this.CmpShort010A,                          // 010A
                this.CmpShort010C,                          // 010C
                this.CmpShort010E,                          // 010E
                this.CmpShort0110,                          // 0110
                this.CmpShort0112,                          // 0112
                this.CmpShort0114,                          // 0114
                this.CmpShort0116,                          // 0116
                this.CmpPtr2_HouiButaiCount,                // 包囲部隊数
                this.CmpPtr2_HouiButaiList,                     // 包囲部隊リスト
                this.CmpPtr2_NyuujouKanouButaiCount,            // 入城可能部隊数
                this.CmpPtr2_NyuujouKanouButaiList,             // 入城可能部隊リスト
                this.CmpPtr2_SyutsujinButaiCount,               // 出陣部隊数
                this.CmpPtr2_SyutsujinButaiList,                // 出陣部隊リスト
                this.CmpPtr2_KoudouKanouBusyouCount,            // 行動可能武将数
                this.CmpPtr2_KoudouKanouBusyouList,             // 行動可能武将リスト
                this.CmpPtr2_RouninCount,                       // 浪人数
                this.CmpPtr2_RouninList,                        // 浪人リスト
                this.CmpPtr2_0044Count,                         // 0044数
                this.CmpPtr2_0044List,                          // 0044リスト
                this.CmpPtr2_NinmuCount,                        // 任務数
                this.CmpPtr2_NinmuList,                         // 任務リスト
                this.CmpPtr2_0068Count,                         // 0068数
                this.CmpPtr2_0068List,                          // 0068リスト
                this.CmpPtr2_0074Count,                         // 0074数
                this.CmpPtr2_0074List,                          // 0074リスト
                this.CmpPtr2_008CCount,                         // 008C数
                this.CmpPtr2_008CList,                          // 008Cリスト
                this.CmpPtr2_00A4Count,                         // 00A4数
                this.CmpPtr2_00A4List,                          // 00A4リスト
                this.CmpPtr2_00B0_ButaiCount,                   // 00B0_部隊数
                this.CmpPtr2_00B0_ButaiList,                    // 00B0_部隊リスト
                this.CmpPtr2_TatemonoCount,                     // 建物数
                this.CmpPtr2_TatemonoList,                      // 建物リスト
                this.CmpAddressHex,                             // アドレス（16進数）
            };
        }

        #region 本体のソート


        /// <summary>
        /// 列IDを元に比較する
        /// </summary>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <param name="colmunID">colmunID</param>
        /// <param name="direction">direction</param>
        /// <returns>比較結果</returns>
        public override int CompareByColmunID(object x, object y, int colmunID, ListSortDirection direction)
        {
            // The rows arrive as object and are cast with as. The callbacks then read X and Y
            // without any check, so both arguments are expected to be Kyoten instances.
            this.X = x as Kyoten;
            this.Y = y as Kyoten;
            // Direction is stored because the empty-last comparers read it as well. They
            // pre-invert their own answer for a descending sort, so the negation below cancels
            // that out and the empty row still lands at the bottom.
            this.Direction = direction;
            // colmunID indexes the array directly, so an ID outside 0 to 62 throws
            // IndexOutOfRangeException. The raw ascending result is kept in the inherited
            // ReturnValue before any sign change.
            this.ReturnValue = this.CompareCallbackArray[colmunID]();
            // Descending order comes from flipping the sign of the ascending result, so no
            // separate descending comparers exist. For example, Heisuu 300 against 500 gives -200
            // ascending and 200 descending.
            if (direction == ListSortDirection.Descending)
            {
                // Negating 0 still gives 0, so ties stay ties in both directions.
                return -this.ReturnValue;
            }
            else
            {
                return this.ReturnValue;
            }
        }

        /// <summary>
        /// ID
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpID()
        {
            // Plain difference of IDs: X.ID 3 and Y.ID 7 give -4, so row 3 comes first when
            // ascending.
            return this.X.ID - this.Y.ID;
        }

        /// <summary>
        /// 勢力/軍団アドレス
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpSeiryokuAndGundanchouName()
        {
            // Orders by KyotenSeiryokuID first and by GundanAddress only when those are equal.
            // Rows with the same KyotenSeiryokuID therefore stay together and are ordered by
            // address within that group. For example, IDs 2 and 2 with addresses 256 and 128 fall
            // through to 256 - 128 = 128, which puts X after Y when ascending.
            if (this.X.KyotenSeiryokuID - this.Y.KyotenSeiryokuID != 0)
            {
                return this.X.KyotenSeiryokuID - this.Y.KyotenSeiryokuID;
            }
            else
            {
                // Reached only when KyotenSeiryokuID is equal, so the address acts purely as a
                // tie-breaker inside one group.
                return this.X.GundanAddress - this.Y.GundanAddress;
            }
        }

        /// <summary>
        /// 国名・国名アドレス
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpKuniName()
        {
            // A KuniAddress of zero marks a row with no province. Such a row must end up below
            // every row that has one, whichever way the column is sorted. In this branch X has
            // none and Y has one.
            if (this.X.KuniAddress == 0 && this.Y.KuniAddress != 0)
            {
                // Returning -1 for a descending sort looks reversed, but CompareByColmunID negates
                // it to 1, so X still sorts after Y. Trace: X 0, Y 4096, descending gives -1, then
                // 1 after negation, so X is placed below Y. Ascending returns 1 directly with the
                // same effect.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (this.X.KuniAddress != 0 && this.Y.KuniAddress == 0)
            {
                // Mirror case: X has a province and Y has none, so X must come first in both
                // directions. Descending returns 1, which the caller turns into -1.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                // Reached when both rows have a province or both have none. The difference orders
                // by address rather than by the name's spelling. Two zero addresses give 0, so
                // rows without a province tie among themselves at the bottom.
                return this.X.KuniAddress - this.Y.KuniAddress;
            }
        }
        /// <summary>
        /// 施設名
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpShisetsuName()
        {
            // Uses String.CompareTo, which is culture-sensitive, and has no empty-last step.
            // Unlike the other text columns, an empty ShisetsuName therefore sorts by ordinary
            // string order and moves with the direction.
            return this.X.ShisetsuName.CompareTo(this.Y.ShisetsuName);
        }

        /// <summary>
        /// 名称
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpName()
        {
            // Does not compare the text itself. Each row's Address is looked up in
            // Reference.YousyoTbl, and the two sort indexes it returns are subtracted, so the
            // order is whatever ranking that table assigns. For example, indexes 5 and 9 give -4,
            // which puts X first when ascending.
            return Reference.YousyoTbl.GetSortIndexByKyotenAddress(this.X.Address) - Reference.YousyoTbl.GetSortIndexByKyotenAddress(this.Y.Address);
        }

        /// <summary>
        /// よみ
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpYomi()
        {
            // Null and empty readings both count as missing. Two missing readings return 0, so
            // such rows have no fixed order among themselves.
            if (string.IsNullOrEmpty(this.X.Yomi) && string.IsNullOrEmpty(this.Y.Yomi))
            {
                return 0;
            }
            else if (string.IsNullOrEmpty(this.X.Yomi) && !string.IsNullOrEmpty(this.Y.Yomi))
            {
                // X has no reading and Y has one. This uses the same pre-inverted pattern as
                // CmpKuniName: -1 for a descending sort becomes 1 after the caller's negation, so
                // the empty reading stays at the bottom.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (!string.IsNullOrEmpty(this.X.Yomi) && string.IsNullOrEmpty(this.Y.Yomi))
            {
                // X has a reading and Y has none, so X must rank first in both directions.
                // Descending returns 1, which the caller flips to -1.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                // Both readings are present, so String.CompareTo orders them by the current
                // culture's collation rather than by raw character codes.
                return this.X.Yomi.CompareTo(this.Y.Yomi);
            }
        }

        /// <summary>
        /// 直轄拠点フラグ固定
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpIsChokkatsuKotei()
        {
            // Two equal flags tie, whether both are true or both are false.
            if (this.X.IsChokkatsuKotei.Equals(true) && this.Y.IsChokkatsuKotei.Equals(true))
            {
                return 0;
            }
            else if (this.X.IsChokkatsuKotei.Equals(false) && this.Y.IsChokkatsuKotei.Equals(false))
            {
                return 0;
            }
            else if (this.X.IsChokkatsuKotei.Equals(true) && this.Y.IsChokkatsuKotei.Equals(false))
            {
                // A true flag sorts after a false one. Unlike the empty-last comparers this method
                // never reads Direction, so any negation applied to its result also moves the true
                // rows.
                return 1;
            }
            else
            {
                // The only case left is X false and Y true, so X comes first.
                return -1;
            }
        }

        /// <summary>
        /// 廃墟拠点フラグ固定
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpIsHaikaKotei()
        {
            // Same true-after-false rule as CmpIsChokkatsuKotei, applied to IsHaikaKotei. Equal
            // flags return 0.
            if (this.X.IsHaikaKotei.Equals(true) && this.Y.IsHaikaKotei.Equals(true))
            {
                return 0;
            }
            else if (this.X.IsHaikaKotei.Equals(false) && this.Y.IsHaikaKotei.Equals(false))
            {
                return 0;
            }
            else if (this.X.IsHaikaKotei.Equals(true) && this.Y.IsHaikaKotei.Equals(false))
            {
                // X true and Y false gives 1, which puts X after Y before any sign flip.
                return 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 城主武将名
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpJousyuName()
        {
            // JousyuName follows the empty-last pattern: null or empty on both sides ties.
            if (string.IsNullOrEmpty(this.X.JousyuName) && string.IsNullOrEmpty(this.Y.JousyuName))
            {
                return 0;
            }
            else if (string.IsNullOrEmpty(this.X.JousyuName) && !string.IsNullOrEmpty(this.Y.JousyuName))
            {
                // Only X is empty. The caller negates this -1 for a descending sort, so the row
                // without a name stays at the bottom in both directions.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (!string.IsNullOrEmpty(this.X.JousyuName) && string.IsNullOrEmpty(this.Y.JousyuName))
            {
                // Only Y is empty, so X ranks above it. The descending branch returns 1 so that
                // the negation yields -1.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                // Both names are present and compare with culture-sensitive String.CompareTo.
                return this.X.JousyuName.CompareTo(this.Y.JousyuName);
            }
        }

        /// <summary>
        /// 奉行武将名
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpBugyouName()
        {
            // BugyouName uses the same three-way empty check as JousyuName. Both missing returns
            // 0.
            if (string.IsNullOrEmpty(this.X.BugyouName) && string.IsNullOrEmpty(this.Y.BugyouName))
            {
                return 0;
            }
            else if (string.IsNullOrEmpty(this.X.BugyouName) && !string.IsNullOrEmpty(this.Y.BugyouName))
            {
                // X has no name: -1 for a descending sort and 1 for an ascending one both end with
                // X below Y once CompareByColmunID has applied its sign.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (!string.IsNullOrEmpty(this.X.BugyouName) && string.IsNullOrEmpty(this.Y.BugyouName))
            {
                // Y has no name, so X must come first. The values are the mirror of the branch
                // above.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                // Culture-sensitive string order for two non-empty names.
                return this.X.BugyouName.CompareTo(this.Y.BugyouName);
            }
        }

        /// <summary>
        /// 兵数
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpHeisuu()
        {
            // Difference of Heisuu: 1200 against 800 gives 400, so X sorts after Y when ascending
            // and before it when descending.
            return this.X.Heisuu - this.Y.Heisuu;
        }

        /// <summary>
        /// 人口
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpJinkou()
        {
            // Difference of Jinkou. A zero result leaves the two rows tied.
            return this.X.Jinkou - this.Y.Jinkou;
        }

        /// <summary>
        /// 民忠
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpTamichuu()
        {
            // Difference of Tamichuu: 40 against 65 gives -25, so X comes first when ascending.
            return this.X.Tamichuu - this.Y.Tamichuu;
        }

        /// <summary>
        /// 耐久現在
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpTaikyuuNow()
        {
            // TaikyuuNow and TaikyuuMax are separate columns, each compared on its own value only.
            return this.X.TaikyuuNow - this.Y.TaikyuuNow;
        }

        /// <summary>
        /// 耐久最大
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpTaikyuuMax()
        {
            // Difference of TaikyuuMax, independent of the current value column before it.
            return this.X.TaikyuuMax - this.Y.TaikyuuMax;
        }

        /// <summary>
        /// 士気
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpShiki()
        {
            // Difference of Shiki. Equal values return 0.
            return this.X.Shiki - this.Y.Shiki;
        }

        /// <summary>
        /// 石高現在
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpKokudakaNow()
        {
            // KokudakaNow difference. The Now and Max pairs below all follow this same rule.
            return this.X.KokudakaNow - this.Y.KokudakaNow;
        }

        /// <summary>
        /// 石高最大
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpKokudakaMax()
        {
            // KokudakaMax difference.
            return this.X.KokudakaMax - this.Y.KokudakaMax;
        }

        /// <summary>
        /// 商業現在
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpSyougyouNow()
        {
            // SyougyouNow difference.
            return this.X.SyougyouNow - this.Y.SyougyouNow;
        }

        /// <summary>
        /// 商業最大
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpSyougyouMax()
        {
            // SyougyouMax difference.
            return this.X.SyougyouMax - this.Y.SyougyouMax;
        }

        /// <summary>
        /// 兵舎現在
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpHeisyaNow()
        {
            // HeisyaNow difference.
            return this.X.HeisyaNow - this.Y.HeisyaNow;
        }

        /// <summary>
        /// 兵舎最大
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpHeisyaMax()
        {
            // HeisyaMax difference. This is the last header column, ID 19.
            return this.X.HeisyaMax - this.Y.HeisyaMax;
        }

        /// <summary>
        /// 002C
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpInt002C()
        {
            // Int002C is the first raw data column (ID 20) and is compared by plain difference.
            return this.X.Int002C - this.Y.Int002C;
        }

        /// <summary>
        /// 00FC
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpShort00FC()
        {
            // Short00FC is a short. C# promotes both operands to int before subtracting, so even
            // -32768 minus 32767 gives -65535 and keeps its sign.
            return this.X.Short00FC - this.Y.Short00FC;
        }

        /// <summary>
        /// 0100
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpShort0100()
        {
            // Short0100 uses the same promoted-short difference.
            return this.X.Short0100 - this.Y.Short0100;
        }

        /// <summary>
        /// 0102
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpShort0102()
        {
            // Short0102 uses the same promoted-short difference.
            return this.X.Short0102 - this.Y.Short0102;
        }

        /// <summary>
        /// 0104
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpByte0104()
        {
            // Byte0104 is promoted to int before the subtraction, so 0 minus 255 gives -255 rather
            // than a wrapped byte value.
            return this.X.Byte0104 - this.Y.Byte0104;
        }

        /// <summary>
        /// 0105
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpByte0105()
        {
            // Byte0105 uses the same promoted-byte difference.
            return this.X.Byte0105 - this.Y.Byte0105;
        }

        /// <summary>
        /// 0106
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpByte0106()
        {
            // Byte0106 uses the same promoted-byte difference.
            return this.X.Byte0106 - this.Y.Byte0106;
        }

        /// <summary>
        /// 0107
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpByte0107()
        {
            // Byte0107 uses the same promoted-byte difference.
            return this.X.Byte0107 - this.Y.Byte0107;
        }

        /// <summary>
        /// 0108
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpShort0108()
        {
            // Short0108 uses the same promoted-short difference.
            return this.X.Short0108 - this.Y.Short0108;
        }

        /// <summary>
        /// 010A
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpShort010A()
        {
            // Short010A uses the same promoted-short difference.
            return this.X.Short010A - this.Y.Short010A;
        }

        /// <summary>
        /// 010C
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpShort010C()
        {
            // Short010C uses the same promoted-short difference.
            return this.X.Short010C - this.Y.Short010C;
        }

        /// <summary>
        /// 010E
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpShort010E()
        {
            // Short010E uses the same promoted-short difference.
            return this.X.Short010E - this.Y.Short010E;
        }

        /// <summary>
        /// 0110
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpShort0110()
        {
            // Short0110 uses the same promoted-short difference.
            return this.X.Short0110 - this.Y.Short0110;
        }

        /// <summary>
        /// 0112
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpShort0112()
        {
            // Short0112 uses the same promoted-short difference.
            return this.X.Short0112 - this.Y.Short0112;
        }

        /// <summary>
        /// 0114
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpShort0114()
        {
            // Short0114 uses the same promoted-short difference.
            return this.X.Short0114 - this.Y.Short0114;
        }

        /// <summary>
        /// 0116
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpShort0116()
        {
            // Short0116 is the last raw data column (ID 35).
            return this.X.Short0116 - this.Y.Short0116;
        }


        /// <summary>
        /// Ptr2_包囲部隊数
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_HouiButaiCount()
        {
            // From here on the columns come in count and list pairs. Each count compares by
            // difference, and the list text beside it uses the empty-last rule. For example, 3
            // against 0 encircling units gives 3, so X sorts after Y when ascending.
            return this.X.Ptr2_HouiButaiCount - this.Y.Ptr2_HouiButaiCount;
        }

        /// <summary>
        /// Ptr2_包囲部隊リスト
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_HouiButaiList()
        {
            // Ptr2_HouiButaiList: a null or empty list on both sides ties.
            if (string.IsNullOrEmpty(this.X.Ptr2_HouiButaiList) && string.IsNullOrEmpty(this.Y.Ptr2_HouiButaiList))
            {
                return 0;
            }
            else if (string.IsNullOrEmpty(this.X.Ptr2_HouiButaiList) && !string.IsNullOrEmpty(this.Y.Ptr2_HouiButaiList))
            {
                // Only X's list is empty. It is pre-inverted for a descending sort so that the
                // final negation keeps X below Y.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (!string.IsNullOrEmpty(this.X.Ptr2_HouiButaiList) && string.IsNullOrEmpty(this.Y.Ptr2_HouiButaiList))
            {
                // Only Y's list is empty, so X ranks above Y in both directions.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                // Both lists hold text, so they are ordered as whole strings by culture-sensitive
                // comparison, not by the number of units listed.
                return this.X.Ptr2_HouiButaiList.CompareTo(this.Y.Ptr2_HouiButaiList);
            }
        }


        /// <summary>
        /// Ptr2_入城可能部隊数
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_NyuujouKanouButaiCount()
        {
            // Ptr2_NyuujouKanouButaiCount difference.
            return this.X.Ptr2_NyuujouKanouButaiCount - this.Y.Ptr2_NyuujouKanouButaiCount;
        }

        /// <summary>
        /// Ptr2_入城可能部隊リスト
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_NyuujouKanouButaiList()
        {
            // Ptr2_NyuujouKanouButaiList follows the same empty-last pattern.
            if (string.IsNullOrEmpty(this.X.Ptr2_NyuujouKanouButaiList) && string.IsNullOrEmpty(this.Y.Ptr2_NyuujouKanouButaiList))
            {
                return 0;
            }
            else if (string.IsNullOrEmpty(this.X.Ptr2_NyuujouKanouButaiList) && !string.IsNullOrEmpty(this.Y.Ptr2_NyuujouKanouButaiList))
            {
                // X is empty: descending -1 becomes 1 after negation, so X stays at the bottom.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (!string.IsNullOrEmpty(this.X.Ptr2_NyuujouKanouButaiList) && string.IsNullOrEmpty(this.Y.Ptr2_NyuujouKanouButaiList))
            {
                // Y is empty, so X comes first.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                // Whole-string culture-sensitive comparison of the two list texts.
                return this.X.Ptr2_NyuujouKanouButaiList.CompareTo(this.Y.Ptr2_NyuujouKanouButaiList);
            }
        }


        /// <summary>
        /// Ptr2_出陣部隊数
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_SyutsujinButaiCount()
        {
            // Ptr2_SyutsujinButaiCount difference.
            return this.X.Ptr2_SyutsujinButaiCount - this.Y.Ptr2_SyutsujinButaiCount;
        }

        /// <summary>
        /// Ptr2_出陣部隊リスト
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_SyutsujinButaiList()
        {
            // Ptr2_SyutsujinButaiList: both empty ties.
            if (string.IsNullOrEmpty(this.X.Ptr2_SyutsujinButaiList) && string.IsNullOrEmpty(this.Y.Ptr2_SyutsujinButaiList))
            {
                return 0;
            }
            else if (string.IsNullOrEmpty(this.X.Ptr2_SyutsujinButaiList) && !string.IsNullOrEmpty(this.Y.Ptr2_SyutsujinButaiList))
            {
                // Only X is empty, so it is sent below Y in either direction.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (!string.IsNullOrEmpty(this.X.Ptr2_SyutsujinButaiList) && string.IsNullOrEmpty(this.Y.Ptr2_SyutsujinButaiList))
            {
                // Only Y is empty, so X is sent above Y in either direction.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                // Both present: string order.
                return this.X.Ptr2_SyutsujinButaiList.CompareTo(this.Y.Ptr2_SyutsujinButaiList);
            }
        }


        /// <summary>
        /// Ptr2_行動可能武将数
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_KoudouKanouBusyouCount()
        {
            // Ptr2_KoudouKanouBusyouCount difference.
            return this.X.Ptr2_KoudouKanouBusyouCount - this.Y.Ptr2_KoudouKanouBusyouCount;
        }

        /// <summary>
        /// Ptr2_行動可能武将リスト
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_KoudouKanouBusyouList()
        {
            // Ptr2_KoudouKanouBusyouList: both empty ties.
            if (string.IsNullOrEmpty(this.X.Ptr2_KoudouKanouBusyouList) && string.IsNullOrEmpty(this.Y.Ptr2_KoudouKanouBusyouList))
            {
                return 0;
            }
            else if (string.IsNullOrEmpty(this.X.Ptr2_KoudouKanouBusyouList) && !string.IsNullOrEmpty(this.Y.Ptr2_KoudouKanouBusyouList))
            {
                // Only X is empty: the pre-inverted value keeps it last after the caller's sign
                // flip.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (!string.IsNullOrEmpty(this.X.Ptr2_KoudouKanouBusyouList) && string.IsNullOrEmpty(this.Y.Ptr2_KoudouKanouBusyouList))
            {
                // Only Y is empty: X ranks first.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                // Both present: culture-sensitive string order.
                return this.X.Ptr2_KoudouKanouBusyouList.CompareTo(this.Y.Ptr2_KoudouKanouBusyouList);
            }
        }


        /// <summary>
        /// Ptr2_浪人数
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_RouninCount()
        {
            // Ptr2_RouninCount difference.
            return this.X.Ptr2_RouninCount - this.Y.Ptr2_RouninCount;
        }

        /// <summary>
        /// Ptr2_浪人リスト
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_RouninList()
        {
            // Ptr2_RouninList: both empty ties.
            if (string.IsNullOrEmpty(this.X.Ptr2_RouninList) && string.IsNullOrEmpty(this.Y.Ptr2_RouninList))
            {
                return 0;
            }
            else if (string.IsNullOrEmpty(this.X.Ptr2_RouninList) && !string.IsNullOrEmpty(this.Y.Ptr2_RouninList))
            {
                // Only X is empty, so X goes below Y in both directions.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (!string.IsNullOrEmpty(this.X.Ptr2_RouninList) && string.IsNullOrEmpty(this.Y.Ptr2_RouninList))
            {
                // Only Y is empty, so X goes above Y in both directions.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                // Both present: string order.
                return this.X.Ptr2_RouninList.CompareTo(this.Y.Ptr2_RouninList);
            }
        }


        /// <summary>
        /// Ptr2_0044数
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_0044Count()
        {
            // Ptr2_0044Count difference.
            return this.X.Ptr2_0044Count - this.Y.Ptr2_0044Count;
        }

        /// <summary>
        /// Ptr2_0044リスト
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_0044List()
        {
            // Ptr2_0044List: both empty ties.
            if (string.IsNullOrEmpty(this.X.Ptr2_0044List) && string.IsNullOrEmpty(this.Y.Ptr2_0044List))
            {
                return 0;
            }
            else if (string.IsNullOrEmpty(this.X.Ptr2_0044List) && !string.IsNullOrEmpty(this.Y.Ptr2_0044List))
            {
                // Only X is empty, so X goes last.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (!string.IsNullOrEmpty(this.X.Ptr2_0044List) && string.IsNullOrEmpty(this.Y.Ptr2_0044List))
            {
                // Only Y is empty, so X goes first.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                // Both present: string order.
                return this.X.Ptr2_0044List.CompareTo(this.Y.Ptr2_0044List);
            }
        }


        /// <summary>
        /// Ptr2_任務数
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_NinmuCount()
        {
            // Ptr2_NinmuCount difference.
            return this.X.Ptr2_NinmuCount - this.Y.Ptr2_NinmuCount;
        }

        /// <summary>
        /// Ptr2_任務リスト
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_NinmuList()
        {
            // Ptr2_NinmuList: both empty ties.
            if (string.IsNullOrEmpty(this.X.Ptr2_NinmuList) && string.IsNullOrEmpty(this.Y.Ptr2_NinmuList))
            {
                return 0;
            }
            else if (string.IsNullOrEmpty(this.X.Ptr2_NinmuList) && !string.IsNullOrEmpty(this.Y.Ptr2_NinmuList))
            {
                // Only X is empty, so X goes last in either direction.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (!string.IsNullOrEmpty(this.X.Ptr2_NinmuList) && string.IsNullOrEmpty(this.Y.Ptr2_NinmuList))
            {
                // Only Y is empty, so X goes first in either direction.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                // Both present: string order.
                return this.X.Ptr2_NinmuList.CompareTo(this.Y.Ptr2_NinmuList);
            }
        }


        /// <summary>
        /// Ptr2_0068数
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_0068Count()
        {
            // Ptr2_0068Count difference.
            return this.X.Ptr2_0068Count - this.Y.Ptr2_0068Count;
        }

        /// <summary>
        /// Ptr2_0068リスト
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_0068List()
        {
            // Ptr2_0068List: both empty ties.
            if (string.IsNullOrEmpty(this.X.Ptr2_0068List) && string.IsNullOrEmpty(this.Y.Ptr2_0068List))
            {
                return 0;
            }
            else if (string.IsNullOrEmpty(this.X.Ptr2_0068List) && !string.IsNullOrEmpty(this.Y.Ptr2_0068List))
            {
                // Only X is empty: descending returns -1, which the caller negates so that X stays
                // last.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (!string.IsNullOrEmpty(this.X.Ptr2_0068List) && string.IsNullOrEmpty(this.Y.Ptr2_0068List))
            {
                // Only Y is empty: X goes first.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                // Both present: string order.
                return this.X.Ptr2_0068List.CompareTo(this.Y.Ptr2_0068List);
            }
        }


        /// <summary>
        /// Ptr2_0074数
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_0074Count()
        {
            // Ptr2_0074Count difference.
            return this.X.Ptr2_0074Count - this.Y.Ptr2_0074Count;
        }

        /// <summary>
        /// Ptr2_0074リスト
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_0074List()
        {
            // Ptr2_0074List: both empty ties.
            if (string.IsNullOrEmpty(this.X.Ptr2_0074List) && string.IsNullOrEmpty(this.Y.Ptr2_0074List))
            {
                return 0;
            }
            else if (string.IsNullOrEmpty(this.X.Ptr2_0074List) && !string.IsNullOrEmpty(this.Y.Ptr2_0074List))
            {
                // Only X is empty, so X goes last.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (!string.IsNullOrEmpty(this.X.Ptr2_0074List) && string.IsNullOrEmpty(this.Y.Ptr2_0074List))
            {
                // Only Y is empty, so X goes first.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                // Both present: string order.
                return this.X.Ptr2_0074List.CompareTo(this.Y.Ptr2_0074List);
            }
        }


        /// <summary>
        /// Ptr2_008C数
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_008CCount()
        {
            // Ptr2_008CCount difference.
            return this.X.Ptr2_008CCount - this.Y.Ptr2_008CCount;
        }

        /// <summary>
        /// Ptr2_008Cリスト
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_008CList()
        {
            // Ptr2_008CList: both empty ties.
            if (string.IsNullOrEmpty(this.X.Ptr2_008CList) && string.IsNullOrEmpty(this.Y.Ptr2_008CList))
            {
                return 0;
            }
            else if (string.IsNullOrEmpty(this.X.Ptr2_008CList) && !string.IsNullOrEmpty(this.Y.Ptr2_008CList))
            {
                // Only X is empty, so X goes last.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (!string.IsNullOrEmpty(this.X.Ptr2_008CList) && string.IsNullOrEmpty(this.Y.Ptr2_008CList))
            {
                // Only Y is empty, so X goes first.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                // Both present: string order.
                return this.X.Ptr2_008CList.CompareTo(this.Y.Ptr2_008CList);
            }
        }


        /// <summary>
        /// Ptr2_00A4数
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_00A4Count()
        {
            // Ptr2_00A4Count difference.
            return this.X.Ptr2_00A4Count - this.Y.Ptr2_00A4Count;
        }

        /// <summary>
        /// Ptr2_00A4リスト
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_00A4List()
        {
            // Ptr2_00A4List: both empty ties.
            if (string.IsNullOrEmpty(this.X.Ptr2_00A4List) && string.IsNullOrEmpty(this.Y.Ptr2_00A4List))
            {
                return 0;
            }
            else if (string.IsNullOrEmpty(this.X.Ptr2_00A4List) && !string.IsNullOrEmpty(this.Y.Ptr2_00A4List))
            {
                // Only X is empty, so X goes last.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (!string.IsNullOrEmpty(this.X.Ptr2_00A4List) && string.IsNullOrEmpty(this.Y.Ptr2_00A4List))
            {
                // Only Y is empty, so X goes first.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                // Both present: string order.
                return this.X.Ptr2_00A4List.CompareTo(this.Y.Ptr2_00A4List);
            }
        }


        /// <summary>
        /// Ptr2_00B0_部隊数
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_00B0_ButaiCount()
        {
            // Ptr2_00B0_ButaiCount difference.
            return this.X.Ptr2_00B0_ButaiCount - this.Y.Ptr2_00B0_ButaiCount;
        }

        /// <summary>
        /// Ptr2_00B0_部隊リスト
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_00B0_ButaiList()
        {
            // Ptr2_00B0_ButaiList: both empty ties.
            if (string.IsNullOrEmpty(this.X.Ptr2_00B0_ButaiList) && string.IsNullOrEmpty(this.Y.Ptr2_00B0_ButaiList))
            {
                return 0;
            }
            else if (string.IsNullOrEmpty(this.X.Ptr2_00B0_ButaiList) && !string.IsNullOrEmpty(this.Y.Ptr2_00B0_ButaiList))
            {
                // Only X is empty, so X goes last in either direction.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (!string.IsNullOrEmpty(this.X.Ptr2_00B0_ButaiList) && string.IsNullOrEmpty(this.Y.Ptr2_00B0_ButaiList))
            {
                // Only Y is empty, so X goes first in either direction.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                // Both present: string order.
                return this.X.Ptr2_00B0_ButaiList.CompareTo(this.Y.Ptr2_00B0_ButaiList);
            }
        }


        /// <summary>
        /// Ptr2_建物数
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_TatemonoCount()
        {
            // Ptr2_TatemonoCount difference. This is the last count column, ID 60.
            return this.X.Ptr2_TatemonoCount - this.Y.Ptr2_TatemonoCount;
        }

        /// <summary>
        /// Ptr2_建物リスト
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpPtr2_TatemonoList()
        {
            // Ptr2_TatemonoList (ID 61): both empty ties.
            if (string.IsNullOrEmpty(this.X.Ptr2_TatemonoList) && string.IsNullOrEmpty(this.Y.Ptr2_TatemonoList))
            {
                return 0;
            }
            else if (string.IsNullOrEmpty(this.X.Ptr2_TatemonoList) && !string.IsNullOrEmpty(this.Y.Ptr2_TatemonoList))
            {
                // Only X is empty, so X goes last after the caller's negation.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return -1;
                }
                else
                {
                    // Ascending returns 1 directly, which also places the empty X after Y.
                    return 1;
                }
            }
            else if (!string.IsNullOrEmpty(this.X.Ptr2_TatemonoList) && string.IsNullOrEmpty(this.Y.Ptr2_TatemonoList))
            {
                // Only Y is empty, so X goes first.
                if (this.Direction == ListSortDirection.Descending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                // Both present: culture-sensitive string order.
                return this.X.Ptr2_TatemonoList.CompareTo(this.Y.Ptr2_TatemonoList);
            }
        }


        /// <summary>
        /// アドレス（16進数）
        /// </summary>
        /// <returns>比較結果</returns>
        private int CmpAddressHex()
        {
            // Column 62 orders rows by the numeric difference of their Address values, the same
            // value CmpName uses as its lookup key. For example, 8192 against 4096 gives 4096, so
            // X sorts after Y when ascending.
            return this.X.Address - this.Y.Address;
        }
        #endregion
    }
}

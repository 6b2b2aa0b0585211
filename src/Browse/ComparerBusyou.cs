/*
 * Supplies the per-column ordering rules used when the officer table is sorted. The constructor
 * fills the inherited callback array so that each column ID selects one parameterless Compare
 * method. CompareByColmunID stores the pair in X and Y and the direction in Direction, runs the
 * selected callback, and negates the result for descending sorts. Callbacks always compute the
 * ascending answer, except in their missing-value branches. Those branches read Direction and
 * pre-invert their result, so that after the negation an unset value still lands after every set
 * one. Most other rules subtract IDs, addresses, counts or stats, and flags sort false before true
 * when ascending.
 */
using System;
using System.ComponentModel;

namespace N14.Browse
{
    /// <summary>
    /// 武将リスト表示パラメータ用比較クラス。
    /// </summary>
    public class ComparerBusyou : AbstractComparer
    {
        /// <summary>
        /// Holds the Busyou cast from the first argument of the comparison in progress. Every
        /// callback reads it without a null check, so CompareByColmunID must set it before any
        /// callback runs.
        /// </summary>
        private Busyou X { get; set; } // 1つ目の比較フィールド
        /// <summary>
        /// Counterpart of X for the second argument. A negative callback result means X sorts
        /// before Y when ascending.
        /// </summary>
        private Busyou Y { get; set; } // 2つ目の比較フィールド
        /// <summary>
        /// Callbacks read this only to flip their missing-value answers. For example, in a
        /// descending sort where X has a value and Y has none, the callback returns 1, which the
        /// final negation turns into -1, so X still comes first.
        /// </summary>
        private ListSortDirection Direction { get; set; } // 常に正比較を行い戻り値で反転を調整する

        /// <summary>
        /// The sortHistory goes straight to the base constructor; this constructor only builds the
        /// column table.
        /// </summary>
        public ComparerBusyou(SortHistory sortHistory)
            : base(sortHistory)
        {
            // An entry's position in this array is the column ID that CompareByColmunID receives,
            // starting with CompareID at 0 and ending with CompareAddressHex. Inserting or
            // removing an entry shifts every later column onto a different rule, and an ID past
            // the end throws IndexOutOfRangeException.
            CompareCallbackArray = new CompareCallback[]
            {
                CompareID,
                CompareName,
                CompareSeiryokuAndGundanchouName,
                CompareKyotenName,
                CompareSyozaiName,
                CompareNameYomi, 
                CompareTsuusyou,
                CompareTsuusyouYomi,
                CompareKetsuzokuID,
                CompareChichiName,
                CompareYoufuName,
                CompareHaigusyaName,
                CompareHahaName, 
                CompareShisonJisshiName,
                CompareShisonYoushiName,
                CompareShisonMagoName,
                CompareShinaiBusyouName,
                CompareKenoBusyouName,
                CompareMibunSyousaiName,
                CompareMibunName,
                CompareIsIchimon,
                CompareIsJousyu,
                CompareIsBugyou,
                CompareSeibetsuName,
                CompareNenrei, 
                CompareYomei, 
                CompareShikan,
                CompareSeinen,
                CompareToujounen,
                CompareBotsunen,
                CompareShikanNen,
                CompareChuuseiDisp,
                CompareHitsuyouChuusei,
                CompareChuuseiHoseiGoukei,
                CompareSyugi, 
                CompareSouzou, 
                CompareShidouName,
                CompareTousotsuGoukei, 
                CompareBuyuuGoukei,
                CompareChiryakuGoukei,
                CompareSeijiGoukei,
                CompareTousotsu,
                CompareBuyuu,
                CompareChiryaku,
                CompareSeiji,
                CompareTousotsuKeiken,
                CompareBuyuuKeiken,
                CompareChiryakuKeiken,
                CompareSeijiKeiken,
                CompareSenpouName,
                CompareTokuseisuu,
                CompareKahouName, 
                CompareSyoubyouName,
                CompareKuniName,
                CompareToujouKuniName,
                CompareSeiryokuName,
                CompareKakuName,
                CompareSeichouTypeName,
                CompareIsByoushi,
                CompareIsInkyo,
                CompareAisyou, 
                CompareGiri, 
                CompareSyuukyouName,
                CompareSyutsujiName,
                CompareKaoguraID1,
                CompareKaoguraID2,
                CompareIsLLKao,
                CompareKoeTypeName,
                CompareInt16_146,
                CompareI1_1E5,
                CompareI1_1E6,
                CompareI1_1E7,
                // _01Fシリーズ
                CompareBool1F1bit15,
                CompareBool1F3bit06,
                CompareBool1F3bit05,
                CompareBool1F3bit04,
                CompareBool1F3bit03,
                CompareBool1F3bit02,
                CompareBool1F3bit01,
                CompareBool1F3bit00,
                CompareBool1F5bit07,
                CompareBool1F5bit06,
                CompareBool1F5bit05,
                CompareBool1F5bit04,
                CompareBool1F5bit03,
                CompareBool1F5bit02,
                CompareBool1F5bit01,
                CompareBool1F5bit00,
                CompareByte1F6,
                CompareByte1F7,
                CompareAddressHex,
            };
        }

        /// <summary>
        /// Both arguments are expected to be Busyou instances: the as casts give null for anything
        /// else, and the callbacks dereference X and Y directly.
        /// </summary>
        public override int CompareByColmunID(object x, object y, int colmunID, ListSortDirection direction)
        {
            // The callbacks take no parameters, so the pair and the direction are passed through
            // these instance properties. The three assignments must precede the Invoke, and one
            // instance can only serve one comparison at a time.
            X = x as Busyou;
            Y = y as Busyou;
            Direction = direction;
            // The column ID indexes straight into the callback array; the raw, ascending-oriented
            // result is kept in the inherited ReturnValue.
            ReturnValue = CompareCallbackArray[colmunID].Invoke();

            // Descending simply negates the ascending answer: IDs 3 and 7 give -4, which is
            // flipped to 4, so 7 comes first. Missing-value branches were inverted in advance for
            // this step, so they still sort last.
            return Direction == ListSortDirection.Ascending ? ReturnValue : - ReturnValue;
        }

        // 表示順
        private int CompareID()
        {
            // Plain subtraction: IDs 3 and 7 give -4, so 3 sorts first when ascending, and equal
            // IDs tie at 0.
            return X.ID - Y.ID;
        }
        private int CompareAddress()
        {
            return X.Address - Y.Address;
        }
        private int CompareAddressHex()
        {
            // Orders by the numeric Address difference, so the order does not depend on how the
            // column formats the value.
            return X.Address - Y.Address;
        }
        /// <summary>
        /// The name column is ordered by NameYomi, not by any other name field. A null or empty
        /// reading sorts after every filled one in both directions, and two empty readings tie.
        /// </summary>
        private int CompareName()
        {
            // Entered only when at least one side has a reading; when both are empty, the outer
            // else returns 0.
            if (!string.IsNullOrEmpty(X.NameYomi) || !string.IsNullOrEmpty(Y.NameYomi))
            {
                if (!string.IsNullOrEmpty(X.NameYomi))
                {
                    if (!string.IsNullOrEmpty(Y.NameYomi))
                    {
                        // String.CompareTo is culture-sensitive, so the order of readings follows
                        // the current culture's rules.
                        return X.NameYomi.CompareTo(Y.NameYomi);
                    }
                    else
                    {
                        // X is filled and Y is empty. Ascending returns -1, keeping X first.
                        // Descending returns 1, which CompareByColmunID negates to -1, so X is
                        // still first.
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    // Only X is empty here, so this mirror of the branch above pushes X after Y in
                    // either direction.
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Uses the same field and the same empty-last rule as CompareName, so these two columns
        /// always produce the same order.
        /// </summary>
        private int CompareNameYomi()
        {
            if (!string.IsNullOrEmpty(X.NameYomi) || !string.IsNullOrEmpty(Y.NameYomi))
            {
                if (!string.IsNullOrEmpty(X.NameYomi))
                {
                    if (!string.IsNullOrEmpty(Y.NameYomi))
                    {
                        return X.NameYomi.CompareTo(Y.NameYomi);
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Orders by Tsuusyou text with culture-sensitive CompareTo. Null or empty values sort
        /// after filled ones in both directions, and two empty values tie.
        /// </summary>
        private int CompareTsuusyou()
        {
            if (!string.IsNullOrEmpty(X.Tsuusyou) || !string.IsNullOrEmpty(Y.Tsuusyou))
            {
                if (!string.IsNullOrEmpty(X.Tsuusyou))
                {
                    if (!string.IsNullOrEmpty(Y.Tsuusyou))
                    {
                        return X.Tsuusyou.CompareTo(Y.Tsuusyou);
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }
        }
        private int CompareTsuusyouYomi()
        {
            if (!string.IsNullOrEmpty(X.TsuusyouYomi) || !string.IsNullOrEmpty(Y.TsuusyouYomi))
            {
                if (!string.IsNullOrEmpty(X.TsuusyouYomi))
                {
                    if (!string.IsNullOrEmpty(Y.TsuusyouYomi))
                    {
                        return X.TsuusyouYomi.CompareTo(Y.TsuusyouYomi);
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }
        }



        //      =========================================

        // 武将情報
        private int CompareSei()
        {
            return X.Sei.CompareTo(Y.Sei);
        }
        private int CompareMei()
        {
            return X.Mei.CompareTo(Y.Mei);
        }
        private int CompareSeiYomi()
        {
            return X.Sei.CompareTo(Y.Sei);
        }
        private int CompareMeiYomi()
        {
            return X.Mei.CompareTo(Y.Mei);
        }
        private int CompareRetsuden()
        {
            return X.Retsuden.CompareTo(Y.Retsuden);
        }
        private int CompareMei2()
        {
            if (!string.IsNullOrEmpty(X.Mei2) || !string.IsNullOrEmpty(Y.Mei2))
            {
                if (!string.IsNullOrEmpty(X.Mei2))
                {
                    if (!string.IsNullOrEmpty(Y.Mei2))
                    {
                        return X.Mei2.CompareTo(Y.Mei2);
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }
        }
        private int CompareMei2Yomi()
        {
            if (!string.IsNullOrEmpty(X.Mei2) || !string.IsNullOrEmpty(Y.Mei2))
            {
                if (!string.IsNullOrEmpty(X.Mei2))
                {
                    if (!string.IsNullOrEmpty(Y.Mei2))
                    {
                        return X.Mei2.CompareTo(Y.Mei2);
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Orders by ShinaiBusyouName text. An officer with no entry goes after every officer who
        /// has one, whichever way the column is sorted.
        /// </summary>
        private int CompareShinaiBusyouName()
        {
            if (!string.IsNullOrEmpty(X.ShinaiBusyouName) || !string.IsNullOrEmpty(Y.ShinaiBusyouName))
            {
                if (!string.IsNullOrEmpty(X.ShinaiBusyouName))
                {
                    if (!string.IsNullOrEmpty(Y.ShinaiBusyouName))
                    {
                        return X.ShinaiBusyouName.CompareTo(Y.ShinaiBusyouName);
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same empty-last text rule as CompareShinaiBusyouName, applied to KenoBusyouName.
        /// </summary>
        private int CompareKenoBusyouName()
        {
            if (!string.IsNullOrEmpty(X.KenoBusyouName) || !string.IsNullOrEmpty(Y.KenoBusyouName))
            {
                if (!string.IsNullOrEmpty(X.KenoBusyouName))
                {
                    if (!string.IsNullOrEmpty(Y.KenoBusyouName))
                    {
                        return X.KenoBusyouName.CompareTo(Y.KenoBusyouName);
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }
        }
        
        /// <summary>
        /// Orders by SenpouAddress rather than by name text, so two senpou sort by their position
        /// in the data. An address of 0 counts as unset and stays last in both directions.
        /// </summary>
        private int CompareSenpouName()
        {
            if (X.SenpouAddress != 0 || Y.SenpouAddress != 0)
            {
                if (X.SenpouAddress != 0)
                {
                    if (Y.SenpouAddress != 0)
                    {
                        // Both addresses are non-zero here. A smaller address sorts first when
                        // ascending, and equal addresses tie.
                        return X.SenpouAddress - Y.SenpouAddress;
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// There is no empty handling here: an empty KahouName precedes any text when ascending and
        /// follows it when descending, moving with the direction like any other value.
        /// </summary>
        private int CompareKahouName()
        {
            return X.KahouName.CompareTo(Y.KahouName);

        }
        /// <summary>
        /// Orders by ChichiName text, keeping a null or empty value after filled ones whichever way
        /// the column is sorted.
        /// </summary>
        private int CompareChichiName()
        {
            if (!string.IsNullOrEmpty(X.ChichiName) || !string.IsNullOrEmpty(Y.ChichiName))
            {
                if (!string.IsNullOrEmpty(X.ChichiName))
                {
                    if (!string.IsNullOrEmpty(Y.ChichiName))
                    {
                        return X.ChichiName.CompareTo(Y.ChichiName);
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Same empty-last text rule, applied to YoufuName.
        /// </summary>
        private int CompareYoufuName()
        {
            if (!string.IsNullOrEmpty(X.YoufuName) || !string.IsNullOrEmpty(Y.YoufuName))
            {
                if (!string.IsNullOrEmpty(X.YoufuName))
                {
                    if (!string.IsNullOrEmpty(Y.YoufuName))
                    {
                        return X.YoufuName.CompareTo(Y.YoufuName);
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Same empty-last text rule, applied to HaigusyaName.
        /// </summary>
        private int CompareHaigusyaName()
        {
            if (!string.IsNullOrEmpty(X.HaigusyaName) || !string.IsNullOrEmpty(Y.HaigusyaName))
            {
                if (!string.IsNullOrEmpty(X.HaigusyaName))
                {
                    if (!string.IsNullOrEmpty(Y.HaigusyaName))
                    {
                        return X.HaigusyaName.CompareTo(Y.HaigusyaName);
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Orders first by the count ShisonJisshisuu, and then, for equal non-zero counts, by
        /// ShisonJisshiName text. For example, counts 2 and 3 give -1, so 2 sorts first when
        /// ascending, while counts 2 and 2 fall through to the names.
        /// </summary>
        private int CompareShisonJisshiName()
        {
            // 値0は末尾
            if (X.ShisonJisshisuu != 0 || Y.ShisonJisshisuu != 0)
            {
                if (X.ShisonJisshisuu != 0)
                {
                    if (Y.ShisonJisshisuu != 0)
                    {
                        // The name tie-break is reached only when both counts are non-zero and
                        // equal; a zero count never gets this far.
                        if (X.ShisonJisshisuu != Y.ShisonJisshisuu)
                        {
                            return X.ShisonJisshisuu - Y.ShisonJisshisuu;
                        }
                        else
                        {
                            return X.ShisonJisshiName.CompareTo(Y.ShisonJisshiName);
                        }
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Same count-then-name rule as CompareShisonJisshiName, applied to ShisonYoushisuu and
        /// ShisonYoushiName, with a count of 0 kept last.
        /// </summary>
        private int CompareShisonYoushiName()
        {
            // 値0は末尾
            if (X.ShisonYoushisuu != 0 || Y.ShisonYoushisuu != 0)
            {
                if (X.ShisonYoushisuu != 0)
                {
                    if (Y.ShisonYoushisuu != 0)
                    {
                        if (X.ShisonYoushisuu != Y.ShisonYoushisuu)
                        {
                            return X.ShisonYoushisuu - Y.ShisonYoushisuu;
                        }
                        else
                        {
                            return X.ShisonYoushiName.CompareTo(Y.ShisonYoushiName);
                        }
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Same count-then-name rule, applied to ShisonMagosuu and ShisonMagoName, with a count of
        /// 0 kept last.
        /// </summary>
        private int CompareShisonMagoName()
        {
            // 値0は末尾
            if (X.ShisonMagosuu != 0 || Y.ShisonMagosuu != 0)
            {
                if (X.ShisonMagosuu != 0)
                {
                    if (Y.ShisonMagosuu != 0)
                    {
                        if (X.ShisonMagosuu != Y.ShisonMagosuu)
                        {
                            return X.ShisonMagosuu - Y.ShisonMagosuu;
                        }
                        else
                        {
                            return X.ShisonMagoName.CompareTo(Y.ShisonMagoName);
                        }
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Orders by KuniAddress rather than by name text. An address of 0 counts as unset and
        /// sorts after every set one in both directions.
        /// </summary>
        private int CompareKuniName()
        {
            if (X.KuniAddress != 0 || Y.KuniAddress != 0)
            {
                if (X.KuniAddress != 0)
                {
                    if (Y.KuniAddress != 0)
                    {
                        return X.KuniAddress - Y.KuniAddress;
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// A GundanSeiryokuID of -1 counts as unset and stays last. Set rows sort by
        /// GundanSeiryokuID and then by GundanAddress, so rows sharing a seiryoku stay together.
        /// For example, ID 4 with addresses 100 and 140 gives -40, so the first row comes first.
        /// </summary>
        private int CompareSeiryokuAndGundanchouName()
        {
            if (X.GundanSeiryokuID != -1 || Y.GundanSeiryokuID != -1)
            {
                if (X.GundanSeiryokuID != -1)
                {
                    if (Y.GundanSeiryokuID != -1)
                    {
                        // A non-zero ID difference settles the order; only pairs with the same ID
                        // reach the address tie-break.
                        if (X.GundanSeiryokuID - Y.GundanSeiryokuID != 0)
                        {
                            return X.GundanSeiryokuID - Y.GundanSeiryokuID;
                        }
                        else
                        {
                            return X.GundanAddress - Y.GundanAddress;
                        }
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }

        }

        private int CompareGundanchouName()
        {
            return X.GundanchouName.CompareTo(Y.GundanchouName);
        }

        /// <summary>
        /// The order comes from the sort index that Reference.YousyoTbl returns for each
        /// KyotenAddress, not from the address or the name. There is no missing-value branch, so
        /// every row is placed by that index and moves with the direction.
        /// </summary>
        private int CompareKyotenName()
        {
            return Reference.YousyoTbl.GetSortIndexByKyotenAddress(X.KyotenAddress)
                                - Reference.YousyoTbl.GetSortIndexByKyotenAddress(Y.KyotenAddress);
        }
        /// <summary>
        /// Orders by SeiryokuAddress, not by text. An address of 0 means no seiryoku and sorts
        /// after all others in both directions.
        /// </summary>
        private int CompareSeiryokuName()
        {
            if (X.SeiryokuAddress != 0 || Y.SeiryokuAddress != 0)
            {
                if (X.SeiryokuAddress != 0)
                {
                    if (Y.SeiryokuAddress != 0)
                    {
                        return X.SeiryokuAddress - Y.SeiryokuAddress;
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }

        }
        private int CompareSyozaiName()
        {
            // Plain culture-sensitive CompareTo on SyozaiName with no empty handling, so an empty
            // value moves with the direction.
            return X.SyozaiName.CompareTo(Y.SyozaiName);
        }
        /// <summary>
        /// Inequality is checked first, so equal IDs, including two -1 values, tie at 0 without
        /// further tests. For example, X at -1 and Y at 5 returns 1 when ascending, putting X after
        /// Y. Descending returns -1, which is negated to 1, so X is still after Y.
        /// </summary>
        private int CompareKetsuzokuID()
        {
            // IDで比較する場合、-1は末尾
            if (X.KetsuzokuID != Y.KetsuzokuID)
            {
                if (X.KetsuzokuID != -1)
                {
                    if (Y.KetsuzokuID != -1)
                    {
                        return X.KetsuzokuID - Y.KetsuzokuID;
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }

        }
        private int CompareKaoguraID1()
        {
            // Numeric KaoguraID1 difference with no unset handling.
            return X.KaoguraID1 - Y.KaoguraID1;
        }
        private int CompareKaoguraID2()
        {
            // Numeric KaoguraID2 difference with no unset handling.
            return X.KaoguraID2 - Y.KaoguraID2;
        }

        private int CompareIsLLKao()
        {
            // Equal flags tie. Otherwise false sorts first when ascending: X true and Y false
            // gives 1, putting X after Y. Descending puts true first.
            return X.IsLLKao == Y.IsLLKao ? 0 : X.IsLLKao ? 1 : -1;
        }


        // 年齢系
        private int CompareNenrei()
        {
            // Orders by Seinen, the same value CompareSeinen uses, so a smaller Seinen comes first
            // when ascending.
            return X.Seinen - Y.Seinen;
        }
        private int CompareYomei()
        {
            // Orders by Botsunen, the same value CompareBotsunen uses.
            return X.Botsunen - Y.Botsunen;
        }
        private int CompareShikan()
        {
            // Numeric Shikan difference.
            return X.Shikan - Y.Shikan;
        }
        private int CompareSeinen()
        {
            return X.Seinen - Y.Seinen;
        }
        private int CompareToujounen()
        {
            // Numeric Toujounen difference.
            return X.Toujounen - Y.Toujounen;
        }
        private int CompareBotsunen()
        {
            return X.Botsunen - Y.Botsunen;
        }
        private int CompareAisyou()
        {
            // Numeric Aisyou difference with no unset handling.
            return X.Aisyou - Y.Aisyou;
        }

        private int CompareSyugi()
        {
            return X.Souzou - Y.Souzou;
        }
        private int CompareSouzou()
        {
            // Numeric Souzou difference.
            return X.Souzou - Y.Souzou;
        }

        /// <summary>
        /// Ranks by the stat plus whole hundreds of its experience, so experience counts only in
        /// steps of 100.
        /// </summary>
        private int CompareTousotsuGoukei()
        {
            // Integer division drops any remainder below 100: TousotsuKeiken 250 adds 2, and 99
            // adds 0.
            int value = (X.Tousotsu + X.TousotsuKeiken / 100)
                        - (Y.Tousotsu + Y.TousotsuKeiken / 100);

            // Ties on the combined value fall back to the base stat. Tousotsu 70 with 250
            // experience and Tousotsu 71 with 120 experience both give 72, so 70 - 71 = -1 puts
            // the first officer first when ascending.
            return (value == 0) ? X.Tousotsu - Y.Tousotsu : value;
        }
        private int CompareBuyuuGoukei()
        {
            // Same combined rule as CompareTousotsuGoukei, applied to Buyuu and BuyuuKeiken.
            int value = (X.Buyuu + X.BuyuuKeiken / 100)
                        - (Y.Buyuu + Y.BuyuuKeiken / 100);
            return (value == 0) ? X.Buyuu - Y.Buyuu : value;
        }
        private int CompareChiryakuGoukei()
        {
            // Same combined rule, applied to Chiryaku and ChiryakuKeiken.
            int value = (X.Chiryaku + X.ChiryakuKeiken / 100)
                        - (Y.Chiryaku + Y.ChiryakuKeiken / 100);
            return (value == 0) ? X.Chiryaku - Y.Chiryaku : value;
        }
        private int CompareSeijiGoukei()
        {
            // Same combined rule, applied to Seiji and SeijiKeiken.
            int value = (X.Seiji + X.SeijiKeiken / 100)
                        - (Y.Seiji + Y.SeijiKeiken / 100);
            return (value == 0) ? X.Seiji - Y.Seiji : value;
        }
        private int CompareTousotsu()
        {
            // Base stat only; experience is ignored here, unlike CompareTousotsuGoukei.
            return X.Tousotsu - Y.Tousotsu;
        }
        private int CompareBuyuu()
        {
            // Base Buyuu only, ignoring experience.
            return X.Buyuu - Y.Buyuu;
        }
        private int CompareChiryaku()
        {
            return X.Chiryaku - Y.Chiryaku;
        }
        private int CompareSeiji()
        {
            return X.Seiji - Y.Seiji;
        }


        private int CompareGiri()
        {
            // Numeric Giri difference.
            return X.Giri - Y.Giri;
        }

        private int CompareTokuseisuu()
        {
            // Orders by the count Tokuseisuu, so officers with more entries sort later when
            // ascending.
            return X.Tokuseisuu - Y.Tokuseisuu;
        }

        /// <summary>
        /// Orders by ToujouKuniAddress, not by text, with 0 treated as unset and kept last in both
        /// directions.
        /// </summary>
        private int CompareToujouKuniName()
        {
            if (X.ToujouKuniAddress != 0 || Y.ToujouKuniAddress != 0)
            {
                if (X.ToujouKuniAddress != 0)
                {
                    if (Y.ToujouKuniAddress != 0)
                    {
                        return X.ToujouKuniAddress - Y.ToujouKuniAddress;
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }

        }
        /// <summary>
        /// Same empty-last text rule as the other name columns, applied to HahaName.
        /// </summary>
        private int CompareHahaName()
        {
            if (!string.IsNullOrEmpty(X.HahaName) || !string.IsNullOrEmpty(Y.HahaName))
            {
                if (!string.IsNullOrEmpty(X.HahaName))
                {
                    if (!string.IsNullOrEmpty(Y.HahaName))
                    {
                        return X.HahaName.CompareTo(Y.HahaName);
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }
        }

        // 経験値
        private int CompareTousotsuKeiken()
        {
            // Raw experience value, with no division by 100, unlike the combined columns.
            return X.TousotsuKeiken - Y.TousotsuKeiken;
        }
        private int CompareBuyuuKeiken()
        {
            return X.BuyuuKeiken - Y.BuyuuKeiken;
        }
        private int CompareChiryakuKeiken()
        {
            return X.ChiryakuKeiken - Y.ChiryakuKeiken;
        }
        private int CompareSeijiKeiken()
        {
            return X.SeijiKeiken - Y.SeijiKeiken;
        }

        private int CompareShikanNen()
        {
            // Numeric ShikanNen difference.
            return X.ShikanNen - Y.ShikanNen;
        }
        /// <summary>
        /// Orders by how far Chuusei exceeds HitsuyouChuusei, not by Chuusei alone. A margin of 80
        /// - 60 = 20 against 50 - 40 = 10 gives 10, putting the first officer after the second when
        /// ascending; negative margins sort before zero.
        /// </summary>
        private int CompareChuuseiDisp()
        {
            return (X.Chuusei - X.HitsuyouChuusei) - (Y.Chuusei - Y.HitsuyouChuusei);
        }
        private int CompareChuuseiHoseiGoukei()
        {
            // Numeric ChuuseiHoseiGoukei difference.
            return X.ChuuseiHoseiGoukei - Y.ChuuseiHoseiGoukei;
        }

        /// <summary>
        /// Follows the same pattern as CompareKetsuzokuID: equal MibunID values, including two -1
        /// values, tie first. The order follows the ID number, not the text shown in the column.
        /// </summary>
        private int CompareMibunName()
        {
            // 身分IDで並び替え(-1は末尾)
            if (X.MibunID != Y.MibunID)
            {
                if (X.MibunID != -1)
                {
                    if (Y.MibunID != -1)
                    {
                        return X.MibunID - Y.MibunID;
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }

        }
        /// <summary>
        /// Same equal-first, -1-last ID rule as CompareMibunName, applied to MibunSyousaiID.
        /// </summary>
        private int CompareMibunSyousaiName()
        {
            // 身分詳細IDで並び替え(-1は末尾)
            if (X.MibunSyousaiID != Y.MibunSyousaiID)
            {
                if (X.MibunSyousaiID != -1)
                {
                    if (Y.MibunSyousaiID != -1)
                    {
                        return X.MibunSyousaiID - Y.MibunSyousaiID;
                    }

                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }

        }

        private int CompareSeichouTypeName()
        {
            // Orders by SeichouTypeID, not by the displayed name.
            return X.SeichouTypeID - Y.SeichouTypeID;
        }
        /// <summary>
        /// Equal flags tie; otherwise false sorts first when ascending.
        /// </summary>
        private int CompareIsByoushi()
        {
            // 病死フラグ
            return X.IsByoushi == Y.IsByoushi ? 0 : X.IsByoushi ? 1 : -1;
        }

        private int CompareSeibetsuName()
        {
            // Orders by the numeric Seibetsu value, not by the displayed name.
            return X.Seibetsu - Y.Seibetsu;
        }

        private int CompareIsInkyo()
        {
            // Equal flags tie; otherwise an officer with IsInkyo set sorts after one without when
            // ascending.
            return X.IsInkyo == Y.IsInkyo ? 0 : X.IsInkyo ? 1 : -1;

        }

        private int CompareKakuName()
        {
            // Orders by KakuID, not by the displayed name.
            return X.KakuID - Y.KakuID;
        }
        /// <summary>
        /// Plain subtraction with no unset handling, so every ID, whatever its value, moves with
        /// the direction.
        /// </summary>
        private int CompareKoeTypeName()
        {
            // 声ID
            return X.KoeTypeID - Y.KoeTypeID;
        }

        private int CompareSyoubyouName()
        {
            // Orders by SyoubyouID with no unset handling, so any value sorts purely by its
            // number.
            return X.SyoubyouID - Y.SyoubyouID;
        }
        private int CompareSyuukyouName()
        {
            // ID順
            return X.SyuukyouID - Y.SyuukyouID;
        }
        private int CompareSyutsujiName()
        {
            // Orders by SyutsujiID, not by the displayed name.
            return X.SyutsujiID - Y.SyutsujiID;
        }

        private int CompareHitsuyouChuusei()
        {
            // Numeric HitsuyouChuusei difference, whereas CompareChuuseiDisp orders by the margin
            // over it.
            return X.HitsuyouChuusei - Y.HitsuyouChuusei;
        }
        /// <summary>
        /// Plain ShidouID subtraction; no ID is treated as unset here.
        /// </summary>
        private int CompareShidouName()
        {
            // ID順
            return X.ShidouID - Y.ShidouID;
        }


        private int CompareSeibetsu()
        {
            return X.Seibetsu - Y.Seibetsu;
        }
        private int CompareMibun()
        {
            return X.MibunID - Y.MibunID;

        }
        private int CompareShidou()
        {
            if (X.ShidouID != -1 || Y.ShidouID != -1)
            {
                if (X.ShidouID != -1)
                {
                    if (Y.ShidouID != -1)
                    {
                        return X.ShidouID - Y.ShidouID;
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }

        }

        private int CompareJoutai()
        {
            if (X.MibunID != -1 || Y.MibunID != -1)
            {
                if (X.MibunID != -1)
                {
                    if (Y.MibunID != -1)
                    {
                        return X.MibunID - Y.MibunID;
                    }
                    else
                    {
                        return Direction == ListSortDirection.Ascending ? -1 : 1;
                    }
                }
                else
                {
                    return Direction == ListSortDirection.Ascending ? 1 : -1;
                }
            }
            else
            {
                return 0;
            }
        }

        private int CompareIsIchimon()
        {
            // Same false-before-true flag rule, applied to IsIchimon.
            return X.IsIchimon == Y.IsIchimon ? 0 : X.IsIchimon ? 1 : -1;
        }
        private int CompareIsJousyu()
        {
            // Same false-before-true flag rule, applied to IsJousyu.
            return X.IsJousyu == Y.IsJousyu ? 0 : X.IsJousyu ? 1 : -1;
        }
        private int CompareIsBugyou()
        {
            // Same false-before-true flag rule, applied to IsBugyou.
            return X.IsBugyou == Y.IsBugyou ? 0 : X.IsBugyou ? 1 : -1;
        }


        private int CompareBool1F1bit15()
        {
            // Each flag column from here on ties on equal values and otherwise sorts false first
            // when ascending. Descending reverses this through the negation in CompareByColmunID.
            return X.Bool_B15_1F1 == Y.Bool_B15_1F1 ? 0 : X.Bool_B15_1F1 ? 1 : -1;
        }
        private int CompareBool1F3bit06()
        {
            // Same flag rule, applied to Bool_B06_1F3; the bits 05 to 00 below repeat it field by
            // field.
            return X.Bool_B06_1F3 == Y.Bool_B06_1F3 ? 0 : X.Bool_B06_1F3 ? 1 : -1;
        }
        private int CompareBool1F3bit05()
        {
            return X.Bool_B05_1F3 == Y.Bool_B05_1F3 ? 0 : X.Bool_B05_1F3 ? 1 : -1;
        }
        private int CompareBool1F3bit04()
        {
            return X.Bool_B04_1F3 == Y.Bool_B04_1F3 ? 0 : X.Bool_B04_1F3 ? 1 : -1;
        }
        private int CompareBool1F3bit03()
        {
            return X.Bool_B03_1F3 == Y.Bool_B03_1F3 ? 0 : X.Bool_B03_1F3 ? 1 : -1;
        }
        private int CompareBool1F3bit02()
        {
            return X.Bool_B02_1F3 == Y.Bool_B02_1F3 ? 0 : X.Bool_B02_1F3 ? 1 : -1;
        }
        private int CompareBool1F3bit01()
        {
            return X.Bool_B01_1F3 == Y.Bool_B01_1F3 ? 0 : X.Bool_B01_1F3 ? 1 : -1;
        }
        private int CompareBool1F3bit00()
        {
            return X.Bool_B00_1F3 == Y.Bool_B00_1F3 ? 0 : X.Bool_B00_1F3 ? 1 : -1;
        }

        private int CompareBool1F5bit07()
        {
            // Same flag rule, applied to Bool_B07_1F5; the bits 06 to 00 below follow it.
            return X.Bool_B07_1F5 == Y.Bool_B07_1F5 ? 0 : X.Bool_B07_1F5 ? 1 : -1;
        }
        private int CompareBool1F5bit06()
        {
            return X.Bool_B06_1F5 == Y.Bool_B06_1F5 ? 0 : X.Bool_B06_1F5 ? 1 : -1;
        }
        private int CompareBool1F5bit05()
        {
            return X.Bool_B05_1F5 == Y.Bool_B05_1F5 ? 0 : X.Bool_B05_1F5 ? 1 : -1;
        }
        private int CompareBool1F5bit04()
        {
            return X.Bool_B04_1F5 == Y.Bool_B04_1F5 ? 0 : X.Bool_B04_1F5 ? 1 : -1;
        }
        private int CompareBool1F5bit03()
        {
            return X.Bool_B03_1F5 == Y.Bool_B03_1F5 ? 0 : X.Bool_B03_1F5 ? 1 : -1;
        }
        private int CompareBool1F5bit02()
        {
            return X.Bool_B02_1F5 == Y.Bool_B02_1F5 ? 0 : X.Bool_B02_1F5 ? 1 : -1;
        }
        private int CompareBool1F5bit01()
        {
            return X.Bool_B01_1F5 == Y.Bool_B01_1F5 ? 0 : X.Bool_B01_1F5 ? 1 : -1;
        }
        private int CompareBool1F5bit00()
        {
            return X.Bool_B00_1F5 == Y.Bool_B00_1F5 ? 0 : X.Bool_B00_1F5 ? 1 : -1;
        }

        private int CompareInt16_146()
        {
            // Plain numeric difference of Short146.
            return X.Short146 - Y.Short146;
        }
        private int CompareI1_1E5()
        {
            // Plain numeric difference of I1_1E5; I1_1E6 and I1_1E7 below work the same way.
            return X.I1_1E5 - Y.I1_1E5;
        }
        private int CompareI1_1E6()
        {
            return X.I1_1E6 - Y.I1_1E6;
        }
        private int CompareI1_1E7()
        {
            return X.I1_1E7 - Y.I1_1E7;
        }
        private int CompareByte1F6()
        {
            // Plain numeric difference of Byte_1F6; Byte_1F7 below works the same way.
            return X.Byte_1F6 - Y.Byte_1F6;
        }
        private int CompareByte1F7()
        {
            return X.Byte_1F7 - Y.Byte_1F7;
        }

    }
}

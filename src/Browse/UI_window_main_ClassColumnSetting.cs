/*
 * Builds the column layouts for two data grids, one for growth types and one for regions. Each
 * class fills a list of ColumnSettingItem entries whose Property names a member of the row type
 * shown in that grid. Each constructor then numbers the entries, so that ID and Index both equal
 * the entry's list position. Both classes report a frozen column count of 2, and the first two
 * entries in each list are the ID and name columns.
 */
using System;
using System.Collections.Generic;

namespace N14.Browse
{
    /**
     * クラスの設定や挙動を記述しているクラス
     * 
     * 構造体とペアになっていなければならない
     * 
     * 列の設定や挙動を記述している
     * 
     * Propertyは構造体のメンバ名と一致させること
     **/
    #region 成長型リスト `Seicho_Type_List` について
    public class ColumnSettingSeichouType
    {
        /// <summary>
        /// Static and fixed at 2, so every instance reports the same count.
        /// </summary>
        public static int FrozenColumnCountArray { get { return ColumnSettingSeichouType._FrozenColumnCountArray; } }
        private static int _FrozenColumnCountArray = 2;

        public List<ColumnSettingItem> ColumnSettingList;

        public ColumnSettingSeichouType()
        {
            var source = new List<ColumnSettingItem>
            {
                new ColumnSettingItem()
                {
                    Property = "ID",
                    Header = "ID",
                    IsAscending = true,
                    IsReadOnly = true,
                }
                ,new ColumnSettingItem()
                {
                    Property = "Name",
                    Header = "成長型",
                    IsAscending = true,
                    IsReadOnly = true,
                }
            };
            // Adds one dropdown column per trait, Tokusei01 through Tokusei98. The property name
            // pads i+1 to two digits, so i = 0 gives "Tokusei01" and i = 97 gives "Tokusei98". The
            // header reads NameArray[i], so that array must hold at least 98 names or indexing
            // throws. Every dropdown offers the same choices from
            // Reference.SEICHOU_TYPE_JOUKEN_NAME.
            for (int i = 0; i < 98; i++)
            {
                source.Add(new ColumnSettingItem()
                {
                    Property = "Tokusei" + (i + 1).ToString("D2"),
                    Header = Reference.TokuseiTbl.NameArray[i],
                    IsAscending = true,
                    ColType = ColumnSettingItem.ColumnType.COMBO,
                    ComboSource = Reference.SEICHOU_TYPE_JOUKEN_NAME
                });
            }
            // The address column goes last, after all trait columns, so the list holds 2 + 98 + 1
            // = 101 entries.
            source.Add(new ColumnSettingItem()
            {
                Property = "AddressHex",
                Header = "アドレス",
                IsAscending = true,
                IsReadOnly = true,
            });
            this.ColumnSettingList = source;

            // Position becomes both ID and Index, so with 101 entries the address column gets 100.
            for (int i = 0; i < ColumnSettingList.Count; i++)
            {
                ColumnSettingList[i].ID = i;
                ColumnSettingList[i].Index = i;
            }
        }
    }
    #endregion
    #region 地方リスト について
    public class ColumnSettingChihou
    {
        public static int FrozenColumnCountArray { get { return ColumnSettingChihou._FrozenColumnCountArray; } }
        private static int _FrozenColumnCountArray = 2;

        /// <summary>
        /// As a field initializer, this list is complete before the constructor body numbers it.
        /// Here Name, Yomi and the four Int32 columns have no IsReadOnly setting, unlike the
        /// growth-type name column.
        /// </summary>
        public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem>
        {
            new ColumnSettingItem()
            {
                Property = "ID",
                Header = "ID",
                IsAscending = true,
                IsReadOnly = true,
            }
            ,new ColumnSettingItem()
            {
                Property = "Name",
                Header = "地方",
                IsAscending = true,
            }
            ,new ColumnSettingItem()
            {
                Property = "Yomi",
                Header = "読み",
                IsAscending = true,
            }
            ,new ColumnSettingItem()
            {
                Property = "Int32_28",
                Header = "i28",
                IsAscending = false,
            }
            ,new ColumnSettingItem()
            {
                Property = "Int32_2C",
                Header = "i2C",
                IsAscending = false,
            }
            ,new ColumnSettingItem()
            {
                Property = "Int32_30",
                Header = "i30",
                IsAscending = false,
            }
            ,new ColumnSettingItem()
            {
                Property = "Int32_34",
                Header = "i34",
                IsAscending = false,
            }
            ,new ColumnSettingItem()
            {
                Property = "ChihouIdxCount",
                Header = "i24(pt20Cnt)",
                IsAscending = false,
                IsReadOnly = true,
            }
            ,new ColumnSettingItem()
            {
                Property = "ChihouIdxPtrText",
                Header = "pt20リスト",
                IsAscending = true,
                IsReadOnly = true,
            }
            ,new ColumnSettingItem()
            {
                Property = "AddressHex",
                Header = "アドレス",
                IsAscending = true,
                IsReadOnly = true,
            }
        };

        public ColumnSettingChihou()
        {
            // The ten entries are numbered 0 to 9, so the address column gets 9.
            for (int i = 0; i < ColumnSettingList.Count; i++)
            {
                ColumnSettingList[i].ID = i;
                ColumnSettingList[i].Index = i;
            }
        }

    }
    #endregion
}

/*
 * Defines the grid columns for the facility table: an ordered ColumnSettingItem list giving every
 * column's field, header text, sort direction and editing style, plus a static count of leading
 * columns frozen while scrolling. The constructor runs after the list initializer and numbers each
 * entry by position, so list order is also ID order. Text columns sort ascending and the numeric
 * fields descending. The eight B*_F0 fields are edited as check boxes, and the prerequisite column
 * as a dropdown over the facility table's own names.
 */
using System;
using System.Collections.Generic;

namespace N14.Browse
{
    /// <summary>
    /// Each instance owns newly created items, so changing one layout's entries does not touch
    /// another's.
    /// </summary>
    public class ColumnSettingShisetsu
    {
        /// <summary>
        /// Always 2, so ID and 施設 stay visible while the help texts and numeric fields scroll.
        /// </summary>
        public static Int32 FrozenColumnCountArray
        {
            get { return ColumnSettingShisetsu._FrozenColumnCountArray; }
        }

        /// <summary>
        /// ID, the three Ptr columns and the address are the only read-only entries; every other
        /// entry, including the raw Int32, Int16, Byte and SByte fields, is editable.
        /// ZenteiShisetsuName takes its choices from Reference.ShisetsuTbl.NameArray, read when the
        /// instance is created, so the facility table must be loaded before this class is
        /// constructed. Headers such as iB8 or btE0 repeat the field name in short form and are
        /// kept as written.
        /// </summary>
        public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem>() {
                new ColumnSettingItem(){ Property = "ID", Header = "ID", IsAscending = true, IsReadOnly = true}
               ,new ColumnSettingItem(){ Property = "Name", Header = "施設", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Yomi", Header = "読み", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "HelpText1", Header = "ヘルプテキスト1", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "HelpText2", Header = "ヘルプテキスト2", IsAscending = true}

               ,new ColumnSettingItem(){ Property = "Ptr_ACh", Header = "ptAC", IsAscending = true, IsReadOnly = true}
               ,new ColumnSettingItem(){ Property = "Ptr_B0h", Header = "ptB0", IsAscending = true, IsReadOnly = true}
               ,new ColumnSettingItem(){ Property = "Ptr_B4h", Header = "ptB4", IsAscending = true, IsReadOnly = true}

               ,new ColumnSettingItem(){ Property = "Int32_B8", Header = "iB8", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Int32_BC", Header = "iBC", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Int32_C0", Header = "iC0", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Int32_C4", Header = "iC4", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Int32_C8", Header = "iC8", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Int32_CC", Header = "iCC", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Int32_D0", Header = "iD0", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "ZenteiShisetsuName", Header = "前提施設", IsAscending = true, ColType=ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.ShisetsuTbl.NameArray}
               ,new ColumnSettingItem(){ Property = "Taikyuu", Header = "耐久", IsAscending = false}

               ,new ColumnSettingItem(){ Property = "Hiyou", Header = "費用", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Int16_DC", Header = "stDC", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Int16_DE", Header = "stDC", IsAscending = false}

               ,new ColumnSettingItem(){ Property = "Byte_E0", Header = "btE0", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Byte_E1", Header = "btE1", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Byte_E2", Header = "農業上昇ランク", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Byte_E3", Header = "商業上昇ランク", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Byte_E4", Header = "兵舎上昇ランク", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Byte_E5", Header = "人口関連1", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Byte_E6", Header = "btE6", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Byte_E7", Header = "btE7", IsAscending = false}

               ,new ColumnSettingItem(){ Property = "Byte_E8", Header = "隣接農業上昇ランク", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Byte_E9", Header = "隣接商業上昇ランク", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Byte_EA", Header = "隣接兵舎上昇ランク", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_EB", Header = "創造性", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Byte_EC", Header = "btEC", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Byte_ED", Header = "人口関連2", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Byte_EE", Header = "btEE", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Byte_EF", Header = "施設LV", IsAscending = false}

               ,new ColumnSettingItem(){ Property = "B0_F0", Header = "b0 F0", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "B1_F0", Header = "農業施設", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "B2_F0", Header = "商業施設", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "B3_F0", Header = "兵舎施設", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "B4_F0", Header = "b4 F0", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "B5_F0", Header = "収入関連", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "B6_F0", Header = "b6 F0", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "B7_F0", Header = "b7 F0", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}

               ,new ColumnSettingItem(){ Property = "Byte_F1", Header = "btF1", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Byte_F2", Header = "btF2", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Byte_F3", Header = "btF3", IsAscending = false}

               ,new ColumnSettingItem(){ Property = "AddressHex", Header = "アドレス", IsAscending = true, IsReadOnly = true}
              };

        public ColumnSettingShisetsu()
        {
            // The 48 entries get ID and Index 0 to 47: the check columns B0_F0 to B7_F0 land on 36
            // to 43 and AddressHex on 47. Because numbering is positional, inserting a column
            // shifts the numbers of every entry after it.
            for (int i = 0; i < ColumnSettingList.Count; i++)
            {
                ColumnSettingList[i].ID = i;
                ColumnSettingList[i].Index = i;
            }
        }

        /// <summary>
        /// Static, so every instance and any caller of FrozenColumnCountArray sees the same value
        /// without building a layout.
        /// </summary>
        private static Int32 _FrozenColumnCountArray = 2;
    }
}

/*
 * Lays out the grid columns for the policy table as an ordered list of ColumnSettingItem entries,
 * each naming a field, its header text, its sort direction and how it is edited. The list is an
 * instance field, so every new ColumnSettingSeisaku builds and owns its own items, and the
 * constructor then numbers them by position. The frozen column count is static and shared by all
 * instances. Two columns are dropdowns: the prerequisite policy, over the policy table's own
 * names, and 主義, over the name list Reference.SEISAKU_SYUGI_NAME.
 */
using System;
using System.Collections.Generic;

namespace N14.Browse
{
    /// <summary>
    /// Only the first entry, ID, and the last entry, AddressHex, are read-only; every other policy
    /// field, from the name and text lines to the raw byte fields, can be edited in the grid.
    /// </summary>
    public class ColumnSettingSeisaku
    {
        /// <summary>
        /// Always 2, keeping ID and 政策 in view while the long run of numeric columns scrolls past.
        /// </summary>
        public static Int32 FrozenColumnCountArray
        {
            // Reads the private static field directly, so asking for the frozen count needs no
            // instance and never runs the list initializer or touches the Reference tables.
            get { return ColumnSettingSeisaku._FrozenColumnCountArray; }
        }

        /// <summary>
        /// Order here is display order. The head holds the names, text lines, cost and creativity
        /// limits, all sorting ascending. The 67 SByte columns from SByte_111 to SByte_153 follow
        /// in unbroken hex-suffix order and sort descending; some have headers that only repeat the
        /// field name in short form, such as sb117. The Byte columns after them sort ascending
        /// again. ZenteiSeisakuName reads Reference.SeisakuTbl.NameArray when the instance is
        /// created, so the policy table must be loaded first. SenyouKetsuzokuID is a plain number
        /// column, not a dropdown.
        /// </summary>
        public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem>() {
                new ColumnSettingItem(){ Property = "ID", Header = "ID", IsAscending = true, IsReadOnly = true}
               ,new ColumnSettingItem(){ Property = "Name", Header = "政策", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Yomi", Header = "読み", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Riten1", Header = "利点(1行目)", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Riten2", Header = "利点(2行目)", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Ketten1", Header = "欠点(1行目)", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Ketten2", Header = "欠点(2行目)", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Hiyou", Header = "費用", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Souzouseilowerlimit", Header = "創造性下限", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "SouzouseiUpperlimit", Header = "創造性上限", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "ZenteiSeisakuName", Header = "前提政策", IsAscending = true, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.SeisakuTbl.NameArray}
               ,new ColumnSettingItem(){ Property = "SenyouKetsuzokuID", Header = "専用血族", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "SyugiName", Header = "主義", IsAscending = true, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.SEISAKU_SYUGI_NAME}

               ,new ColumnSettingItem(){ Property = "SByte_111", Header = "石高", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_112", Header = "商業", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_113", Header = "兵舎", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_114", Header = "収穫", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_115", Header = "収入", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_116", Header = "国人兵", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_117", Header = "sb117", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_118", Header = "懐柔", IsAscending = false}

               ,new ColumnSettingItem(){ Property = "SByte_119", Header = "sb119", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_11A", Header = "sb11A", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_11B", Header = "人口", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_11C", Header = "最大領民兵(*10%)", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_11D", Header = "本城最大常備兵(*10%)", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_11E", Header = "最大民忠", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_11F", Header = "兵舎の石高制限解除(兵農分離)", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_120", Header = "sb120", IsAscending = false}

               ,new ColumnSettingItem(){ Property = "SByte_121", Header = "取引価格(%)", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_122", Header = "商人(堺)", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_123", Header = "商人(南蛮)", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_124", Header = "一揆発生率", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_125", Header = "港収入", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_126", Header = "sb126", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_127", Header = "sb127", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_128", Header = "忠誠補正(能力主義)", IsAscending = false}

               ,new ColumnSettingItem(){ Property = "SByte_129", Header = "忠誠補正(指出検地)", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_12A", Header = "忠誠補正(所領安堵)", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_12B", Header = "sb12B", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_12C", Header = "外交収入(%)", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_12D", Header = "sb12D", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_12E", Header = "sb12E", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_12F", Header = "sb12F", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_130", Header = "sb130", IsAscending = false}

               ,new ColumnSettingItem(){ Property = "SByte_131", Header = "外交制限解除(遠交近攻策)", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_132", Header = "近工作", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_133", Header = "遠工作", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_134", Header = "sb134", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_135", Header = "惣無事令", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_136", Header = "騎馬鉄砲配備攻撃増", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_137", Header = "騎馬鉄砲未配備攻撃減", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_138", Header = "騎馬配備攻撃増", IsAscending = false}

               ,new ColumnSettingItem(){ Property = "SByte_139", Header = "騎馬未配備攻撃減", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_13A", Header = "鉄砲配備攻撃増", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_13B", Header = "鉄砲未配備攻撃減", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_13C", Header = "sb13C", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_13D", Header = "sb13D", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_13E", Header = "支城最大常備兵(*10%)", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_13F", Header = "忠誠補正(創造)", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_140", Header = "忠誠補正(中道)", IsAscending = false}

               ,new ColumnSettingItem(){ Property = "SByte_141", Header = "忠誠補正(保守)", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_142", Header = "陣効果", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_143", Header = "経験補正", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_144", Header = "兵糧補給効率", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_145", Header = "労力補正(%)", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_146", Header = "sb146", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_147", Header = "sb147", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_148", Header = "sb148", IsAscending = false}

               ,new ColumnSettingItem(){ Property = "SByte_149", Header = "sb149", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_14A", Header = "sb14A", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_14B", Header = "sb14B", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_14C", Header = "sb14C", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_14D", Header = "sb14D", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_14E", Header = "sb14E", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_14F", Header = "sb14F", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_150", Header = "sb150", IsAscending = false}

               ,new ColumnSettingItem(){ Property = "SByte_151", Header = "sb151", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_152", Header = "sb152", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "SByte_153", Header = "sb153", IsAscending = false}

               ,new ColumnSettingItem(){ Property = "Byte_102", Header = "bt102", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Byte_103", Header = "bt103", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Byte_108", Header = "bt108", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Byte_109", Header = "bt109", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Byte_10A", Header = "bt10A", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Byte_10B", Header = "bt10B", IsAscending = true}

               ,new ColumnSettingItem(){ Property = "AddressHex", Header = "アドレス", IsAscending = true, IsReadOnly = true}
              };

        /// <summary>
        /// Each construction allocates a new set of 87 items, so two layouts opened side by side
        /// never share column objects.
        /// </summary>
        public ColumnSettingSeisaku()
        {
            // Runs after the list initializer, so all 87 entries exist. ID and Index both become
            // the position: 0 to 12 for the leading columns, 13 to 79 for SByte_111 to SByte_153,
            // 80 to 85 for the Byte columns and 86 for AddressHex.
            for (int i = 0; i < ColumnSettingList.Count; i++)
            {
                // Because the SByte run has no gaps, a column's position follows from its hex
                // suffix: SByte_11C is 0x11C − 0x111 = 11 entries into the run, so it gets 13 + 11
                // = 24.
                ColumnSettingList[i].ID = i;
                ColumnSettingList[i].Index = i;
            }
        }

        /// <summary>
        /// Counted from the list head, the value 2 covers ID and 政策, so inserting a column before
        /// 政策 would change which columns are frozen.
        /// </summary>
        private static Int32 _FrozenColumnCountArray = 2;
    }
}

/*
 * Defines the local clan grid, the largest layout here, as an ordered list of ColumnSettingItem
 * entries. Building an instance runs the list initializer, which reads several choice lists from
 * Reference. The constructor then numbers every entry by its position. FrozenColumnCountArray is
 * static, so the grid can read it without an instance. The columns fall into groups: identity and
 * leader names, six repeated support triples, pointer list and count pairs, checkbox bit columns
 * and plain byte columns. Most of the later groups sort descending first, while AddressHex stays
 * last and sorts ascending.
 */
using System;
using System.Collections.Generic;

namespace N14.Browse
{
    /// <summary>
    /// Holds only configuration: a per-instance column list and one shared frozen count. Its only
    /// behaviour is numbering that list in the constructor.
    /// </summary>
    public class ColumnSettingKokujin
    {

        /// <summary>
        /// A value of 2 freezes ID and Name. The shown code never changes it, and all instances
        /// share it.
        /// </summary>
        private static int _FrozenColumnCountArray = 2;

        /// <summary>
        /// Getter only, so outside code can read the frozen count but cannot set it.
        /// </summary>
        public static int FrozenColumnCountArray
        {
            get
            {
                // Returns the same value to every caller, whatever instance exists.
                return _FrozenColumnCountArray;
            }
        }

        /// <summary>
        /// Each ShijiSeiryokuNameN, ShijiritsuN and Byte0xx triple repeats for N from 1 to 6. All
        /// six name combos, like SyozokuSeiryokuName, draw from
        /// Reference.SeiryokuTbl.SeiryokuNameList, which is read each time an instance is built. In
        /// the pointer pairs, the collapsed list column comes before its visible count column, the
        /// reverse of the faction layout. B0_2E0 to B7_2E0 plus B0_2E1 and B1_2E1 give ten checkbox
        /// columns. Byte2F2, Byte2F3 and TatemonoAddressh start collapsed but still hold positions
        /// and receive numbers.
        /// </summary>
        public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem>() {

            new ColumnSettingItem(){Property="ID", Header="ID", IsAscending=true, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="Name", Header="国人衆", IsAscending=true}, 
            new ColumnSettingItem(){Property="Yomi", Header="読み", IsAscending=true}, 

            new ColumnSettingItem(){Property="TouryouName", Header="頭領", IsAscending=true, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="NamedTouryouName", Header="名前付き頭領", IsAscending=true, IsReadOnly=true}, 

            new ColumnSettingItem(){Property="TokunouName", Header="特能", IsAscending=false, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.KOKUJIN_TOKUNOU_NAME}, 

            new ColumnSettingItem(){Property="Heisuu", Header="兵数", IsAscending=true}, 
            new ColumnSettingItem(){Property="HeisuuMax", Header="最大兵数", IsAscending=true}, 
            
            new ColumnSettingItem(){Property="KuniName", Header="国", IsAscending=true, IsReadOnly=true}, 

            new ColumnSettingItem(){Property="SyozokuSeiryokuName", Header="所属勢力", IsAscending=true, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.SeiryokuTbl.SeiryokuNameList}, 

            new ColumnSettingItem(){Property="ShijiSeiryokuName1", Header="勢力1", IsAscending=true, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.SeiryokuTbl.SeiryokuNameList}, 
            new ColumnSettingItem(){Property="Shijiritsu1", Header="率1", IsAscending=true},
            new ColumnSettingItem(){Property="Byte0D0", Header="btD0", IsAscending=true},

            new ColumnSettingItem(){Property="ShijiSeiryokuName2", Header="勢力2", IsAscending=true, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.SeiryokuTbl.SeiryokuNameList}, 
            new ColumnSettingItem(){Property="Shijiritsu2", Header="率2", IsAscending=true},
            new ColumnSettingItem(){Property="Byte0D8", Header="btD8", IsAscending=true},

            new ColumnSettingItem(){Property="ShijiSeiryokuName3", Header="勢力3", IsAscending=true, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.SeiryokuTbl.SeiryokuNameList}, 
            new ColumnSettingItem(){Property="Shijiritsu3", Header="率3", IsAscending=true},
            new ColumnSettingItem(){Property="Byte0E0", Header="btE0", IsAscending=true},

            new ColumnSettingItem(){Property="ShijiSeiryokuName4", Header="勢力4", IsAscending=true, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.SeiryokuTbl.SeiryokuNameList}, 
            new ColumnSettingItem(){Property="Shijiritsu4", Header="率4", IsAscending=true},
            new ColumnSettingItem(){Property="Byte0E8", Header="btE8", IsAscending=true},

            new ColumnSettingItem(){Property="ShijiSeiryokuName5", Header="勢力5", IsAscending=true, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.SeiryokuTbl.SeiryokuNameList}, 
            new ColumnSettingItem(){Property="Shijiritsu5", Header="率5", IsAscending=true},
            new ColumnSettingItem(){Property="Byte0F0", Header="btF0", IsAscending=true},

            new ColumnSettingItem(){Property="ShijiSeiryokuName6", Header="勢力6", IsAscending=true, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.SeiryokuTbl.SeiryokuNameList}, 
            new ColumnSettingItem(){Property="Shijiritsu6", Header="率6", IsAscending=true},
            new ColumnSettingItem(){Property="Byte0F8", Header="btF8", IsAscending=true},




            new ColumnSettingItem(){Property="StrPtr2_01C", Header="pt01Cリスト", IsAscending=false, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed},
            new ColumnSettingItem(){Property="Ptr2_01CCount", Header="pt01C Count", IsAscending=false, IsReadOnly=true},

            new ColumnSettingItem(){Property="StrPtr2_030", Header="pt030リスト", IsAscending=false, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed},
            new ColumnSettingItem(){Property="Ptr2_030Count", Header="pt030 Count", IsAscending=false, IsReadOnly=true},

            new ColumnSettingItem(){Property="StrPtr2_098_Butai", Header="pt098リスト", IsAscending=false, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed},
            new ColumnSettingItem(){Property="Ptr2_098_ButaiCount", Header="pt098 Count", IsAscending=false, IsReadOnly=true},

            new ColumnSettingItem(){Property="Ptr_2D4h", Header="pt2D4", IsAscending=false, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed},
            new ColumnSettingItem(){Property="Short2DC", Header="st2DC", IsAscending=false},

            new ColumnSettingItem(){Property="B0_2E0", Header="bit0 2E0", IsAscending=false, ColType = ColumnSettingItem.ColumnType.CHECK},
            new ColumnSettingItem(){Property="B1_2E0", Header="bit1 2E0", IsAscending=false, ColType = ColumnSettingItem.ColumnType.CHECK},
            new ColumnSettingItem(){Property="B2_2E0", Header="bit2 2E0", IsAscending=false, ColType = ColumnSettingItem.ColumnType.CHECK},
            new ColumnSettingItem(){Property="B3_2E0", Header="bit3 2E0", IsAscending=false, ColType = ColumnSettingItem.ColumnType.CHECK},
            new ColumnSettingItem(){Property="B4_2E0", Header="bit4 2E0", IsAscending=false, ColType = ColumnSettingItem.ColumnType.CHECK},
            new ColumnSettingItem(){Property="B5_2E0", Header="bit5 2E0", IsAscending=false, ColType = ColumnSettingItem.ColumnType.CHECK},
            new ColumnSettingItem(){Property="B6_2E0", Header="bit6 2E0", IsAscending=false, ColType = ColumnSettingItem.ColumnType.CHECK},
            new ColumnSettingItem(){Property="B7_2E0", Header="bit7 2E0", IsAscending=false, ColType = ColumnSettingItem.ColumnType.CHECK},
            new ColumnSettingItem(){Property="B0_2E1", Header="bit0 2E1", IsAscending=false, ColType = ColumnSettingItem.ColumnType.CHECK},
            new ColumnSettingItem(){Property="B1_2E1", Header="bit1 2E1", IsAscending=false, ColType = ColumnSettingItem.ColumnType.CHECK},

            new ColumnSettingItem(){Property="Byte2EC", Header="bt2EC flag?", IsAscending=false},
            new ColumnSettingItem(){Property="Byte2ED", Header="bt2ED flag?", IsAscending=false},
            new ColumnSettingItem(){Property="Byte2EE", Header="bt2EE flag?", IsAscending=false},
            new ColumnSettingItem(){Property="Byte2EF", Header="bt2EF flag?", IsAscending=false},
            new ColumnSettingItem(){Property="Byte2F0", Header="bt2F0 flag?", IsAscending=false},
            new ColumnSettingItem(){Property="Byte2F1", Header="bt2F1 flag?", IsAscending=false},
            new ColumnSettingItem(){Property="Byte2F2", Header="bt2F2 0固定?", IsAscending=false, Visibility=System.Windows.Visibility.Collapsed},
            new ColumnSettingItem(){Property="Byte2F3", Header="bt2F3 0固定?", IsAscending=false, Visibility=System.Windows.Visibility.Collapsed},


            new ColumnSettingItem(){Property="Ptr_2F4h", Header="pt2F4", IsAscending=false, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed},
            new ColumnSettingItem(){Property="Int2F8", Header="pt2F4 Count", IsAscending=false, IsReadOnly=true},

            new ColumnSettingItem(){Property="StrPtr2_2FC", Header="pt2FCリスト", IsAscending=false, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed},
            new ColumnSettingItem(){Property="Ptr2_2FCCount", Header="pt2FC Count", IsAscending=false, IsReadOnly=true},

            new ColumnSettingItem(){Property="TatemonoAddressh", Header="建物アドレス", IsAscending=false, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed},

            new ColumnSettingItem(){Property="StrPtr2_30C", Header="pt30Cリスト", IsAscending=false, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed},
            new ColumnSettingItem(){Property="Ptr2_30CCount", Header="pt30C Count", IsAscending=false, IsReadOnly=true},

            new ColumnSettingItem(){Property="StrPtr2_318_Kyoten", Header="pt318リスト", IsAscending=false, IsReadOnly=true},
            new ColumnSettingItem(){Property="Ptr2_318_KyotenCount", Header="pt318 Count", IsAscending=false, IsReadOnly=true},


            new ColumnSettingItem(){Property="AddressHex", Header="アドレス", IsAscending=true, IsReadOnly=true},

        };



        /// <summary>
        /// Runs after the field initializer has built the list. For example, TokunouName, sixth in
        /// the list, gets ID 5 and Index 5, and AddressHex gets the last number, one less than the
        /// list count.
        /// </summary>
        public ColumnSettingKokujin()
        {
            // Loops over the whole list, so entries added or removed above are numbered without
            // any change here.
            for (int i = 0; i < ColumnSettingList.Count; i++)
            {
                // ID and Index take the same counter and begin equal for every entry.
                ColumnSettingList[i].ID = i;
                ColumnSettingList[i].Index = i;
            }
        }
    }
}

/*
 * Describes the treasure grid's columns as a list of ColumnSettingItem entries, numbered by
 * position when an instance is constructed. The static FrozenColumnCountArray keeps ID and Name
 * frozen. Name and Yomi are editable here, and four columns pick their values from Reference lists
 * through combos. The B*_44 columns are edited as checkboxes. B4_44 through B7_44 and Byte45
 * through Byte47 start collapsed.
 */
using System;
using System.Collections.Generic;

namespace N14.Browse
{
    public class ColumnSettingKahou
    {

        /// <summary>
        /// A value of 2 freezes ID and Name. The value is static and shared by all instances.
        /// </summary>
        private static int _FrozenColumnCountArray = 2;

        /// <summary>
        /// Read-only property for callers that need the count without creating an instance.
        /// </summary>
        public static int FrozenColumnCountArray
        {
            get
            {
                return _FrozenColumnCountArray;
            }
        }

        /// <summary>
        /// HoyuuSeiryokuName is marked read-only and also given a combo source. HoyuuBusyouName
        /// takes its choices from Reference.BusyouTbl.NameArrayMibunTsuujouBusyou.
        /// KAHOU_SYURUI_NAME, KAHOU_TOUKYUU_NAME and KAHOU_SANCHI_NAME feed the other combos, and
        /// all of these are read when an instance is built. ToukyuuName and the flag and byte
        /// columns sort descending first.
        /// </summary>
        public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem>() {

            new ColumnSettingItem(){Property="ID", Header="ID", IsAscending=true, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="Name", Header="家宝", IsAscending=true},
            
            new ColumnSettingItem(){Property="Yomi", Header="読み", IsAscending=true},

            new ColumnSettingItem(){Property="SyuruiSyousaiID", Header="i38", IsAscending=true, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="SyuruiName", Header="種類", IsAscending=true, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.KAHOU_SYURUI_NAME}, 
            new ColumnSettingItem(){Property="ToukyuuName", Header="等級", IsAscending=false, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.KAHOU_TOUKYUU_NAME}, 
            new ColumnSettingItem(){Property="SanchiName", Header="産地", IsAscending=true, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.KAHOU_SANCHI_NAME}, 

            new ColumnSettingItem(){Property="HoyuuSeiryokuName", Header="保有勢力", IsAscending=true, IsReadOnly=true, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.SeiryokuTbl.SeiryokuNameList}, 
            new ColumnSettingItem(){Property="HoyuuBusyouName", Header="保有武将", IsAscending=true, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.BusyouTbl.NameArrayMibunTsuujouBusyou}, 

            new ColumnSettingItem(){Property="B0_44", Header="bit0 44 登場フラグ?", IsAscending=false, ColType = ColumnSettingItem.ColumnType.CHECK}, 

            new ColumnSettingItem(){Property="B4_44", Header="bit4 44 未使用?", IsAscending=false,  ColType = ColumnSettingItem.ColumnType.CHECK, Visibility=System.Windows.Visibility.Collapsed}, 
            new ColumnSettingItem(){Property="B5_44", Header="bit5 44 未使用?", IsAscending=false,  ColType = ColumnSettingItem.ColumnType.CHECK, Visibility=System.Windows.Visibility.Collapsed}, 
            new ColumnSettingItem(){Property="B6_44", Header="bit6 44 未使用?", IsAscending=false,  ColType = ColumnSettingItem.ColumnType.CHECK, Visibility=System.Windows.Visibility.Collapsed}, 
            new ColumnSettingItem(){Property="B7_44", Header="bit7 44 未使用?", IsAscending=false,  ColType = ColumnSettingItem.ColumnType.CHECK, Visibility=System.Windows.Visibility.Collapsed}, 

            new ColumnSettingItem(){Property="Byte45", Header="bt45 未使用?", IsAscending=false, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed}, 
            new ColumnSettingItem(){Property="Byte46", Header="bt46 未使用?", IsAscending=false, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed}, 
            new ColumnSettingItem(){Property="Byte47", Header="bt47 未使用?", IsAscending=false, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed}, 


            new ColumnSettingItem(){Property="AddressHex", Header="アドレス", IsAscending=true, IsReadOnly=true},

        };





        /// <summary>
        /// Numbers the entries after the initializer runs. For example, SyuruiName, fifth in the
        /// list, gets ID 4 and Index 4.
        /// </summary>
        public ColumnSettingKahou()
        {
            for (int i = 0; i < ColumnSettingList.Count; i++)
            {
                // ID and Index match after construction, and hidden columns still get numbers.
                ColumnSettingList[i].ID = i;
                ColumnSettingList[i].Index = i;
            }
        }
    }
}

/*
 * Defines the column layout for the faction grid as a fixed list of ColumnSettingItem entries plus
 * a shared frozen-column count of 2. Constructing ColumnSettingSeiryoku builds a new list and then
 * numbers every entry by its position, so each grid gets its own items. FrozenColumnCountArray is
 * read from the class itself and needs no instance. Count columns sort descending first, and their
 * paired list columns sort ascending. Several list columns, and both the pt00EC and pt00F8 pairs,
 * start collapsed.
 */
using System;
using System.Collections.Generic;

namespace N14.Browse
{
    public class ColumnSettingSeiryoku
    {

        /// <summary>
        /// Every instance shares this value, and this class never changes it. A value of 2 freezes
        /// the first two entries of ColumnSettingList, ID and Name, so moving those entries changes
        /// which columns stay frozen.
        /// </summary>
        private static int _FrozenColumnCountArray = 2;

        /// <summary>
        /// Static getter with no setter, so callers can only read the count and can do so without
        /// creating an instance.
        /// </summary>
        public static int FrozenColumnCountArray
        {
            get
            {
                return _FrozenColumnCountArray;
            }
        }



        /// <summary>
        /// List order is column order, because the constructor turns each position into ID and
        /// Index; inserting an entry shifts the numbers of every later one. The ComboSource values
        /// from Reference are read each time an instance is built, since field initializers run
        /// before the constructor body. Collapsed columns stay in the list and keep their numbers
        /// while taking no space in a WPF layout.
        /// </summary>
        public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem>() {

            new ColumnSettingItem(){Property="ID", Header="ID", IsAscending=true, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="Name", Header="勢力", IsAscending=true, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="Yomi", Header="読み", IsAscending=true, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="TousyuName", Header="大名", IsAscending=true, IsReadOnly=true}, 

            new ColumnSettingItem(){Property="Ptr2_00D4_GundanCount", Header="軍団", IsAscending=false, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="ListPtr00D4_Gundan", Header="軍団リスト", IsAscending=true, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed},
            
            new ColumnSettingItem(){Property="Ptr2_00E0_SeijinmaeBusyouCount", Header="成人前", IsAscending=false, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="ListPtr00E0_SeijinmaeBusyou", Header="成人前武将", IsAscending=true, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed},
            
            new ColumnSettingItem(){Property="Ptr2_00ECCount", Header="pt00EC Count", IsAscending=false, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed}, 
            new ColumnSettingItem(){Property="ListPtr00EC", Header="pt00EC List", IsAscending=true, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed},
            
            new ColumnSettingItem(){Property="Ptr2_00F8Count", Header="pt00F8 Count", IsAscending=false, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed}, 
            new ColumnSettingItem(){Property="ListPtr00F8", Header="pt00F8 List", IsAscending=true, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed},
            
            new ColumnSettingItem(){Property="Ptr2_0104_HimeCount", Header="姫", IsAscending=false, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="ListPtr0104_Hime", Header="姫リスト", IsAscending=true, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed},

            new ColumnSettingItem(){Property="Ptr3_0114_DoumeiSeiryokuCount", Header="同盟(婚姻除く)", IsAscending=false, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="ListPtr0114_DoumeiSeiryoku", Header="同盟リスト(婚姻除く)", IsAscending=true, IsReadOnly=true},
            
            new ColumnSettingItem(){Property="Ptr3_0124_TeisenSeiryokuCount", Header="停戦", IsAscending=false, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="ListPtr0124_TeisenSeiryoku", Header="停戦リスト", IsAscending=true, IsReadOnly=true},
            
            new ColumnSettingItem(){Property="Ptr2_0130_KahouCount", Header="家宝", IsAscending=false, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="ListPtr0130_Kahou", Header="家宝リスト", IsAscending=true, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed},

            new ColumnSettingItem(){Property="Int0140", Header="i0140", IsAscending=true},
            new ColumnSettingItem(){Property="KamonID", Header="家紋ID", IsAscending=true},
            new ColumnSettingItem(){Property="Int0148", Header="i0148", IsAscending=true},
            new ColumnSettingItem(){Property="Int014C", Header="i014C", IsAscending=true},

            new ColumnSettingItem(){Property="KetsuzokuID", Header="血族", IsAscending=true},
            new ColumnSettingItem(){Property="Souzousei", Header="創造性", IsAscending=false},

            new ColumnSettingItem(){Property="KoyuuSeisakuName", Header="固有政策", IsAscending=true, IsReadOnly=true, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.SeisakuTbl.NameArray},

            new ColumnSettingItem(){Property="JuuzokuSeiryokuName", Header="従属勢力", IsAscending=true, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.SeiryokuTbl.SeiryokuNameList},

            new ColumnSettingItem(){Property="IsPlayer", Header="プレイヤー", IsAscending=false, ColType = ColumnSettingItem.ColumnType.CHECK},


            new ColumnSettingItem(){Property="AddressHex", Header="アドレス", IsAscending=true, IsReadOnly=true},

        };



        /// <summary>
        /// Runs after the initializer has filled the list, so both fields match list position. For
        /// example, KamonID, the 22nd entry, gets ID 21 and Index 21.
        /// </summary>
        public ColumnSettingSeiryoku()
        {
            for (int i = 0; i < ColumnSettingList.Count; i++)
            {
                // Both fields take the same counter, so after construction ID equals Index for
                // every entry.
                ColumnSettingList[i].ID = i;
                ColumnSettingList[i].Index = i;
            }
        }
    }
}

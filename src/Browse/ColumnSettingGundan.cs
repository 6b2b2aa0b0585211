/*
 * Sets the columns for the corps grid. ColumnSettingList holds one ColumnSettingItem per column,
 * the constructor stamps each entry with its position, and the static FrozenColumnCountArray of 3
 * tells how many leading entries stay frozen. The columns from Kinsen through Int84 sort
 * descending first and carry no IsReadOnly flag. The name, pointer-count and AddressHex columns
 * are read-only.
 */
using System;
using System.Collections.Generic;

namespace N14.Browse
{
    public class ColumnSettingGundan
    {

        /// <summary>
        /// Shared across all instances. A value of 3 keeps ID, SeiryokuName and GundanchouName
        /// frozen, so reordering the first three entries changes which columns are frozen.
        /// </summary>
        private static int _FrozenColumnCountArray = 3;

        /// <summary>
        /// Exposed without an instance, and there is no setter, so only this class could change the
        /// value.
        /// </summary>
        public static int FrozenColumnCountArray
        {
            get
            {
                return _FrozenColumnCountArray;
            }
        }

        /// <summary>
        /// HoushinName is edited through a combo filled from Reference.HoushinTbl.NameArray, which
        /// is read each time an instance is built, and IsHoushinKotei is edited through a checkbox.
        /// For each of the pt08, pt14, pt88 and pt94 pairs, the count column is shown and the list
        /// column starts collapsed.
        /// </summary>
        public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem>() {

            new ColumnSettingItem(){Property="ID", Header="ID", IsAscending=true, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="SeiryokuName", Header="勢力", IsAscending=true, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="GundanchouName", Header="軍団長", IsAscending=true, IsReadOnly=true}, 

            new ColumnSettingItem(){Property="HoushinName", Header="方針", IsAscending=true, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.HoushinTbl.NameArray}, 
            new ColumnSettingItem(){Property="IsHoushinKotei", Header="方針固定", IsAscending=true, ColType = ColumnSettingItem.ColumnType.CHECK},
            
            new ColumnSettingItem(){Property="Kinsen", Header="金銭", IsAscending=false}, 
            new ColumnSettingItem(){Property="Hyourou", Header="兵糧", IsAscending=false}, 
            new ColumnSettingItem(){Property="Teppou", Header="鉄砲", IsAscending=false}, 
            new ColumnSettingItem(){Property="Gunba", Header="軍馬", IsAscending=false}, 
            new ColumnSettingItem(){Property="Int84", Header="i84", IsAscending=false}, 

            new ColumnSettingItem(){Property="HonkyoName", Header="本拠", IsAscending=true, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="SeiryokuName40", Header="勢力2", IsAscending=true, IsReadOnly=true}, 

            new ColumnSettingItem(){Property="Ptr2_08_KyotenCount", Header="pt08 Count", IsAscending=false, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="Ptr2_08_KyotenList", Header="pt08 List", IsAscending=true, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed},
            
            new ColumnSettingItem(){Property="Ptr2_14_KyotenCount", Header="pt14 Count", IsAscending=false, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="Ptr2_14_KyotenList", Header="pt14 List", IsAscending=true, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed},
            
            new ColumnSettingItem(){Property="Ptr2_88_KyotenCount", Header="pt88 Count", IsAscending=false, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="Ptr2_88_KyotenList", Header="pt88 List", IsAscending=true, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed},
            
            new ColumnSettingItem(){Property="Ptr2_94_BusyouCount", Header="pt94 Count", IsAscending=false, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="Ptr2_94_BusyouList", Header="pt94 List", IsAscending=true, IsReadOnly=true, Visibility=System.Windows.Visibility.Collapsed},




            new ColumnSettingItem(){Property="AddressHex", Header="アドレス", IsAscending=true, IsReadOnly=true},

        };


        /// <summary>
        /// Runs after the field initializer, so the list is complete when numbering starts. For
        /// example, HoushinName at position 3 gets ID 3 and Index 3.
        /// </summary>
        public ColumnSettingGundan()
        {
            for (int i = 0; i < ColumnSettingList.Count; i++)
            {
                // ID and Index come from the same counter and start equal.
                ColumnSettingList[i].ID = i;
                ColumnSettingList[i].Index = i;
            }
        }
    }
}

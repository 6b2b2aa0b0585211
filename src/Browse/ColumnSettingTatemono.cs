/*
 * Configures the building grid's columns. The instance list supplies one ColumnSettingItem per
 * column in display order, and the constructor gives each entry its list position as ID and Index.
 * The static FrozenColumnCountArray of 2 freezes the ID and KuniName entries. KyotenName and
 * ShisetsuName use combo editors fed from Reference tables. Many byte and short columns start
 * collapsed, while their neighbours sb20, bt21, bt24 and st2E are shown.
 */
using System;
using System.Collections.Generic;

namespace N14.Browse
{
    public class ColumnSettingTatemono
    {

        /// <summary>
        /// Shared by all instances. Because KuniName is second, inserting an entry ahead of it
        /// changes which pair of columns is frozen.
        /// </summary>
        private static int _FrozenColumnCountArray = 2;

        /// <summary>
        /// There is no setter, so callers can only read this value.
        /// </summary>
        public static int FrozenColumnCountArray
        {
            get
            {
                return _FrozenColumnCountArray;
            }
        }

        /// <summary>
        /// Reference.YousyoTbl.AllKyotenNameArray and Reference.ShisetsuTbl.NameArray are read each
        /// time an instance is created, since field initializers run before the constructor body.
        /// KyotenName pairs a combo source with IsReadOnly=true, while ShisetsuName sets
        /// IsReadOnly=false explicitly. Collapsed byte and short entries still hold positions in
        /// the list.
        /// </summary>
        public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem>() {

            new ColumnSettingItem(){Property="ID", Header="ID", IsAscending=true, IsReadOnly=true},


            new ColumnSettingItem(){Property="KuniName", Header="国", IsAscending=true, IsReadOnly=true}, 

            new ColumnSettingItem(){Property="KyotenName", Header="拠点", IsAscending=true, IsReadOnly=true, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.YousyoTbl.AllKyotenNameArray}, 

            new ColumnSettingItem(){Property="ShisetsuName", Header="施設", IsAscending=true, IsReadOnly=false, ColType = ColumnSettingItem.ColumnType.COMBO ,ComboSource = Reference.ShisetsuTbl.NameArray}, 


            new ColumnSettingItem(){Property="TaikyuuNow", Header="現在耐久", IsAscending=true},

            new ColumnSettingItem(){Property="Int08", Header="i08", IsAscending=true}, 
            new ColumnSettingItem(){Property="Int0C", Header="i0C", IsAscending=true}, 


            new ColumnSettingItem(){Property="CaptionX", Header="CaptionX", IsAscending=true}, 
            new ColumnSettingItem(){Property="CaptionY", Header="CaptionY", IsAscending=true}, 


            new ColumnSettingItem(){Property="Byte14", Header="bt14 0固定?", IsAscending=true, Visibility=System.Windows.Visibility.Collapsed},
            new ColumnSettingItem(){Property="Byte15", Header="bt15 0固定?", IsAscending=true, Visibility=System.Windows.Visibility.Collapsed},
            new ColumnSettingItem(){Property="Byte16", Header="bt16 0固定?", IsAscending=true, Visibility=System.Windows.Visibility.Collapsed},
            new ColumnSettingItem(){Property="Byte17", Header="bt17 0固定?", IsAscending=true, Visibility=System.Windows.Visibility.Collapsed},
            new ColumnSettingItem(){Property="Short1E", Header="st1E 0固定?", IsAscending=true, Visibility=System.Windows.Visibility.Collapsed},
            
            
            new ColumnSettingItem(){Property="SByte20", Header="sb20", IsAscending=true},
            new ColumnSettingItem(){Property="Byte21", Header="bt21", IsAscending=true},
            new ColumnSettingItem(){Property="Byte22", Header="bt22 0固定?", IsAscending=true, Visibility=System.Windows.Visibility.Collapsed},
            new ColumnSettingItem(){Property="Byte23", Header="bt23 0固定?", IsAscending=true, Visibility=System.Windows.Visibility.Collapsed},
            new ColumnSettingItem(){Property="Byte24", Header="bt24", IsAscending=true},
            new ColumnSettingItem(){Property="Byte25", Header="bt25 0固定?", IsAscending=true, Visibility=System.Windows.Visibility.Collapsed},
            new ColumnSettingItem(){Property="Byte26", Header="bt26 0固定?", IsAscending=true, Visibility=System.Windows.Visibility.Collapsed},
            new ColumnSettingItem(){Property="Byte27", Header="bt27 0固定?", IsAscending=true, Visibility=System.Windows.Visibility.Collapsed},
            new ColumnSettingItem(){Property="Short2C", Header="st2C 0固定?", IsAscending=true, Visibility=System.Windows.Visibility.Collapsed},
            new ColumnSettingItem(){Property="Short2E", Header="st2E", IsAscending=true},



            new ColumnSettingItem(){Property="AddressHex", Header="アドレス", IsAscending=true, IsReadOnly=true},

        };



        /// <summary>
        /// Runs after the list is filled. For example, TaikyuuNow, fifth in the list, gets ID 4 and
        /// Index 4.
        /// </summary>
        public ColumnSettingTatemono()
        {
            for (int i = 0; i < ColumnSettingList.Count; i++)
            {
                // ID and Index share the counter. Collapsed entries are numbered too, so the
                // numbers run unbroken across hidden columns.
                ColumnSettingList[i].ID = i;
                ColumnSettingList[i].Index = i;
            }
        }
    }
}

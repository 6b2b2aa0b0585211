/*
 * Lays out the unit grid's columns as an ordered list of ColumnSettingItem entries. A new instance
 * builds the list and numbers each entry by its position, and the static FrozenColumnCountArray of
 * 4 covers the leading identity columns. Every column here sorts ascending first, and no column
 * starts collapsed. As a result, list columns such as HenseiBusyouList, HoryoList and the pt01C
 * and pt030 lists are shown from the start.
 */
using System;
using System.Collections.Generic;

namespace N14.Browse
{
    public class ColumnSettingButai
    {

        /// <summary>
        /// A value of 4 freezes ID, GundanName, SyozokuKyotenName and Name. Adding an entry before
        /// Name would push Name out of the frozen block.
        /// </summary>
        private static int _FrozenColumnCountArray = 4;

        /// <summary>
        /// Static getter, so every instance and caller sees the same value.
        /// </summary>
        public static int FrozenColumnCountArray
        {
            get
            {
                return _FrozenColumnCountArray;
            }
        }
        /// <summary>
        /// Heisuu, HeisuuMax, HyourouNissuu, Gunba, Teppou, the point and direction columns, and
        /// the raw byte and int columns set no IsReadOnly. The identity, target, member and captive
        /// columns are read-only. AddressHex stays as the last entry.
        /// </summary>
        public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem>() {

            new ColumnSettingItem(){Property="ID", Header="ID", IsAscending=true, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="GundanName", Header="所属", IsAscending=true, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="SyozokuKyotenName", Header="所属拠点", IsAscending=true, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="Name", Header="部隊", IsAscending=true, IsReadOnly=true}, 

            new ColumnSettingItem(){Property="MokuhyouName1", Header="目標他家?", IsAscending=true, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="MokuhyouName2", Header="目標自家?", IsAscending=true, IsReadOnly=true}, 

            new ColumnSettingItem(){Property="Ptr2_048_HenseiBusyouCount", Header="編成数", IsAscending=true, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="HenseiBusyouList", Header="編成武将", IsAscending=true, IsReadOnly=true},

            new ColumnSettingItem(){Property="Heisuu", Header="兵数", IsAscending=true}, 
            new ColumnSettingItem(){Property="HeisuuMax", Header="最大兵数", IsAscending=true}, 

            new ColumnSettingItem(){Property="HyourouNissuu", Header="兵糧日数", IsAscending=true}, 


            new ColumnSettingItem(){Property="Gunba", Header="軍馬", IsAscending=true}, 
            new ColumnSettingItem(){Property="Teppou", Header="鉄砲", IsAscending=true}, 

            new ColumnSettingItem(){Property="Ptr2_054_HoryoCount", Header="捕虜数", IsAscending=true, IsReadOnly=true}, 
            new ColumnSettingItem(){Property="HoryoList", Header="捕虜武将", IsAscending=true, IsReadOnly=true},

            new ColumnSettingItem(){Property="Int02C", Header="i02C", IsAscending=true},


            new ColumnSettingItem(){Property="PointX", Header="PointX", IsAscending=true},
            new ColumnSettingItem(){Property="PointY", Header="PointY", IsAscending=true},
            new ColumnSettingItem(){Property="Direction1", Header="方向関連1", IsAscending=true},
            new ColumnSettingItem(){Property="Direction2", Header="方向関連2", IsAscending=true},

            new ColumnSettingItem(){Property="Ptr01C_ButaiList", Header="pt01Cリスト", IsAscending=true, IsReadOnly=true},
            new ColumnSettingItem(){Property="Ptr030_ButaiList", Header="pt030リスト", IsAscending=true, IsReadOnly=true},

            new ColumnSettingItem(){Property="Byte128", Header="bt128", IsAscending=true},
            new ColumnSettingItem(){Property="Byte129", Header="bt129", IsAscending=true},
            new ColumnSettingItem(){Property="Byte12A", Header="bt12A", IsAscending=true},
            new ColumnSettingItem(){Property="Byte12B", Header="bt12B", IsAscending=true},

            new ColumnSettingItem(){Property="Int130", Header="i130", IsAscending=true},






            new ColumnSettingItem(){Property="AddressHex", Header="アドレス", IsAscending=true, IsReadOnly=true},

        };

        /// <summary>
        /// Numbers the entries after the initializer runs. For example, Heisuu, the ninth entry,
        /// gets ID 8 and Index 8.
        /// </summary>
        public ColumnSettingButai()
        {
            for (int i = 0; i < ColumnSettingList.Count; i++)
            {
                // Both fields take the loop counter, so they agree for every entry after
                // construction.
                ColumnSettingList[i].ID = i;
                ColumnSettingList[i].Index = i;
            }
        }
    }
}

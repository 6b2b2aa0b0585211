/*
 * Defines the default column layout for the effect table. Each instance builds a fresh list of
 * seven items and numbers them by position. The first two columns are frozen, and only ID and
 * AddressHex are marked read-only.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using N14.Browse;
using System.Windows.Automation;
using System.Xml.Serialization;


namespace N14.Browse
{
    public class ColumnSettingKouka
    {
        private static int _FrozenColumnCountArray = 2;
        public static int FrozenColumnCountArray
        {
            get { return ColumnSettingKouka._FrozenColumnCountArray; }
        }
        /// <summary>
        /// Unlike the province table, every entry here defaults to ascending order, including the
        /// raw byte columns.
        /// </summary>
        public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem>()
		{
			new ColumnSettingItem(){Property = "ID", Header = "ID", IsAscending = true, IsReadOnly = true},
            new ColumnSettingItem(){Property = "Name", Header = "効果", IsAscending = true},
            new ColumnSettingItem(){Property = "HelpText", Header = "ヘルプテキスト", IsAscending = true},
            new ColumnSettingItem(){Property = "SByte_11", Header = "sb11", IsAscending = true},
            new ColumnSettingItem(){Property = "SByte_12", Header = "sb12", IsAscending = true},
            new ColumnSettingItem(){Property = "Byte_13", Header = "bt13", IsAscending = true},
            new ColumnSettingItem(){Property = "AddressHex", Header = "アドレス", IsAscending = true, IsReadOnly = true},
		};
        
        public ColumnSettingKouka()
        {
            // ID and Index start equal, running from 0 for ID through 6 for AddressHex.
            for (int i = 0; i < ColumnSettingList.Count; i++)
            {
                ColumnSettingList[i].ID = i;
                ColumnSettingList[i].Index = i;
            }
        }
    }
}

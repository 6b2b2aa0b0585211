/*
 * Defines the default column layout for the policy table. Each instance builds eleven new items
 * and numbers them by position, and the static count freezes the first two columns, ID and Name.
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
    public class ColumnSettingHoushin
    {
        /// <summary>
        /// ColumnSettings reads this through the static getter and copies it into its per-grid
        /// frozen-count array.
        /// </summary>
        private static int _FrozenColumnCountArray = 2;
        public static int FrozenColumnCountArray
        {
            get { return ColumnSettingHoushin._FrozenColumnCountArray; }
        }
        /// <summary>
        /// The eight raw byte columns default to descending and stay editable. ID and AddressHex
        /// are read-only and default to ascending.
        /// </summary>
        public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem>()
		{
			new ColumnSettingItem(){Property = "ID", Header = "ID", IsAscending = true, IsReadOnly = true},
            new ColumnSettingItem(){Property = "Name", Header = "方針", IsAscending = true},
            new ColumnSettingItem(){Property = "Byte_14", Header = "byte14", IsAscending = false},
            new ColumnSettingItem(){Property = "Byte_15", Header = "byte15", IsAscending = false},
            new ColumnSettingItem(){Property = "Byte_16", Header = "byte16", IsAscending = false},
            new ColumnSettingItem(){Property = "Byte_17", Header = "byte17", IsAscending = false},
            new ColumnSettingItem(){Property = "Byte_18", Header = "byte18", IsAscending = false},
            new ColumnSettingItem(){Property = "Byte_19", Header = "byte19", IsAscending = false},
            new ColumnSettingItem(){Property = "Byte_1A", Header = "byte1A", IsAscending = false},
            new ColumnSettingItem(){Property = "Byte_1B", Header = "byte1B", IsAscending = false},
            new ColumnSettingItem(){Property = "AddressHex", Header = "アドレス", IsAscending = true, IsReadOnly = true},
		};
        
        public ColumnSettingHoushin()
        {
            // The list is rebuilt for every instance, so this numbering always follows the
            // declared order: entries 0 to 10, with AddressHex at 10.
            for (int i = 0; i < ColumnSettingList.Count; i++)
            {
                ColumnSettingList[i].ID = i;
                ColumnSettingList[i].Index = i;
            }
        }
    }
}

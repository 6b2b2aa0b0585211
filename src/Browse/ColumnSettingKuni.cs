/*
 * Defines the default column layout for the province table. Each construction builds a fresh list
 * of ColumnSettingItem objects, then numbers them by position so that ID and Index both equal the
 * item's place in the list. ColumnSettings reads this list and the static frozen count when it
 * fills its per-grid arrays, and again when a grid is reset.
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
    public class ColumnSettingKuni
    {
        /// <summary>
        /// The count of two covers the first two entries, ID and Name. The value is shared by all
        /// instances and is exposed only through the getter below.
        /// </summary>
        private static int _FrozenColumnCountArray = 2;
        public static int FrozenColumnCountArray
        {
            get { return ColumnSettingKuni._FrozenColumnCountArray; }
        }
        /// <summary>
        /// The list order is the initial column order. The three count columns default to
        /// descending, and ChihouName, the count columns and AddressHex are marked read-only.
        /// </summary>
        public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem>()
		{
			new ColumnSettingItem(){Property = "ID", Header = "ID", IsAscending = true, IsReadOnly = true},
            new ColumnSettingItem(){Property = "Name", Header = "国", IsAscending = true},
            new ColumnSettingItem(){Property = "Yomi", Header = "読み", IsAscending = true},
            new ColumnSettingItem(){Property = "ChihouName", Header = "地方", IsAscending = true, IsReadOnly = true},
            new ColumnSettingItem(){Property = "KuniIdxCount", Header = "隣接国", IsAscending = false, IsReadOnly = true},
            new ColumnSettingItem(){Property = "KyotenIdxCount", Header = "城", IsAscending = false, IsReadOnly = true},
            new ColumnSettingItem(){Property = "YousyoIdxCount", Header = "要所", IsAscending = false, IsReadOnly = true},
			new ColumnSettingItem(){Property = "Int32_14", Header = "i14", IsAscending = false},
            new ColumnSettingItem(){Property = "Int32_20", Header = "i20", IsAscending = false},
            new ColumnSettingItem(){Property = "Int32_30", Header = "i30", IsAscending = false},
            new ColumnSettingItem(){Property = "Int32_34", Header = "i34", IsAscending = false},
            new ColumnSettingItem(){Property = "Byte_38", Header = "bt38", IsAscending = false},
            new ColumnSettingItem(){Property = "SByte_57", Header = "sb57", IsAscending = false},
            new ColumnSettingItem(){Property = "Int32_60", Header = "i60", IsAscending = false},
            new ColumnSettingItem(){Property = "Int32_70", Header = "i70", IsAscending = false},
            new ColumnSettingItem(){Property = "Int32_7C", Header = "i7C", IsAscending = false},
            new ColumnSettingItem(){Property = "AddressHex", Header = "アドレス", IsAscending = true, IsReadOnly = true},
		};
        
        public ColumnSettingKuni()
        {
            // Field initializers run before this body, so the list is already filled here. With 17
            // entries, ID and Index run from 0 to 16, and AddressHex gets 16.
            for (int i = 0; i < ColumnSettingList.Count; i++)
            {
                ColumnSettingList[i].ID = i;
                ColumnSettingList[i].Index = i;
            }
        }
    }
}

/*
 * Defines the default column layout for the parameter table. This table puts AddressHex first and
 * freezes no columns. Each instance builds eight new items and numbers them 0 to 7 by position.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using N14.Browse;
using System.ComponentModel;
using System.Windows.Automation;
using System.Xml.Serialization;


namespace N14.Browse
{
    public class ColumnSettingParam
    {
        /// <summary>
        /// Zero means no column stays fixed, unlike the other tables shown here, which freeze two.
        /// </summary>
        private static int _FrozenColumnCountArray = 0;
        public static int FrozenColumnCountArray
        {
            get { return ColumnSettingParam._FrozenColumnCountArray; }
        }
        /// <summary>
        /// Value is the only entry not marked read-only, so it is the one column open to editing.
        /// IsChange is the only entry given the CHECK column type, and it defaults to descending.
        /// </summary>
        public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem>()
		{
            new ColumnSettingItem(){Property = "AddressHex", Header = "アドレス", IsAscending = true, IsReadOnly = true},
            new ColumnSettingItem(){Property = "ParamID", Header = "ID in File", IsAscending = true, IsReadOnly = true},
            new ColumnSettingItem(){Property = "IDinMemory", Header = "ID in Mem", IsAscending = true, IsReadOnly = true},
            new ColumnSettingItem(){Property = "Name", Header = "パラメータ名", IsAscending = true, IsReadOnly = true},
            new ColumnSettingItem(){Property = "HelpText", Header = "ヘルプテキスト", IsAscending = true, IsReadOnly = true},
            new ColumnSettingItem(){Property = "DefaultValue", Header = "デフォルト値", IsAscending = true, IsReadOnly = true},
            new ColumnSettingItem(){Property = "Value", Header = "現在の値", IsAscending = true},

            new ColumnSettingItem(){Property = "IsChange", Header = "≠デフォルト値", IsAscending = false, IsReadOnly = true, ColType = N14.Browse.ColumnSettingItem.ColumnType.CHECK},
		};
        
        public ColumnSettingParam()
        {
            for (int i = 0; i < ColumnSettingList.Count; i++)
            {
                ColumnSettingList[i].ID = i;
                ColumnSettingList[i].Index = i;
            }
        }
    }
}

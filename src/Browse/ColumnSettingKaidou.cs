/*
 * Lays out the grid columns for the road table as an ordered ColumnSettingItem list whose order is
 * the on-screen order. The constructor numbers the list, and a static count gives the frozen
 * leading columns. Besides the road's own position, level and terrain fields, the list shows the
 * two strongpoints each road joins, with their province, base and base faction, all read-only.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace N14.Browse
{
    public class ColumnSettingKaidou
    {
        /// <summary>
        /// Always 2, freezing ID and 街道, which are both read-only name columns.
        /// </summary>
        public static int FrozenColumnCountArray
        {
            get { return ColumnSettingKaidou._FrozenColumnCountArray; }
        }

        /// <summary>
        /// sb1E and sb1F are set to Collapsed, so they stay in the list but are not shown. 地形 is
        /// edited through a dropdown over Reference.CHIKEI_NAME, which is read when the instance is
        /// created.
        /// </summary>
        public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem>() { 
            new ColumnSettingItem(){ Property = "ID", Header = "ID", IsAscending = true, IsReadOnly = true}
            ,new ColumnSettingItem(){ Property = "KaidouName", Header = "街道", IsAscending = true, IsReadOnly = true}
            ,new ColumnSettingItem(){ Property = "PointX", Header = "PointX", IsAscending = true}
            ,new ColumnSettingItem(){ Property = "PointY", Header = "PointY", IsAscending = true}
            ,new ColumnSettingItem(){ Property = "Int32_14", Header = "距離(変化なし)", IsAscending = true}
            ,new ColumnSettingItem(){ Property = "SeibiLevel", Header = "整備LV", IsAscending = true}
            ,new ColumnSettingItem(){ Property = "SByte_1C", Header = "状態フラグ?", IsAscending = true}
            ,new ColumnSettingItem(){ Property = "ChikeiName", Header = "地形", IsAscending = true, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.CHIKEI_NAME}
            ,new ColumnSettingItem(){ Property = "SByte_1E", Header = "sb1E", IsAscending = true, Visibility = System.Windows.Visibility.Collapsed}
            ,new ColumnSettingItem(){ Property = "SByte_1F", Header = "sb1F", IsAscending = true, Visibility = System.Windows.Visibility.Collapsed}

            ,new ColumnSettingItem(){ Property = "YousyoName1", Header = "要所1", IsAscending = true, IsReadOnly = true}
            ,new ColumnSettingItem(){ Property = "KuniName1", Header = "国1", IsAscending = true, IsReadOnly = true}
            ,new ColumnSettingItem(){ Property = "SetsuzokuKyotenName1", Header = "要所1拠点", IsAscending = true, IsReadOnly = true}
            ,new ColumnSettingItem(){ Property = "SetsuzokuKyotenSeiryokuName1", Header = "拠点1勢力", IsAscending = true, IsReadOnly = true}
            ,new ColumnSettingItem(){ Property = "YousyoName2", Header = "要所2", IsAscending = true, IsReadOnly = true}
            ,new ColumnSettingItem(){ Property = "KuniName2", Header = "国2", IsAscending = true, IsReadOnly = true}
            ,new ColumnSettingItem(){ Property = "SetsuzokuKyotenName2", Header = "要所2拠点", IsAscending = true, IsReadOnly = true}
            ,new ColumnSettingItem(){ Property = "SetsuzokuKyotenSeiryokuName2", Header = "拠点2勢力", IsAscending = true, IsReadOnly = true}

            ,new ColumnSettingItem(){ Property = "AddressHex", Header = "アドレス", IsAscending = true, IsReadOnly = true}
           };

        public ColumnSettingKaidou()
        {
            // Hidden columns are numbered like visible ones: sb1E gets ID and Index 8, sb1F gets
            // 9, and AddressHex, the last of 19 entries, gets 18.
            for (int i = 0; i < ColumnSettingList.Count; i++)
            {
                ColumnSettingList[i].ID = i;
                ColumnSettingList[i].Index = i;
            }
        }

        private static int _FrozenColumnCountArray = 2;
    }
}

/*
 * Builds the column layout for the strongpoint table: an ordered list of ColumnSettingItem
 * entries, one per grid column, each giving a field name, header, sort direction and editing
 * style. Each instance gets its own fresh list, which the constructor numbers, while the frozen
 * count is shared static state. The 陣設営勢力 dropdown takes Reference.SeiryokuTbl.SeiryokuNameList
 * when the instance is created, so that table must already be loaded.
 */
using System;
using System.Collections.Generic;

namespace N14.Browse
{
    public class ColumnSettingYousyo
    {
        /// <summary>
        /// Always 2, so the ID and 要所 entries at the head of the list stay fixed while scrolling.
        /// </summary>
        public static Int32 FrozenColumnCountArray
        {
            get { return ColumnSettingYousyo._FrozenColumnCountArray; }
        }

        /// <summary>
        /// List order is display order; ID, the region through base-faction name columns, and the
        /// address are read-only, and every other entry is editable.
        /// </summary>
        public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem>() {
                new ColumnSettingItem(){ Property = "ID", Header = "ID", IsAscending = true, IsReadOnly = true}
               ,new ColumnSettingItem(){ Property = "Name", Header = "要所", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Yomi", Header = "読み", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "ChihouName", Header = "地方", IsAscending = true, IsReadOnly = true}
               ,new ColumnSettingItem(){ Property = "KuniName", Header = "国", IsAscending = true, IsReadOnly = true}
               ,new ColumnSettingItem(){ Property = "KyotenName", Header = "拠点", IsAscending = true, IsReadOnly = true}
               ,new ColumnSettingItem(){ Property = "KyotenTypeName", Header = "タイプ", IsAscending = true, IsReadOnly = true}
               ,new ColumnSettingItem(){ Property = "KyotenSeiryokuName", Header = "拠点勢力", IsAscending = true, IsReadOnly = true}
               ,new ColumnSettingItem(){ Property = "JinSetsueiSeiryokuName", Header = "陣設営勢力", IsAscending = true, ColType=ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.SeiryokuTbl.SeiryokuNameList}
               ,new ColumnSettingItem(){ Property = "JinLevel", Header = "陣LV", IsAscending = false}
               ,new ColumnSettingItem(){ Property = "Int32_28", Header = "PointX", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Int32_2C", Header = "PointY", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Byte_3D", Header = "bt3D", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Byte_3E", Header = "bt3E", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Byte_3F", Header = "bt3F", IsAscending = true}

               ,new ColumnSettingItem(){ Property = "AddressHex", Header = "アドレス", IsAscending = true, IsReadOnly = true}
              };

        public ColumnSettingYousyo()
        {
            // Field initializers have already filled the list by now; ID and Index both become the
            // entry's position, so AddressHex, the sixteenth entry, gets 15.
            for (Int32 i = 0; i < ColumnSettingList.Count; i++)
            {
                ColumnSettingList[i].ID = i;
                ColumnSettingList[i].Index = i;
            }
        }

        private static Int32 _FrozenColumnCountArray = 2;
    }
}

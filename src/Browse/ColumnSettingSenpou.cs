/*
 * Lays out the grid columns for the battle tactic table as an ordered ColumnSettingItem list,
 * numbered by the constructor, with a static count of frozen leading columns. After the name, help
 * text, lineage dropdown and a few raw fields come 32 check-box columns, Kouka01 to Kouka32. Their
 * headers are not fixed text but the names of entries 0 to 31 in Reference.KoukaTbl. Those names,
 * like the lineage choices in Reference.SENPOU_KEITOU_NAME, are read when an instance is created,
 * so the effect table must already be loaded. Renaming an effect later does not change the headers
 * of an existing layout.
 */
using System;
using System.Collections.Generic;

namespace N14.Browse
{
    /// <summary>
    /// Each instance builds its own list during construction, so only a newly created instance
    /// picks up effect names that have changed since.
    /// </summary>
    public class ColumnSettingSenpou
    {
        /// <summary>
        /// Always 3, one more than the other tables, so ID, 戦法 and ヘルプテキスト stay in view while the
        /// check-box columns scroll.
        /// </summary>
        public static Int32 FrozenColumnCountArray
        {
            // Static getter, so asking for the frozen count creates no instance and never calls
            // Reference.KoukaTbl.
            get { return ColumnSettingSenpou._FrozenColumnCountArray; }
        }

        /// <summary>
        /// Property numbers run one ahead of effect IDs: Kouka01 uses GetDataByID(0) and Kouka32
        /// uses GetDataByID(31). Kouka01 to Kouka27 take Name directly. Kouka28 to Kouka32 fall
        /// back to 効果 followed by the entry's ID when Name is null or empty, so an entry with ID 27
        /// and no name yields the header 効果27. Each fallback header calls GetDataByID twice for the
        /// same ID, making 37 calls in all. The leading text and raw columns sort ascending, the
        /// check columns descending.
        /// </summary>
        public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem>() {
                new ColumnSettingItem(){ Property = "ID", Header = "ID", IsAscending = true, IsReadOnly = true}
               ,new ColumnSettingItem(){ Property = "Name", Header = "戦法", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "HelpText", Header = "ヘルプテキスト", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Yomi", Header = "読み", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "SByte_47", Header = "sb47", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "KeitouName", Header = "系統", IsAscending = true, ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.SENPOU_KEITOU_NAME}
               ,new ColumnSettingItem(){ Property = "SByte_49", Header = "sb49", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "SaihaiOrTokuseiID", Header = "采配または特性ID", IsAscending = true}
               ,new ColumnSettingItem(){ Property = "Recharge", Header = "クールタイム？", IsAscending = true}

               ,new ColumnSettingItem(){ Property = "Kouka01", Header = Reference.KoukaTbl.GetDataByID(0).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka02", Header = Reference.KoukaTbl.GetDataByID(1).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka03", Header = Reference.KoukaTbl.GetDataByID(2).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka04", Header = Reference.KoukaTbl.GetDataByID(3).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka05", Header = Reference.KoukaTbl.GetDataByID(4).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka06", Header = Reference.KoukaTbl.GetDataByID(5).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka07", Header = Reference.KoukaTbl.GetDataByID(6).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka08", Header = Reference.KoukaTbl.GetDataByID(7).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka09", Header = Reference.KoukaTbl.GetDataByID(8).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka10", Header = Reference.KoukaTbl.GetDataByID(9).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka11", Header = Reference.KoukaTbl.GetDataByID(10).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka12", Header = Reference.KoukaTbl.GetDataByID(11).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka13", Header = Reference.KoukaTbl.GetDataByID(12).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka14", Header = Reference.KoukaTbl.GetDataByID(13).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka15", Header = Reference.KoukaTbl.GetDataByID(14).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka16", Header = Reference.KoukaTbl.GetDataByID(15).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka17", Header = Reference.KoukaTbl.GetDataByID(16).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka18", Header = Reference.KoukaTbl.GetDataByID(17).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka19", Header = Reference.KoukaTbl.GetDataByID(18).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka20", Header = Reference.KoukaTbl.GetDataByID(19).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka21", Header = Reference.KoukaTbl.GetDataByID(20).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka22", Header = Reference.KoukaTbl.GetDataByID(21).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka23", Header = Reference.KoukaTbl.GetDataByID(22).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka24", Header = Reference.KoukaTbl.GetDataByID(23).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka25", Header = Reference.KoukaTbl.GetDataByID(24).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka26", Header = Reference.KoukaTbl.GetDataByID(25).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka27", Header = Reference.KoukaTbl.GetDataByID(26).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka28", Header = string.IsNullOrEmpty(Reference.KoukaTbl.GetDataByID(27).Name) ? "効果" + Reference.KoukaTbl.GetDataByID(27).ID.ToString() : Reference.KoukaTbl.GetDataByID(27).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka29", Header = string.IsNullOrEmpty(Reference.KoukaTbl.GetDataByID(28).Name) ? "効果" + Reference.KoukaTbl.GetDataByID(28).ID.ToString() : Reference.KoukaTbl.GetDataByID(28).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka30", Header = string.IsNullOrEmpty(Reference.KoukaTbl.GetDataByID(29).Name) ? "効果" + Reference.KoukaTbl.GetDataByID(29).ID.ToString() : Reference.KoukaTbl.GetDataByID(29).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka31", Header = string.IsNullOrEmpty(Reference.KoukaTbl.GetDataByID(30).Name) ? "効果" + Reference.KoukaTbl.GetDataByID(30).ID.ToString() : Reference.KoukaTbl.GetDataByID(30).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}
               ,new ColumnSettingItem(){ Property = "Kouka32", Header = string.IsNullOrEmpty(Reference.KoukaTbl.GetDataByID(31).Name) ? "効果" + Reference.KoukaTbl.GetDataByID(31).ID.ToString() : Reference.KoukaTbl.GetDataByID(31).Name, IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK}

               ,new ColumnSettingItem(){ Property = "AddressHex", Header = "アドレス", IsAscending = true, IsReadOnly = true}
              };

        /// <summary>
        /// By the time this body runs, the field initializer has already made every
        /// Reference.KoukaTbl call and fixed all 32 effect headers.
        /// </summary>
        public ColumnSettingSenpou()
        {
            // ID and Index both become the position, so Kouka01 gets 9, Kouka32 gets 40 and
            // AddressHex, the last of 42 entries, gets 41.
            for (int i = 0; i < ColumnSettingList.Count; i++)
            {
                ColumnSettingList[i].ID = i;
                ColumnSettingList[i].Index = i;
            }
        }

        /// <summary>
        /// Counted from the list head, and HelpText sits before Yomi, so a value of 3 freezes the
        /// help text rather than the reading; reordering these entries changes what stays fixed.
        /// </summary>
        private static Int32 _FrozenColumnCountArray = 3;
    }
}

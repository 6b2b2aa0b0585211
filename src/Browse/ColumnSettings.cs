/*
 * Holds the column layouts for every data grid in one array indexed by the integer value of
 * Reference.DataName, plus a parallel array of frozen column counts. The constructor fills both
 * arrays through SetData by creating each table's settings class and taking its list and its
 * static count. Callers read a grid's layout through the indexer. Reset swaps one slot back to a
 * freshly built default list and returns it. It leaves the frozen counts untouched, because they
 * come from static values that never change.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using N14.Browse;
using System.Windows.Automation;
using System.Xml.Serialization;


namespace N14.Browse
{
    public class ColumnSettings
    {
        /// <summary>
        /// There is one slot per grid, sized by Global.DataGridCount, and any slot not assigned in
        /// SetData stays null. Only this class can replace the array, but the lists inside it are
        /// handed to callers by reference.
        /// </summary>
        public List<ColumnSettingItem>[] DataArray { get; private set; }

        /// <summary>
        /// Parallel to DataArray and indexed the same way. Each value is the fixed count from the
        /// matching settings class, for example 2 for 国 and 0 for Param.
        /// </summary>
        public int[] FrozenColumnCountArray { get; private set; }

        /// <summary>
        /// Returns the stored list itself, so a caller who reorders or edits its items changes the
        /// layout held here until Reset replaces it. An index outside 0 to DataGridCount minus 1
        /// throws IndexOutOfRangeException.
        /// </summary>
        public List<ColumnSettingItem> this[int index] { get { return DataArray[index]; } }

        /// <summary>
        /// SetData must run here because both arrays start null and the indexer reads DataArray
        /// directly.
        /// </summary>
        public ColumnSettings()
        {
            this.SetData();
        }

        private void SetData()
        {
            // Every enum value cast below must be smaller than Global.DataGridCount, or its
            // assignment throws IndexOutOfRangeException.
            DataArray = new List<ColumnSettingItem>[Global.DataGridCount];

            // Each line builds a new settings instance, whose constructor numbers its columns, and
            // keeps only the list from it.
            DataArray[(int)Reference.DataName.武将] = new ColumnSettingBusyou().ColumnSettingList;
            DataArray[(int)Reference.DataName.拠点] = new ColumnSettingKyoten().ColumnSettingList;
            DataArray[(int)Reference.DataName.区画] = new ColumnSettingKukaku().ColumnSettingList;
            DataArray[(int)Reference.DataName.勢力] = new ColumnSettingSeiryoku().ColumnSettingList;
            DataArray[(int)Reference.DataName.軍団] = new ColumnSettingGundan().ColumnSettingList;
            DataArray[(int)Reference.DataName.部隊] = new ColumnSettingButai().ColumnSettingList;
            DataArray[(int)Reference.DataName.建物] = new ColumnSettingTatemono().ColumnSettingList;
            DataArray[(int)Reference.DataName.家宝] = new ColumnSettingKahou().ColumnSettingList;
            DataArray[(int)Reference.DataName.国人衆] = new ColumnSettingKokujin().ColumnSettingList;
            DataArray[(int)Reference.DataName.施設] = new ColumnSettingShisetsu().ColumnSettingList;
            DataArray[(int)Reference.DataName.政策] = new ColumnSettingSeisaku().ColumnSettingList;
            DataArray[(int)Reference.DataName.戦法] = new ColumnSettingSenpou().ColumnSettingList;
            DataArray[(int)Reference.DataName.特性] = new ColumnSettingTokusei().ColumnSettingList;
            DataArray[(int)Reference.DataName.成長型] = new ColumnSettingSeichouType().ColumnSettingList;
            DataArray[(int)Reference.DataName.国] = new ColumnSettingKuni().ColumnSettingList;
            DataArray[(int)Reference.DataName.地方] = new ColumnSettingChihou().ColumnSettingList;
            DataArray[(int)Reference.DataName.要所] = new ColumnSettingYousyo().ColumnSettingList;
            DataArray[(int)Reference.DataName.街道] = new ColumnSettingKaidou().ColumnSettingList;
            DataArray[(int)Reference.DataName.効果] = new ColumnSettingKouka().ColumnSettingList;
            DataArray[(int)Reference.DataName.方針] = new ColumnSettingHoushin().ColumnSettingList;
            DataArray[(int)Reference.DataName.Param] = new ColumnSettingParam().ColumnSettingList;

            // The listing order here does not need to match the list above, since each value goes
            // into the slot named by its DataName. 地方 and 特性 appear swapped here with no effect.
            FrozenColumnCountArray = new int[Global.DataGridCount];

            FrozenColumnCountArray[(int)Reference.DataName.武将] = ColumnSettingBusyou.FrozenColumnCountArray;
            FrozenColumnCountArray[(int)Reference.DataName.拠点] = ColumnSettingKyoten.FrozenColumnCountArray;
            FrozenColumnCountArray[(int)Reference.DataName.区画] = ColumnSettingKukaku.FrozenColumnCountArray;
            FrozenColumnCountArray[(int)Reference.DataName.勢力] = ColumnSettingSeiryoku.FrozenColumnCountArray;
            FrozenColumnCountArray[(int)Reference.DataName.軍団] = ColumnSettingGundan.FrozenColumnCountArray;
            FrozenColumnCountArray[(int)Reference.DataName.部隊] = ColumnSettingButai.FrozenColumnCountArray;
            FrozenColumnCountArray[(int)Reference.DataName.建物] = ColumnSettingTatemono.FrozenColumnCountArray;
            FrozenColumnCountArray[(int)Reference.DataName.家宝] = ColumnSettingKahou.FrozenColumnCountArray;
            FrozenColumnCountArray[(int)Reference.DataName.国人衆] = ColumnSettingKokujin.FrozenColumnCountArray;
            FrozenColumnCountArray[(int)Reference.DataName.施設] = ColumnSettingShisetsu.FrozenColumnCountArray;
            FrozenColumnCountArray[(int)Reference.DataName.政策] = ColumnSettingSeisaku.FrozenColumnCountArray;
            FrozenColumnCountArray[(int)Reference.DataName.戦法] = ColumnSettingSenpou.FrozenColumnCountArray;
            FrozenColumnCountArray[(int)Reference.DataName.地方] = ColumnSettingChihou.FrozenColumnCountArray;
            FrozenColumnCountArray[(int)Reference.DataName.特性] = ColumnSettingTokusei.FrozenColumnCountArray;
            FrozenColumnCountArray[(int)Reference.DataName.成長型] = ColumnSettingSeichouType.FrozenColumnCountArray;
            // Reads a static getter, so no instance is needed and the value is the same on every
            // call, here 2.
            FrozenColumnCountArray[(int)Reference.DataName.国] = ColumnSettingKuni.FrozenColumnCountArray;
            FrozenColumnCountArray[(int)Reference.DataName.要所] = ColumnSettingYousyo.FrozenColumnCountArray;
            FrozenColumnCountArray[(int)Reference.DataName.街道] = ColumnSettingKaidou.FrozenColumnCountArray;
            FrozenColumnCountArray[(int)Reference.DataName.効果] = ColumnSettingKouka.FrozenColumnCountArray;
            FrozenColumnCountArray[(int)Reference.DataName.方針] = ColumnSettingHoushin.FrozenColumnCountArray;
            FrozenColumnCountArray[(int)Reference.DataName.Param] = ColumnSettingParam.FrozenColumnCountArray;
		}

        /// <summary>
        /// Rebuilds the default layout of one grid and stores it in place of the current list. A
        /// list handed out earlier keeps its old items, so callers must switch to the returned
        /// list. An index that matches no case leaves the slot unchanged and returns the current
        /// list.
        /// </summary>
        public List<ColumnSettingItem> Reset(int dataGridIndex)
        {
            // The cases compare against enum values cast to int, so dataGridIndex must use the
            // same numbering as Reference.DataName.
            switch (dataGridIndex)
            {
                case (int)Reference.DataName.武将:
                    this.DataArray[dataGridIndex] = new ColumnSettingBusyou().ColumnSettingList;
                    break;
                case (int)Reference.DataName.拠点:
                    this.DataArray[dataGridIndex] = new ColumnSettingKyoten().ColumnSettingList;
                    break;
                case (int)Reference.DataName.区画:
                    this.DataArray[dataGridIndex] = new ColumnSettingKukaku().ColumnSettingList;
                    break;
                case (int)Reference.DataName.勢力:
                    this.DataArray[dataGridIndex] = new ColumnSettingSeiryoku().ColumnSettingList;
                    break;
                case (int)Reference.DataName.軍団:
                    this.DataArray[dataGridIndex] = new ColumnSettingGundan().ColumnSettingList;
                    break;
                case (int)Reference.DataName.部隊:
                    this.DataArray[dataGridIndex] = new ColumnSettingButai().ColumnSettingList;
                    break;
                case (int)Reference.DataName.建物:
                    this.DataArray[dataGridIndex] = new ColumnSettingTatemono().ColumnSettingList;
                    break;
                case (int)Reference.DataName.家宝:
                    this.DataArray[dataGridIndex] = new ColumnSettingKahou().ColumnSettingList;
                    break;
                case (int)Reference.DataName.国人衆:
                    this.DataArray[dataGridIndex] = new ColumnSettingKokujin().ColumnSettingList;
                    break;
                case (int)Reference.DataName.施設:
                    this.DataArray[dataGridIndex] = new ColumnSettingShisetsu().ColumnSettingList;
                    break;
                case (int)Reference.DataName.政策:
                    this.DataArray[dataGridIndex] = new ColumnSettingSeisaku().ColumnSettingList;
                    break;
                case (int)Reference.DataName.戦法:
                    this.DataArray[dataGridIndex] = new ColumnSettingSenpou().ColumnSettingList;
                    break;
                case (int)Reference.DataName.特性:
                    this.DataArray[dataGridIndex] = new ColumnSettingTokusei().ColumnSettingList;
                    break;
                case (int)Reference.DataName.成長型:
                    this.DataArray[dataGridIndex] = new ColumnSettingSeichouType().ColumnSettingList;
                    break;
                case (int)Reference.DataName.国:
                    // For example, resetting the province grid yields 17 new items with ID and
                    // Index both running 0 to 16 again, whatever order or settings the previous
                    // list had.
                    this.DataArray[dataGridIndex] = new ColumnSettingKuni().ColumnSettingList;
                    break;
                case (int)Reference.DataName.地方:
                    this.DataArray[dataGridIndex] = new ColumnSettingChihou().ColumnSettingList;
                    break;
                case (int)Reference.DataName.要所:
                    this.DataArray[dataGridIndex] = new ColumnSettingYousyo().ColumnSettingList;
                    break;
                case (int)Reference.DataName.街道:
                    this.DataArray[dataGridIndex] = new ColumnSettingKaidou().ColumnSettingList;
                    break;
                case (int)Reference.DataName.効果:
                    this.DataArray[dataGridIndex] = new ColumnSettingKouka().ColumnSettingList;
                    break;
                case (int)Reference.DataName.方針:
                    this.DataArray[dataGridIndex] = new ColumnSettingHoushin().ColumnSettingList;
                    break;
                case (int)Reference.DataName.Param:
                    this.DataArray[dataGridIndex] = new ColumnSettingParam().ColumnSettingList;
                    break;
			}
            // For a negative or too large index no case matches, and this read throws
            // IndexOutOfRangeException.
            return this.DataArray[dataGridIndex];
        }
    }
}

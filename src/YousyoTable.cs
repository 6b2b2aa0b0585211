/*
 * Loads every Yousyo record of the game process whose Int32_28 is nonzero and serves lookups and
 * name lists over them. Construction creates one record per index, possibly in parallel, and keeps
 * the retained ones in ID order in DataArray. The same records are then reordered by KuniAddress
 * and ID to give each a 1-based SortIndex and to build two Kyoten name lists. Lookups scan
 * DataArray linearly and return sentinels when nothing matches. WriteDataToText exports the table
 * as Shift_JIS tab-separated text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Tool;
using System.IO;
using System.ComponentModel;
using System.Threading.Tasks;

namespace N14
{
    public class YousyoTable
    {
        public static int IndexTableAddress { get { return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.YOUSYO].BeginAddres; } }
        public static int Count { get { return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.YOUSYO].Count; } }
        public static int Size { get { return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.YOUSYO].Size; } }


        public Yousyo[] DataArray { get; set; }
        public string[] KyotenNameArray { get; set; }
        public string[] AllKyotenNameArray { get; set; }

        /// <summary>
        /// The index is a memory address; the result is null when no retained record has it,
        /// including records dropped for a zero Int32_28.
        /// </summary>
        public Yousyo this[int address]
        {
            get
            {
                return Array.Find(DataArray, d => d.Address == address);
            }
        }

        public int GetIndexByAddress(int address)
        {
            return Array.FindIndex(DataArray, (a) => a.Address == address);
        }

        public int GetIDByAddress(int address)
        {
            var target = Array.Find(DataArray, (a) => a.Address == address);
            if (target == null) return -1;
            return target.ID;
        }

        /// <summary>
        /// GetName and GetYomi fall back the same way: an unknown nonzero address comes back as
        /// eight hex digits and address 0 as an empty string.
        /// </summary>
        public string GetName(int address)
        {
            var target = Array.Find(DataArray, (a) => a.Address == address);
            if (target != null) return target.Name;
            if (address != 0) return address.ToString("X8");
            return string.Empty;
        }


        public string GetYomi(int address)
        {
            var target = Array.Find(DataArray, (a) => a.Address == address);
            if (target != null) return target.Yomi;
            if (address != 0) return address.ToString("X8");
            return string.Empty;
        }

        public int GetSortIndexByKyotenAddress(int kyotenAddress)
        {
            // Zero and negative inputs are returned unchanged, so they sort before every real
            // SortIndex, which starts at 1. An address with no matching record gives int.MinValue.
            if (kyotenAddress <= 0) return kyotenAddress;
            var target = Array.Find(DataArray, (a) => a.KyotenAddress == kyotenAddress);
            if (target != null) return target.SortIndex;
            return int.MinValue;
        }

        public string GetKuniNameByKyotenAddress(int kyotenAddress)
        {
            // Gives an empty string both for address 0 and for an address that no record points
            // to.
            if (kyotenAddress == 0) return string.Empty;
            var target = Array.Find(DataArray, (a) => a.KyotenAddress == kyotenAddress);
            if (target != null) return target.KuniName;
            return string.Empty;
        }

        public YousyoTable()
        {
            SetData(Reference.IsMultiThread);
        }

        private void SetData()
        {
            SetData(false);
        }

        private void SetData(bool isMultiThread)
        {
            {
                var arrayList = new List<Yousyo>();

                if (isMultiThread)
                {
                    // IDs are the raw indices, so dropped records leave gaps; sorting by ID after
                    // the parallel pass restores index order.
                    Parallel.For(0, Count, (i) =>
                      {
                          SetDataArray(ref arrayList, i);
                      });
                    arrayList.Sort((d1, d2) => d1.ID - d2.ID);
                }
                else
                {
                    for (var i = 0; i < Count; i++)
                    {
                        SetDataArray(ref arrayList, i);
                    }
                }
                // DataArray is copied before the list is reordered, so it keeps ID order. Both
                // hold the same Yousyo objects, so SortIndex values set below are visible through
                // DataArray.
                DataArray = arrayList.ToArray();

                arrayList.Sort((d1, d2) => d1.KuniAddress != d2.KuniAddress ? d1.KuniAddress - d2.KuniAddress : d1.ID - d2.ID);

                var nameArrayList = new List<string>();
                var allNameArrayList = new List<string>();

                for (var i = 0; i < arrayList.Count; i++)
                {

                    // AllKyotenNameArray takes every record with a nonzero KyotenType, and
                    // KyotenNameArray takes only the 城 type, both in Kuni order.
                    if (arrayList[i].KyotenType != 0)
                    {
                        allNameArrayList.Add(arrayList[i].KyotenName);
                    }

                    if ((int)Reference.SyozaiName.城 == arrayList[i].KyotenType)
                    {
                        nameArrayList.Add(arrayList[i].KyotenName);
                    }

                    // SortIndex is the 1-based position in Kuni-then-ID order; for example, the
                    // lowest-ID record of the lowest KuniAddress gets 1.
                    arrayList[i].SortIndex = i + 1;
                }


                // Each name list ends with one empty string after the names.
                nameArrayList.Add(string.Empty);
                KyotenNameArray = nameArrayList.ToArray();

                allNameArrayList.Add(string.Empty);
                AllKyotenNameArray = allNameArrayList.ToArray();


            }
        }

        private void SetDataArray(ref List<Yousyo> list, int i)
        {
            // Record i starts at FirstDataAddress + Size * i, the same layout the Tokusei table
            // uses.
            var address = Reference.IndexAddressTbl[(int)IndexAddressTable.Index.YOUSYO].FirstDataAddress + YousyoTable.Size * i;
            var data = new Yousyo(address, i);

            // Records whose Int32_28 is 0 are dropped entirely, so DataArray can be shorter than
            // Count.
            if (data.Int32_28 != 0)
            {
                data.PropertyChanged += new PropertyChangedEventHandler(Yousyo.OnPropertyChanged);

                lock (list)
                {
                    list.Add(data);
                }
            }
        }


        public void WriteDataToText(string fileName)
        {
            WriteDataToText(fileName, 0);
        }

        /// <summary>
        /// Type 0 writes a header row and each record's ToString; any other type writes raw
        /// BufToString rows with no header. The file is overwritten, not appended.
        /// </summary>
        public void WriteDataToText(string fileName, int type)
        {
            var sw = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));
            if (type == 0) sw.WriteLine(Yousyo.GetTitle());

            foreach (var data in DataArray)
            {
                if (type == 0)
                {
                    sw.WriteLine(data.ToString());
                }
                else
                {
                    sw.WriteLine(data.BufToString(type));
                }
            }
            sw.Close();
        }
    }
}

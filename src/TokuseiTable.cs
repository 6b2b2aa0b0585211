/*
 * Builds a list of Tokusei records located in the game process and answers lookups on it. The
 * constructor creates one Tokusei per index, each Size bytes after the previous one starting at
 * the table's FirstDataAddress, optionally in parallel. It keeps them in ID order in DataArray,
 * and NameArray holds their names in the same order. Lookup methods scan DataArray linearly by
 * Address, ID, Name or KaiTokuseiAddress and return a sentinel (null, -1, 0 or a formatted number)
 * when nothing matches. WriteDataToText writes every record as one tab-separated Shift_JIS line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Threading.Tasks;

namespace N14
{
    public class TokuseiTable
    {
        /// <summary>
        /// These three values are read from the Tokusei entry of Reference.IndexAddressTbl on every
        /// access, not cached, so they reflect that table at the moment of the call.
        /// </summary>
        public static int IndexTableAddress { get { return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.TOKUSEI].BeginAddres; } }
        public static int Count { get { return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.TOKUSEI].Count; } }
        public static int Size { get { return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.TOKUSEI].Size; } }

        public Tokusei[] DataArray { get; set; }
        public string[] NameArray { get; set; }

        /// <summary>
        /// The index is a memory address, not a position; the linear search returns null when no
        /// record has that Address.
        /// </summary>
        public Tokusei this[int address]
        {
            get
            {
                return Array.Find(DataArray, d => d.Address == address);
            }
        }

        /// <summary>
        /// Returns the position in DataArray, or -1 when no record has the address.
        /// </summary>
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
        /// Matches Name exactly and returns the first hit's Address; 0 means no match, the same
        /// value the other methods here use for no record.
        /// </summary>
        public int GetAddresByName(string name)
        {
            var target = Array.Find(DataArray, (a) => a.Name == name);
            if (target == null) return 0;
            return target.Address;
        }

        /// <summary>
        /// Falls back in two steps: an unknown nonzero address is shown as eight hex digits, e.g.
        /// 0x1A2B becomes 00001A2B, and only address 0 yields an empty string.
        /// </summary>
        public string GetName(int address)
        {
            var target = Array.Find(DataArray, (a) => a.Address == address);
            if (target != null) return target.Name;
            if (address != 0) return address.ToString("X8");
            return string.Empty;
        }

        /// <summary>
        /// Same fallback as GetName but keyed by ID, with an unknown ID shown in decimal; ID 0
        /// without a record gives an empty string.
        /// </summary>
        public string GetNameByID(int id)
        {
            var target = Array.Find(DataArray, (a) => a.ID == id);
            if (target != null) return target.Name;
            if (id != 0) return id.ToString();
            return string.Empty;
        }

        /// <summary>
        /// Returns null when no record has the ID.
        /// </summary>
        public Tokusei GetDataByID(int id)
        {
            var target = Array.Find(DataArray, (a) => a.ID == id);
            return target;
        }

        /// <summary>
        /// Reverse lookup: finds the record whose KaiTokuseiAddress points at the given address and
        /// returns that record's own Address. Input 0 returns 0 at once, so records with an empty
        /// KaiTokuseiAddress are never matched.
        /// </summary>
        public int GetJouiTokuseiAddresByAddress(int address)
        {
            if (address == 0) return address;
            var target = Array.Find(DataArray, (a) => a.KaiTokuseiAddress == address);
            if (target != null) return target.Address;
            return 0;
        }

        public TokuseiTable()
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
                var arrayList = new List<Tokusei>();

                if (isMultiThread)
                {
                    // Records are created concurrently and completion order is arbitrary, so the
                    // list is sorted by ID afterwards to put DataArray in ID order.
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
                DataArray = arrayList.ToArray();
            }

            {
                var nameArrayList = new List<string>();

                foreach (var d in DataArray)
                {
                    nameArrayList.Add(d.Name);
                }
                // The extra empty string gives NameArray one more entry than DataArray.
                nameArrayList.Add(string.Empty);
                NameArray = nameArrayList.ToArray();
            }
        }

        private void SetDataArray(ref List<Tokusei> list, int i)
        {
            // Record i starts at FirstDataAddress + Size * i; for example, with a Size of 0x20,
            // record 3 starts 0x60 bytes past the first.
            var address = Reference.IndexAddressTbl[(int)IndexAddressTable.Index.TOKUSEI].FirstDataAddress + TokuseiTable.Size * i;
            var data = new Tokusei(address, i);
            data.PropertyChanged += new PropertyChangedEventHandler(Tokusei.OnPropertyChanged);

            // List<T> is not thread-safe, so the add is locked for the parallel path.
            lock (list)
            {
                list.Add(data);
            }
        }

        public void WriteDataToText(string fileName)
        {
            WriteDataToText(fileName, 0);
        }

        /// <summary>
        /// Type 0 writes a header row from Tokusei.GetTitle followed by each record's ToString; any
        /// other type skips the header and writes BufToString(type). The file is overwritten, not
        /// appended.
        /// </summary>
        public void WriteDataToText(string fileName, int type)
        {
            var sw = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));
            if (type == 0) sw.WriteLine(Tokusei.GetTitle());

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

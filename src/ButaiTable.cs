/*
 * Builds an in-memory list of Butai records that sit back to back in the target process, one every
 * Size bytes from the table's first data address. It also offers lookups by address and a
 * Shift_JIS text export. The table geometry is read from entry 6 of Reference.IndexAddressTbl on
 * every access. The constructor loads all records at once, in parallel when
 * Reference.IsMultiThread is set, and hooks each record to Butai.OnPropertyChanged as it is
 * created. EditData and the exports then walk DataArray in ID order.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

#endregion

// ReSharper disable once CheckNamespace
namespace N14
{
    public class ButaiTable
    {
        public static int IndexTableAddress
        {
            get { return Reference.IndexAddressTbl[6].BeginAddres; }
        }

        public static int Count
        {
            get { return Reference.IndexAddressTbl[6].Count; }
        }

        public static int Size
        {
            get { return Reference.IndexAddressTbl[6].Size; }
        }

        public Butai[] DataArray { get; set; }

        /// <summary>
        ///     指定したアドレスの舞台を取得
        /// </summary>
        /// <param name="address">取得するクラスのアドレス</param>
        /// <returns>指定したアドレスと一致するクラス オブジェクト</returns>
        public Butai this[int address]
        {
            // Linear search on Address. It returns null when no record matches, and the first
            // match when two records share an address.
            get { return Array.Find(DataArray, d => d.Address == address); }
        }

        public int GetIndexByAddress(int address)
        {
            // Returns -1 when no record has this address.
            return Array.FindIndex(DataArray, d => d.Address == address);
        }

        public int GetIDByAddress(int address)
        {
            Butai data = Array.Find(DataArray, d => d.Address == address);
            return data == null ? -1 : data.ID;
        }

        public string GetNameByAddress(int address)
        {
            // Address 0 is treated as "no reference" and gives an empty string before any search
            // is made.
            if (address == 0)
                return string.Empty;
            Butai data = Array.Find(DataArray, d => d.Address == address);
            // A nonzero address that matches no record comes back as eight hex digits; for
            // example, 0x00A1B2C0 gives "00A1B2C0".
            return data != null ? data.Name : address.ToString("X8");
        }

        public ButaiTable()
        {
            // The whole table is read during construction, so a ButaiTable is complete as soon as
            // it exists.
            SetData(Reference.IsMultiThread);
        }

        private void SetData()
        {
            SetData(false);
        }

        private void SetData(bool isMultiThread)
        {
            var list = new List<Butai>();

            if (isMultiThread)
            {
                // Parallel.For adds records in no fixed order. That is why SetDataArray takes a
                // lock and why the list is sorted by ID (the loop index) afterwards; the
                // sequential branch already produces ID order.
                Parallel.For(0, Count, i => { SetDataArray(ref list, i); });
                list.Sort((d1, d2) => d1.ID - d2.ID);
            }
            else
            {
                for (int i = 0; i < Count; i++)
                    SetDataArray(ref list, i);
            }
            DataArray = list.ToArray();
        }

        private void SetDataArray(ref List<Butai> list, int i)
        {
            // Records are contiguous. With FirstDataAddress 0x1000 and Size 0x40, index 3 sits at
            // 0x1000 + 0x40*3 = 0x10C0.
            int addr = Reference.IndexAddressTbl[6].FirstDataAddress + Size * i;

            var butai = new Butai(addr, i);
            // Each record is wired to the static handler before it is published in the list.
            butai.PropertyChanged += Butai.OnPropertyChanged;
            // List<T>.Add is not thread-safe, and this lock serialises adds coming from the
            // parallel loop.
            lock (list)
                list.Add(butai);
        }

        public void EditData()
        {
            // Asks each record, in ID order, to apply its own EditData.
            foreach (Butai butai in DataArray)
                butai.EditData();
        }

        public void WriteDataToText(string fileName)
        {
            WriteDataToText(fileName, 0);
        }

        public void WriteDataToText(string fileName, int type)
        {
            // Overwrites any existing file. Type 0 writes a header row followed by ToString rows;
            // any other type writes BufToString(type) rows with no header.
            var sw = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));

            if (type == 0)
                sw.WriteLine(Butai.GetTitle());
            foreach (Butai butai in DataArray)
            {
                if (type == 0)
                    sw.WriteLine(butai.ToString());
                else
                    sw.WriteLine(butai.BufToString(type));
            }
            sw.Close();
        }
    }
}

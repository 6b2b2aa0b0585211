/*
 * Loads every Chihou record by reading a table of 4-byte pointers from the target process and
 * constructing one Chihou per pointer. It then offers lookups by address and a Shift_JIS text
 * export. The table geometry comes from entry 15 of Reference.IndexAddressTbl. Each record's ID is
 * its position in the pointer table, not a value read from the record.
 */
#region

using System;
using System.IO;
using System.Text;

#endregion

// ReSharper disable once CheckNamespace
namespace N14
{
    public class ChihouTable
    {
        public static int IndexTableAddress
        {
            get { return Reference.IndexAddressTbl[15].BeginAddres; }
        }

        public static int Count
        {
            get { return Reference.IndexAddressTbl[15].Count; }
        }

        public static int Size
        {
            get { return Reference.IndexAddressTbl[15].Size; }
        }

        public Chihou[] DataArray { get; set; }

        /// <summary>
        ///     指定したアドレスのオブジェクトを取得
        /// </summary>
        /// <param name="address">取得するクラスのアドレス</param>
        /// <returns>指定したアドレスと一致するクラス オブジェクト</returns>
        public Chihou this[int address]
        {
            // Linear search. It returns null when no record has this address.
            get { return Array.Find(DataArray, d => d.Address == address); }
        }

        public int GetIndexByAddress(int address)
        {
            return Array.FindIndex(DataArray, d => d.Address == address);
        }

        public int GetIDByAddress(int address)
        {
            Chihou data = Array.Find(DataArray, d => d.Address == address);
            // Returns -1 for an unknown address.
            return data == null ? -1 : data.ID;
        }

        public string GetName(int address)
        {
            // A matching record gives its Name. Otherwise a nonzero address gives eight hex digits
            // and 0 gives an empty string.
            Chihou data = Array.Find(DataArray, d => d.Address == address);
            if (data != null) return data.Name;
            return address != 0 ? address.ToString("X8") : string.Empty;
        }

        public ChihouTable()
        {
            SetData();
        }

        private void SetData()
        {
            DataArray = new Chihou[Count];
            // A single read fetches all Count pointers at 4 bytes each. A Count of 0 yields an
            // empty array.
            byte[] indexBuf = Tool.Debug.ReadProcessMemory(
                Process.Handle,
                IndexTableAddress,
                4*Count);

            for (int i = 0; i < Count; i++)
            {
                // Pointer i is decoded from offset 4*i in machine byte order. Constructing the
                // Chihou reads that record's memory immediately.
                int addr = BitConverter.ToInt32(indexBuf, 4*i);
                DataArray[i] = new Chihou(addr, i);
            }
        }

        public void WriteDataToText(string fileName)
        {
            WriteDataToText(fileName, 0);
        }

        public void WriteDataToText(string fileName, int type)
        {
            // Overwrites the file. Type 0 adds the header and uses ToString; other types dump
            // BufToString(type) rows without a header.
            var sw = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));

            if (type == 0)
                sw.WriteLine(Chihou.GetTitle());
            foreach (Chihou candidate in DataArray)
            {
                if (type == 0)
                    sw.WriteLine(candidate.ToString());
                else
                    sw.WriteLine(candidate.BufToString(type));
            }
            sw.Close();
        }
    }
}

/*
 * Collects all Data11 records by reading a table of 4-byte pointers from the target process, found
 * through entry 11 of Reference.IndexAddressTbl, and exports them to Shift_JIS text. DataArray is
 * private, so lookups go only through the indexer and the address helpers, each a linear search on
 * Address.
 */
using System;
using System.IO;
using System.Text;


// ReSharper disable once CheckNamespace
namespace N14
{
    public class Data11Table
    {
        public static int IndexTableAddress
        {
            get
            {
                return Reference.IndexAddressTbl[11].BeginAddres;
            }
        }

        public static int Count
        {
            get { return Reference.IndexAddressTbl[11].Count; }
        }

        public static int Size
        {
            get { return Reference.IndexAddressTbl[11].Size; }
        }

        private Data11[] DataArray { get; set; }

        /// <summary>
        ///     指定したアドレスのオブジェクトを取得
        /// </summary>
        /// <param name="address">取得するクラスのアドレス</param>
        /// <returns>指定したアドレスと一致するクラス オブジェクト</returns>
        public Data11 this[int address]
        {
            // Gives null when no record matches. If two records share an address, the first one
            // wins.
            get { return Array.Find(DataArray, d => d.Address == address); }
        }

        public int GetIndexByAddress(int address)
        {
            return Array.FindIndex(DataArray, d => d.Address == address);
        }

        public int GetIDByAddress(int address)
        {
            Data11 data = Array.Find(DataArray, d => d.Address == address);
            // Returns -1 for an unknown address. Otherwise it returns the record's position in the
            // pointer table.
            return data == null ? -1 : data.ID;
        }

        public Data11Table()
        {
            SetData();
        }

        private void SetData()
        {
            DataArray = new Data11[Count];
            // Fetches all Count pointers, 4 bytes each, in one read before building any record.
            byte[] IndexBuf = Tool.Debug.ReadProcessMemory(
                Process.Handle,
                IndexTableAddress,
                4*Count);

            for (int i = 0; i < Count; i++)
            {
                // The pointer for index i is the int32 at offset 4*i; i = 2 reads offset 8.
                int addr = BitConverter.ToInt32(IndexBuf, 4*i);
                DataArray[i] = new Data11(addr, i);
            }
        }

        public void WriteDataToText(string fileName)
        {
            WriteDataToText(fileName, 0);
        }

        public void WriteDataToText(string fileName, int type)
        {
            // Replaces any existing file. The header row is written only for type 0.
            var sw = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));

            if (type == 0)
                sw.WriteLine(Data11.GetTitle());
            foreach (Data11 candidate in DataArray)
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

/*
 * Builds the table of Data29 records for index table 29 of the game and writes it to text files.
 * The location, entry count and record size all come from Reference.IndexAddressTbl[29]. SetData
 * reads the index's pointer array in one call and constructs a Data29 for each pointer, and each
 * record reads its own bytes. Address-based lookups scan the array in order. WriteDataToText
 * either writes a decoded table with a header or writes raw byte rows.
 */
namespace N14
{
    using System;
    using System.IO;
    using System.Text;

    public class Data29Table
    {
        /// <summary>
        /// Fetched from Reference.IndexAddressTbl[29] each time, not stored.
        /// </summary>
        public static int IndexTableAddress
        {
            get
            {
                return Reference.IndexAddressTbl[29].BeginAddres;
            }
        }

        public static int Count
        {
            get
            {
                return Reference.IndexAddressTbl[29].Count;
            }
        }

        public static int Size
        {
            get
            {
                return Reference.IndexAddressTbl[29].Size;
            }
        }

        private Data29[] DataArray { get; set; }

        /// <summary>
        /// Finds the record whose memory address matches; returns null when no record matches.
        /// </summary>
        public Data29 this[int address]
        {
            get
            {
                return Array.Find(
                    DataArray,
                    d => d.Address == address);
            }
        }

        public int GetIndexByAddress(int address)
        {
            return Array.FindIndex(
                DataArray,
                d => d.Address == address);
        }

        /// <summary>
        /// Returns -1 for an unknown address; otherwise the ID, which is the record's position in
        /// the index.
        /// </summary>
        public int GetIDByAddress(int address)
        {
            Data29 d29 = Array.Find(
                DataArray,
                d => d.Address == address);

            if (d29 == null)
            {
                return -1;
            }

            return d29.ID;
        }

        /// <summary>
        /// Reading starts here, so Process.Handle must already be valid when the table is created.
        /// </summary>
        public Data29Table()
        {
            SetData();
        }

        private void SetData()
        {
            DataArray = new Data29[Count];

            // The pointer array is 4 * Count bytes long; for Count = 4 the read is 16 bytes, and
            // entry 3 is taken from bytes 12 to 15.
            byte[] buf = Tool.Debug.ReadProcessMemory(
                            Process.Handle,
                            IndexTableAddress,
                            4 * Count);

            for (int i = 0; i < Count; i++)
            {
                // 2byteに2回アクセスしない事
                int address = BitConverter.ToInt32(buf, 4 * i);
                DataArray[i] = new Data29(address, i);
            }
        }

        public void WriteDataToText(string fileName)
        {
            WriteDataToText(fileName, 0);
        }

        /// <summary>
        /// With type 0, a header from Data29.GetTitle precedes rows that include resolved officer
        /// names. With any other type, only BufToString rows are written. The file is rewritten
        /// from scratch in Shift_JIS.
        /// </summary>
        public void WriteDataToText(string fileName, int type)
        {
            var sw = new StreamWriter(
                        fileName, false, Encoding.GetEncoding("shift_jis"));

            if (type == 0)
            {
                sw.WriteLine(Data29.GetTitle());
            }

            foreach (var d in DataArray)
            {
                if (type == 0)
                {
                    sw.WriteLine(d.ToString());
                }
                else
                {
                    sw.WriteLine(d.BufToString(type));
                }
            }

            sw.Close();
        }
    }
}

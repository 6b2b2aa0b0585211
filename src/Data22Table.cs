/*
 * Loads every Data22 record of index table 22 from the running game and exports them as text. The
 * table's start address, entry count and record size come from Reference.IndexAddressTbl[22]. The
 * constructor reads the table's array of 32-bit pointers in one call and creates one Data22 per
 * pointer, giving it the pointer's position as its ID. Lookups by record address search that array
 * linearly. WriteDataToText writes either a labeled, decoded table or raw byte rows.
 */
namespace N14
{
    using System;
    using System.IO;
    using System.Text;

    public class Data22Table
    {
        /// <summary>
        /// These three values are read from Reference.IndexAddressTbl on every access, so they
        /// follow whatever that table holds at the moment of the call.
        /// </summary>
        public static int IndexTableAddress
        {
            get
            {
                return Reference.IndexAddressTbl[22].BeginAddres;
            }
        }

        public static int Count
        {
            get
            {
                return Reference.IndexAddressTbl[22].Count;
            }
        }

        public static int Size
        {
            get
            {
                return Reference.IndexAddressTbl[22].Size;
            }
        }

        private Data22[] DataArray { get; set; }

        /// <summary>
        /// Searches by the record's memory address, not by position, and returns null when no entry
        /// has that address, so callers must check before use.
        /// </summary>
        public Data22 this[int address]
        {
            get
            {
                return Array.Find(
                    DataArray,
                    d => d.Address == address);
            }
        }

        /// <summary>
        /// Returns -1 when the address is absent. SetData gives each entry its array position as
        /// ID, so for a present address this and GetIDByAddress return the same number.
        /// </summary>
        public int GetIndexByAddress(int address)
        {
            return Array.FindIndex(
                DataArray,
                d => d.Address == address);
        }

        public int GetIDByAddress(int address)
        {
            Data22 d22 = Array.Find(
                DataArray,
                d => d.Address == address);

            if (d22 == null)
            {
                return -1;
            }

            return d22.ID;
        }

        /// <summary>
        /// Reads the process during construction, so Process.Handle must already refer to the game;
        /// the table is a snapshot and is not refreshed.
        /// </summary>
        public Data22Table()
        {
            SetData();
        }

        private void SetData()
        {
            // Each index entry is a 4-byte pointer, so Count entries take 4 * Count bytes. For
            // Count = 3 the read is 12 bytes, and entry 2 comes from bytes 8 to 11.
            DataArray = new Data22[Count];

            byte[] buf = Tool.Debug.ReadProcessMemory(
                            Process.Handle,
                            IndexTableAddress,
                            4 * Count);

            for (int i = 0; i < Count; i++)
            {
                // 2byteに2回アクセスしない事
                int address = BitConverter.ToInt32(buf, 4 * i);
                // The loop index becomes the ID, so IDs run from 0 to Count - 1 in table order.
                DataArray[i] = new Data22(address, i);
            }
        }

        public void WriteDataToText(string fileName)
        {
            WriteDataToText(fileName, 0);
        }

        /// <summary>
        /// Type 0 writes a header from Data22.GetTitle followed by decoded rows. Any other type
        /// writes only BufToString rows with no header. An existing file is overwritten, and
        /// Shift_JIS is used so the Japanese header text is stored in that code page.
        /// </summary>
        public void WriteDataToText(string fileName, int type)
        {
            var sw = new StreamWriter(
                        fileName, false, Encoding.GetEncoding("shift_jis"));

            if (type == 0)
            {
                sw.WriteLine(Data22.GetTitle());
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

/*
 * Loads the records of index table 28 from the running game and exports them. Start address, entry
 * count and record size are taken from Reference.IndexAddressTbl[28]. The constructor reads the
 * pointer array once, then builds a Data28 for each pointer, and each Data28 reads its own Size
 * bytes. Lookup members find records by their memory address. WriteDataToText chooses between a
 * decoded table with a header and headerless raw byte rows.
 */
namespace N14
{
    using System;
    using System.IO;
    using System.Text;

    public class Data28Table
    {
        /// <summary>
        /// Not cached; each access goes back to Reference.IndexAddressTbl[28].
        /// </summary>
        public static int IndexTableAddress
        {
            get
            {
                return Reference.IndexAddressTbl[28].BeginAddres;
            }
        }

        public static int Count
        {
            get
            {
                return Reference.IndexAddressTbl[28].Count;
            }
        }

        public static int Size
        {
            get
            {
                return Reference.IndexAddressTbl[28].Size;
            }
        }

        private Data28[] DataArray { get; set; }

        /// <summary>
        /// Linear search on record address; yields null for an address that is not in the table.
        /// </summary>
        public Data28 this[int address]
        {
            get
            {
                return Array.Find(
                    DataArray,
                    d => d.Address == address);
            }
        }

        /// <summary>
        /// -1 means not found; otherwise the result equals the record's ID, because IDs are
        /// assigned from array positions.
        /// </summary>
        public int GetIndexByAddress(int address)
        {
            return Array.FindIndex(
                DataArray,
                d => d.Address == address);
        }

        public int GetIDByAddress(int address)
        {
            Data28 d28 = Array.Find(
                DataArray,
                d => d.Address == address);

            if (d28 == null)
            {
                return -1;
            }

            return d28.ID;
        }

        /// <summary>
        /// The game process must be open before construction, because every record is read right
        /// away.
        /// </summary>
        public Data28Table()
        {
            SetData();
        }

        private void SetData()
        {
            DataArray = new Data28[Count];

            // Reads Count pointers of 4 bytes each in a single call; with Count = 5 that is 20
            // bytes, and pointer i starts at byte 4 * i.
            byte[] buf = Tool.Debug.ReadProcessMemory(
                            Process.Handle,
                            IndexTableAddress,
                            4 * Count);

            for (int i = 0; i < Count; i++)
            {
                // 2byteに2回アクセスしない事
                int address = BitConverter.ToInt32(buf, 4 * i);
                // Passing i as the ID keeps IDs equal to positions in the game's index table.
                DataArray[i] = new Data28(address, i);
            }
        }

        public void WriteDataToText(string fileName)
        {
            WriteDataToText(fileName, 0);
        }

        /// <summary>
        /// Type 0 writes the Data28.GetTitle header and the decoded rows. Type 1 writes hex byte
        /// rows and other values write decimal byte rows, both without a header. The target file is
        /// replaced, and the text is encoded as Shift_JIS.
        /// </summary>
        public void WriteDataToText(string fileName, int type)
        {
            var sw = new StreamWriter(
                        fileName, false, Encoding.GetEncoding("shift_jis"));

            if (type == 0)
            {
                sw.WriteLine(Data28.GetTitle());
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

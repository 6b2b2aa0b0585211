/*
 * Holds a snapshot of one Data29 record read from the game process and formats it for export.
 * Besides the four MAGIC bytes, it reads a 32-bit officer address at offset 4 and resolves it to a
 * name through Reference.BusyouNameTbl, so exported rows show a name instead of a pointer. The
 * header from GetTitle and the rows from ToString both put the name column after MAGIC and then
 * list the bytes from offset 8 onward. BufToString dumps every byte from offset 0 without
 * decoding.
 */
namespace N14
{
    using System;

    public class Data29
    {
        public byte[] Buf { get; private set; }

        public int ID { get; private set; }

        public int Address { get; private set; }
        
        public string Magic
        {
            get
            {
                return BitConverter.ToString(Buf, 0, 4);
            }
        }

        /// <summary>
        /// Occupies bytes 4 to 7, which is why the byte columns in GetTitle and ToString start at
        /// offset 8.
        /// </summary>
        public int BusyouAddress
        {
            get
            {
                return BitConverter.ToInt32(Buf, 4);
            }
        }

        public string BusyouName
        {
            get
            {
                // Looked up again on every read, so the result depends on the current contents of
                // Reference.BusyouNameTbl.
                return Reference.BusyouNameTbl.GetSeiAndHonmyou(BusyouAddress);
            }
        }

        public Data29(int address, int id)
        {
            ID = id;
            Address = address;
            SetData();
        }

        private void SetData()
        {
            // The read happens once in the constructor; the record is not refreshed afterwards.
            Buf = Tool.Debug.ReadProcessMemory(Process.Handle, Address, Data29Table.Size);
        }

        public static string GetTitle()
        {
            string s = string.Empty;

            char tab = '\t';

            s = s + "ID" + tab;
            s = s + "アドレス" + tab;
            s = s + "MAGIC" + tab;
            s = s + "武将" + tab;

            // Offsets print as two-digit hex, so the first byte column is headed 08 and offset 16
            // is headed 10.
            for (int i = 8; i < Data29Table.Size; i++)
            {
                s = s + i.ToString("X2") + tab;
            }

            // 最後の\tトリム
            s = s.Remove(s.Length - 1);
            return s;
        }

        public override string ToString()
        {
            string s = string.Empty;

            String tab = "\t";

            s = s + ID.ToString() + tab;
            s = s + string.Format("{0:X8}", Address) + tab;
            s = s + Magic + tab;
            s = s + BusyouName + tab;
            for (int i = 8; i < Buf.Length; i++)
            {
                // Unlike Data28, zero bytes print as 00 rather than an empty cell, so every cell
                // in this part of the row is filled.
                s = s + Buf[i].ToString("X2") + tab;
            }

            // 最後の\tトリム
            s = s.Remove(s.Length - 1);
            return s;
        }

        public string BufToString(int type)
        {
            string s = string.Empty;
            char tab = '\t';

            s = s + ID.ToString() + tab;
            s = s + string.Format("{0:X8}", Address) + tab;

            // Type 1 gives two hex digits per byte and any other type gives decimal, so a byte of
            // 10 becomes 0A or 10.
            foreach (var b in Buf)
            {
                if (type == 1)
                {
                    s = s + string.Format("{0:X2}", b) + tab;
                }
                else
                {
                    s = s + b.ToString() + tab;
                }
            }

            // 最後の\tトリム
            s = s.Remove(s.Length - 1);
            return s;
        }
    }
}

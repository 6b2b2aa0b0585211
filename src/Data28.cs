/*
 * Holds a snapshot of one Data28 record. The constructor reads Data28Table.Size bytes of the game
 * process at Address into Buf, and the text methods turn that copy into tab-separated rows.
 * Nothing is written back and the bytes are never re-read, so the values are those at construction
 * time. GetTitle produces the header that ToString's columns follow: ID, hex address, the first
 * four bytes as MAGIC, then one column per byte from offset 4.
 */
namespace N14
{
    using System;

    public class Data28
    {
        public byte[] Buf { get; private set; }

        public int ID { get; private set; }

        public int Address { get; private set; }
        
        /// <summary>
        /// Shows bytes 0 to 3 as hex pairs joined by dashes, in the form XX-XX-XX-XX.
        /// </summary>
        public string Magic
        {
            get
            {
                return BitConverter.ToString(Buf, 0, 4);
            }
        }

        public Data28(int address, int id)
        {
            ID = id;
            Address = address;
            SetData();
        }

        private void SetData()
        {
            // Buf is this object's only copy of the record, and every other member reads from it.
            Buf = Tool.Debug.ReadProcessMemory(Process.Handle, Address, Data28Table.Size);
        }

        /// <summary>
        /// Labels each byte column with its offset in two-digit hex, so offset 10 is headed 0A. The
        /// header must start at offset 4 because ToString starts its byte columns there.
        /// </summary>
        public static string GetTitle()
        {
            string s = string.Empty;

            char tab = '\t';

            s = s + "ID" + tab;
            s = s + "アドレス" + tab;
            s = s + "MAGIC" + tab;

            for (int i = 4; i < Data28Table.Size; i++)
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
            for (int i = 4; i < Buf.Length; i++)
            {
                // A zero byte gives an empty cell but still adds the tab, so every row keeps one
                // column per byte and stays aligned with the header.
                s = s + ((Buf[i] != 0) ? Buf[i].ToString("X2") + tab : tab);
            }

            // 最後の\tトリム
            s = s.Remove(s.Length - 1);
            return s;
        }

        /// <summary>
        /// Type 1 prints each byte as two hex digits and any other value prints it in decimal, so a
        /// byte of 255 becomes FF or 255. This dump covers the whole buffer from offset 0,
        /// including the MAGIC bytes.
        /// </summary>
        public string BufToString(int type)
        {
            string s = string.Empty;
            String tab = "\t";

            s = s + ID.ToString() + tab;
            s = s + string.Format("{0:X8}", Address) + tab;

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

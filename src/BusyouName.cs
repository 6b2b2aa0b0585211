/*
 * Reads each officer's raw name record from the game process and derives display names and
 * readings from fixed byte ranges. BusyouNameTable reads a table of 32-bit record addresses, then
 * builds one BusyouName per entry in parallel, with the index as the ID. Each BusyouName computes
 * its real name (Honmyou), common name (Tsuusyou) and lookup key once, in its constructor. The
 * table answers name queries by record address, returning an empty string for address 0 and eight
 * hex digits for an unknown address, and it exports the records as tab-separated Shift-JIS text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;

using Tool;

namespace N14
{
    /// <summary>
    /// A class that manages the name of an officer.
    /// </summary>
    public class BusyouName
    {
        /// <summary>
        /// Officer name data
        /// </summary>
        public byte[] Buf { get; private set; }

        /// <summary>
        /// Officer ID
        /// </summary>
        public int ID { get; private set; }

        /// <summary>
        /// Officer address
        /// </summary>
        public int Address { get; private set; }

        #region Prpperty
        /// <summary>
        /// Surname of the officer
        /// </summary>
        public string Sei { get { return Text.BytesToString(Buf, 4,
            11); } }

        /// <summary>
        /// Given name of the officer
        /// </summary>
        public string Mei { get { return Text.BytesToString(Buf, 15,
            11); } }

        /// <summary>
        /// Reading of the officer's surname
        /// </summary>
        public string SeiYomi { get { return Text.BytesToString(Buf, 26,
            19); } }

        /// <summary>
        /// Reading of the officer's given name
        /// </summary>
        public string MeiYomi { get { return Text.BytesToString(Buf, 45,
            19); } }

        /// <summary>
        /// Second given name of the officer
        /// </summary>
        public string Mei2 { get { return Text.BytesToString(Buf, 217,
            19); } }

        /// <summary>
        /// Reading of the officer's second given name
        /// </summary>
        public string Mei2Yomi { get { return Text.BytesToString(Buf, 228,
            20); } }

        /// <summary>
        /// Full name of the officer
        /// </summary>
        public string SeiMei { get { return Sei + Mei; } }

        /// <summary>
        /// Reading of the officer's full name
        /// </summary>
        public string SeiMeiYomi { get { return SeiYomi + " " + MeiYomi; } }

        /// <summary>
        /// Full name of the officer
        /// Second given name if there is one, otherwise the given name
        /// </summary>
        public string SeiMei2 { get {
            // When there is a second given name, it takes the place of the given name; otherwise
            // this equals SeiMei.
            return string.IsNullOrEmpty(Mei2) ? Sei + Mei : Sei + Mei2; } }

        /// <summary>
        /// Reading of the officer's full name
        /// Second given name if there is one, otherwise the given name
        /// </summary>
        public string SeiMei2Yomi
        {
            get
            {
                // Readings are joined with a space, while the written names are joined without
                // one.
                return String.IsNullOrEmpty(Mei2Yomi) ? SeiYomi + " " + MeiYomi : SeiYomi + " " + Mei2Yomi;
            }
        }

        /// <summary>
        /// 本名
        /// </summary>
        public string Honmyou { get; private set; }

        /// <summary>
        /// 本名読み
        /// </summary>
        public string HonmyouYomi { get; private set; }

        /// <summary>
        /// 通称
        /// </summary>
        public string Tsuusyou { get; private set; }

        /// <summary>
        /// 通称読み
        /// </summary>
        public string TsuusyouYomi { get; private set; }

        /// <summary>
        /// Surname plus Honmyou, set once in the constructor; GetAddressBySeiAndHonmyou matches on
        /// this value.
        /// </summary>
        public string SeiAndHonmyou { get; private set; }
        #endregion

        /// <param name="address"></param>
        /// <param name="id"></param>
        public BusyouName(int address, int id)
        {
            this.ID = id;
            this.Address = address;
            // Reads 248 bytes. Sei comes from offset 4, Mei from 15, SeiYomi from 26, MeiYomi from
            // 45, Mei2 from 217 and Mei2Yomi from 228.
            this.Buf = Debug.ReadProcessMemory(
                Process.Handle,
                Address,
                248);

            // With a second given name, Honmyou is Mei2 and Tsuusyou is Mei. Without one, Honmyou
            // is Mei and Tsuusyou is empty. For example, Mei "A" with Mei2 "B" gives Honmyou "B"
            // and Tsuusyou "A".
            Honmyou = String.IsNullOrEmpty(Mei2) ? Mei : Mei2;
            HonmyouYomi = String.IsNullOrEmpty(Mei2Yomi) ? MeiYomi : Mei2Yomi;
            Tsuusyou = String.IsNullOrEmpty(Mei2) ? String.Empty : Mei;
            TsuusyouYomi = String.IsNullOrEmpty(Mei2Yomi) ? String.Empty : MeiYomi;
            SeiAndHonmyou = Sei + Honmyou;
        }

        /// <summary>
        /// The column names match, in order, the eight fields that ToString writes.
        /// </summary>
        public static string GetTitle()
        {
            string str = String.Empty;
            char delim = '\t'; // ASCII文字コードの制御文字HT

            str = str + "ID" + delim;
            str = str + "アドレス" + delim;
            str = str + "姓名" + delim;
            str = str + "姓名読み" + delim;
            str = str + "名2" + delim;
            str = str + "名2読み" + delim;
            str = str + "本名" + delim;
            str = str + "通称" + delim;

            // Every field is followed by a tab, so the last character is dropped to remove the
            // trailing delimiter.
            str = str.Remove(str.Length - 1);

            return str;
        }

        public override string ToString()
        {
            string str = String.Empty;
            char delim = '\t'; // ASCII文字コードの制御文字HT

            str = str + ID.ToString() + delim;
            // The address is written as eight uppercase hex digits, zero-padded.
            str = str + String.Format("{0:X8}", Address) + delim;
            str = str + SeiMei + delim;
            str = str + SeiMeiYomi + delim;
            str = str + Mei2 + delim;
            str = str + Mei2Yomi + delim;
            str = str + Honmyou + delim;
            str = str + Tsuusyou + delim;

            str = str.Remove(str.Length - 1);

            return str;
        }

        /// <summary>
        /// A row holds the ID, the address, and then all 248 bytes of Buf as two-digit hex values,
        /// separated by tabs.
        /// </summary>
        public string BufToString()
        {
            string str = String.Empty;
            char delim = '\t'; // ASCII文字コードの制御文字HT

            str = str + ID.ToString() + delim;
            str = str + String.Format("{0:X8}", Address) + delim;

            foreach (byte b in Buf)
            {
                str = str + String.Format("{0:X2}", b) + delim;
            }

            str = str.Remove(str.Length - 1);

            return str;
        }
    }

    /// <summary>
    /// A class that manages the list of officer names.
    /// </summary>
    public class BusyouNameTable
    {
        /// <summary>
        /// Type of name
        /// </summary>
        public enum NameType : uint
        {
            /// <summary>
            /// These select which form GetNameByAddress returns: TSUUSYOU gives SeiMei and HONMYOU
            /// gives SeiMei2.
            /// </summary>
            TSUUSYOU = 0,
            HONMYOU = 1
        }
        /// <summary>
        /// address of the officer name list
        /// </summary>
        public static int IndexTableAddress { get { return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.BUSYOU].BeginAddres; } }

        /// <summary>
        /// The number of officer names
        /// </summary>
        public static int Count { get { return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.BUSYOU].Count; } }

        /// <summary>
        /// Officer data size
        /// </summary>
        public static int Size { get { return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.BUSYOU].Size; } }

        /// <summary>
        /// Manage the list of officer names
        /// </summary>
        private BusyouName[] DataArray { get; set; }

        /// <summary>
        /// Officer name data at the address
        /// </summary>
        public BusyouName this[int address]
        {
            get
            {
                // Returns the first record at the address, or null.
                return Array.Find(DataArray, (d) => d.Address == address);
            }
        }
        /// <summary>
        /// The constructor reads every name record from the process immediately.
        /// </summary>
        public BusyouNameTable()
        {
            SetData();
        }

        public int GetAddressBySeiAndHonmyou(string seiAndHonmyou)
        {
            // An empty or null key returns 0, the same value as "not found".
            if (String.IsNullOrEmpty(seiAndHonmyou)) return 0;

            // If several officers share a key, the first one in index order wins.
            BusyouName b  = Array.Find(DataArray, (d) => d.SeiAndHonmyou == seiAndHonmyou);

            if (b != null)
            {
                return b.Address;
            }

            return 0;
        }

        /// <summary>
        /// Index of the officer name data at the address
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public int GetIndexByAddress(int address)
        {
            return Array.FindIndex(DataArray, (d) => d.Address == address);
        }

        /// <summary>
        /// Officer ID at the address
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public int GetIDByAddress(int address)
        {
            BusyouName bs = Array.Find(DataArray, (d) => d.Address == address);

            if (bs == null)
                return -1 ;
            else
            	return bs.ID;
        }

        /// <summary>
        /// Defaults to TSUUSYOU, that is, surname plus Mei.
        /// </summary>
        public string GetNameByAddress(int address)
        {
            return GetNameByAddress(address, NameType.TSUUSYOU);
        }

        public string GetNameByAddress(int address, NameType nameType)
        {
            // Address 0 gives an empty string. An address with no record gives its eight-digit hex
            // text instead of a name.
            if (address == 0) return String.Empty;

            string str = String.Empty;

            BusyouName bsn = Array.Find(DataArray, (d) => d.Address == address);

            if(bsn != null)
            {
                switch (nameType)
                {
                    case NameType.TSUUSYOU:
                        str = bsn.SeiMei;
                        break;
                    case NameType.HONMYOU:
                        str = bsn.SeiMei2;
                        break;
                }

            }
            else
            {
                str = address.ToString("X8");
            }
            return str;
        }


        /// <summary>
        /// Unlike SeiMeiYomi, the Yomi variant below joins its parts with no space.
        /// </summary>
        public string GetSeiAndHonmyou(int address)
        {
            if (address == 0) return String.Empty;

            BusyouName b = Array.Find(DataArray, (d) => d.Address == address);

            if (b != null)
            {
                return b.Sei + b.Honmyou;
            }

            return address.ToString("X8");
        }

        public string GetSeiAndHonmyouYomi(int address)
        {
            if (address == 0) return String.Empty;

            BusyouName b = Array.Find(DataArray, (d) => d.Address == address);

            if(b != null)
            {
                return b.SeiYomi + b.HonmyouYomi;
            }

            return address.ToString("X8");
        }

        public string GetTsuusyou(int address)
        {
            if (address == 0) return String.Empty;

            BusyouName b = Array.Find(DataArray, (d) => d.Address == address);

            if (b != null)
            {
                return b.Tsuusyou;
            }

            return address.ToString("X8");
        }

        public string GetTsuusyouYomi(int address)
        {
            if (address == 0) return String.Empty;

            BusyouName b = Array.Find(DataArray, (d) => d.Address == address);

            if (b != null)
            {
                return b.TsuusyouYomi;
            }

            return address.ToString("X8");
        }

        /// <summary>
        /// メモリからデータを読む
        /// </summary>
        private void SetData()
        {
            // Both the slot count and the read length come from Count: 4 * Count bytes, one 32-bit
            // address per officer.
            DataArray = new BusyouName[Count];
            byte[] indexTbl = Debug.ReadProcessMemory(Process.Handle, BusyouTable.IndexTableAddress, 4 * Count);

            // Each iteration writes only its own slot, DataArray[i], so the parallel loop needs no
            // lock.
            System.Threading.Tasks.Parallel.For(0, BusyouTable.Count,
                (i) =>
                {
                    // Entry i is the address of officer i's name record, decoded with the
                    // machine's byte order.
                    int address = BitConverter.ToInt32(indexTbl, 4 * i);
                    DataArray[i] = new BusyouName(address, i);
                }
            );
        }

        public void WriteDataToText(string fileName)
        {
            WriteDataToText(fileName, 0);
        }

        /// <summary>
        /// Type 0 writes a header and formatted rows; any other type writes raw hex rows.
        /// </summary>
        public void WriteDataToText(string fileName, int type)
        {
            StreamWriter sw =
                new StreamWriter(fileName, false, System.Text.Encoding.GetEncoding("shift_jis"));

            if (type == 0)
            {
                sw.WriteLine(BusyouName.GetTitle());
            }

            foreach (BusyouName bn in DataArray)
            {
                if (type == 0)
                {
                    sw.WriteLine(bn.ToString());
                }
                else
                {
                    sw.WriteLine(bn.BufToString());
                }
            }
            // The writer is closed only when the loop finishes without an exception.
            sw.Close();
        }
    }
}

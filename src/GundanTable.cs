/*
 * Loads the corps table from game memory and answers lookups keyed by a corps record's game
 * address. The constructor reads Count records at a fixed stride, each through a new Gundan. It
 * keeps only records whose force address is nonzero and stores them in DataArray in ID order.
 * Every query is a linear scan of DataArray that matches on Address, so callers can turn a corps
 * pointer taken from other tables into a name, ID, force or flag. Count, Size and the first
 * record's address come from the GUNDAN entry of Reference.IndexAddressTbl, so that
 * index must be loaded before this table is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using global::System.ComponentModel;
using global::System.IO;
using global::System.Threading.Tasks;
using Tool;

namespace N14
{
    /// <summary>
    /// 軍団テーブル
    /// </summary>
    public class GundanTable
    {
        /// <summary>
        /// 軍団テーブルデータアドレス
        /// </summary>
        public static int IndexTableAddress
        {
            get
            {
                // IndexTableAddress, Count and Size all read the same GUNDAN index
                // entry, so they stay consistent with each other and with the addresses
                // SetDataArray computes.
                return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.GUNDAN].BeginAddres;
            }
        }

        /// <summary>
        /// 軍団テーブルデータ件数
        /// </summary>
        public static int Count
        {
            get
            {
                return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.GUNDAN].Count;
            }
        }

        /// <summary>
        /// 軍団テーブルデータサイズ
        /// </summary>
        public static int Size
        {
            get
            {
                return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.GUNDAN].Size;
            }
        }

        /// <summary>
        /// 軍団データテーブル
        /// </summary>
        public Gundan[] DataArray { get; set; }

        /// <summary>
        /// 軍団データ
        /// </summary>
        /// <param name="address">指定アドレス</param>
        /// <returns></returns>
        public Gundan this[int address]
        {
            get
            {
                // Keyed by game address, not by array position. It returns the first match, or
                // null when no kept record has that address.
                return Array.Find(this.DataArray, delegate(Gundan d) { return d.Address == address; });
            }
        }

        /// <summary>
        /// アドレスに対応する軍団のインデックスを返します。
        /// </summary>
        /// <param name="address">アドレス</param>
        /// <returns></returns>
        public int GetIndexByAddress(int address)
        {
            // This is the position in DataArray, and it can differ from ID because SetDataArray
            // drops records whose force address is zero. For example, if slot 2 is dropped, the
            // record with ID 3 sits at index 2. It returns -1 when nothing matches.
            return Array.FindIndex(this.DataArray, delegate(Gundan d) { return d.Address == address; });
        }

        /// <summary>
        /// アドレスに対応する軍団のIDを返します。
        /// </summary>
        /// <param name="address">アドレス</param>
        /// <returns></returns>
        public int GetIDByAddress(int address)
        {
            Gundan a = Array.Find(this.DataArray, delegate(Gundan d) { return d.Address == address; });
            // -1 marks an address that no kept record has, including 0.
            if (a == null) return -1;
            return a.ID;
        }

        /// <summary>
        /// 軍団長名称
        /// </summary>
        /// <param name="address">軍団テーブルアドレス</param>
        public string GetGundanchouName(int address)
        {
            Gundan d = Array.Find(this.DataArray, delegate(Gundan data) { return data.Address == address; });
            // An unknown nonzero address is shown as eight hex digits, so 0x1A2B gives "00001A2B".
            // Address 0 gives an empty string.
            if (d != null) return d.GundanchouName;
            else return (address != 0) ? address.ToString("X8") : string.Empty;
        }

        /// <summary>
        /// 勢力当主なら true を返します。
        /// </summary>
        /// <param name="address">軍団テーブルアドレス</param>
        public bool IsChokkatsu(int address)
        {
            // A zero corps address never counts as a direct-rule corps.
            if (address == 0) return false;
            Gundan d = Array.Find(this.DataArray, delegate(Gundan data) { return data.Address == address; });
            if (d != null)
            {
                // A corps with no force, or whose force isn't found in Reference.SeiryokuTbl,
                // returns false through the final line.
                if (d.SeiryokuAddress != 0)
                {
                    Seiryoku s = Reference.SeiryokuTbl[d.SeiryokuAddress];
                    if (s != null)
                    {
                        // True only when the corps leader's address equals the head address of the
                        // corps' own force.
                        if (d.GundanchouAddress == s.TousyuAddress) return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 勢力名称
        /// </summary>
        /// <param name="address">軍団テーブルアドレス</param>
        public string GetSeiryokuName(int address)
        {
            Gundan d = Array.Find(this.DataArray, delegate(Gundan data) { return data.Address == address; });
            if (d != null) return d.SeiryokuName;
            else return (address != 0) ? address.ToString("X8") : string.Empty;
        }

        /// <summary>
        /// 勢力テーブルアドレス
        /// </summary>
        /// <param name="address">軍団テーブルアドレス</param>
        public int GetSeiryokuAddress(int address)
        {
            Gundan d = Array.Find(this.DataArray, delegate(Gundan data) { return data.Address == address; });
            if (d != null) return d.SeiryokuAddress;
            else return (address != 0) ? address : 0;
        }

        /// <summary>
        /// 勢力・軍団名称
        /// </summary>
        /// <param name="address">軍団テーブルアドレス</param>
        public string GetSeiryokuAndGundanchouName(int address)
        {
            // Zero maps to an empty string, which GetAddressBySeiryokuAndGundanchouName maps back
            // to 0. An unknown nonzero address falls back to eight hex digits.
            if (address == 0) return string.Empty;
            Gundan d = Array.Find(this.DataArray, delegate(Gundan data) { return data.Address == address; });
            if (d != null) return d.SeiryokuAndGundanchouName;
            else return address.ToString("X8");
        }

        /// <summary>
        /// 勢力IDを返します。
        /// </summary>
        /// <param name="address">軍団テーブルアドレス</param>
        public int GetSeiryokuIDByAddress(int address)
        {
            // Both a zero address and an unmatched one give -1.
            if (address == 0) return -1;
            Gundan d = Array.Find(this.DataArray, delegate(Gundan data) { return data.Address == address; });
            if (d != null) return d.SeiryokuID;
            else return -1;
        }

        /// <summary>
        /// 抱負が固定なら true を返します。
        /// </summary>
        /// <param name="address">軍団テーブルアドレス</param>
        public bool IsHoushinKotei(int address)
        {
            if (address == 0) return false;
            Gundan d = Array.Find(this.DataArray, delegate(Gundan data) { return data.Address == address; });
            // False for a zero address or an unmatched one, as well as for a record whose flag is
            // clear.
            return d != null && d.IsHoushinKotei;
        }

        /// <summary>
        /// 抱負が固定なら true を返します。
        /// </summary>
        public bool IsHoushinKotei()
        {
            // True if any kept record has the flag set. An empty DataArray gives false.
            foreach (Gundan d in this.DataArray) if (d.IsHoushinKotei) return true;
            return false;
        }

        /// <summary>
        /// 名称に対応する軍団テーブルアドレスを返します。
        /// </summary>
        /// <param name="seiryokuAndGundanchouName">勢力・軍団名称</param>
        public int GetAddressBySeiryokuAndGundanchouName(string seiryokuAndGundanchouName)
        {
            // This is the reverse of GetSeiryokuAndGundanchouName. Null or empty text maps to 0,
            // matching the forward lookup that turns 0 into an empty string.
            if (string.IsNullOrEmpty(seiryokuAndGundanchouName)) return 0;
            // If two records share a combined name, the first one in ID order wins.
            Gundan d = Array.Find(this.DataArray, delegate(Gundan data) { return data.SeiryokuAndGundanchouName == seiryokuAndGundanchouName; });
            if (d != null) return d.Address;
            return 0;
        }

        /// <summary>
        /// 勢力・軍団名称に対応するデータを返します。
        /// </summary>
        /// <param name="seiryokuAndGundanchouName">勢力・軍団名称</param>
        public Gundan GetDataBySeiryokuAndGundanchouName(string seiryokuAndGundanchouName)
        {
            if (string.IsNullOrEmpty(seiryokuAndGundanchouName)) return null;
            return Array.Find(this.DataArray, delegate(Gundan data) { return data.SeiryokuAndGundanchouName == seiryokuAndGundanchouName; });
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GundanTable()
        {
            // The table is filled as soon as it is built, so Reference.IsMultiThread and the index
            // table must already be set.
            this.SetData(Reference.IsMultiThread);
        }

        /// <summary>
        /// 軍団テーブルデータを格納します。
        /// </summary>
        private void SetData()
        {
            this.SetData(false);
        }

        /// <summary>
        /// 軍団テーブルデータを格納します。
        /// </summary>
        /// <param name="isMultiThread"></param>
        private void SetData(bool isMultiThread)
        {
            List<Gundan> dataList = new List<Gundan>();
            if (isMultiThread)
            {
                // Each iteration reads one record from process memory. Iterations run concurrently
                // and finish in no fixed order.
                Parallel.For(0, GundanTable.Count, delegate(int i) { this.SetDataArray(ref dataList, i); });

                // Sorting restores ID order after the parallel load. Subtracting the IDs can't
                // overflow because they are slot numbers from 0 to Count-1.
                dataList.Sort(delegate(Gundan d1, Gundan d2)
                {
                    return d1.ID - d2.ID;
                });
            }
            else
            {
                // The sequential path appends in slot order, so it needs no sort.
                for (int i = 0; i < GundanTable.Count; i++) this.SetDataArray(ref dataList, i);
            }

            // 配列に変換します。
            this.DataArray = dataList.ToArray();
        }

        /// <summary>
        /// 1データを格納します。
        /// </summary>
        /// <param name="list"></param>
        /// <param name="i"></param>
        private void SetDataArray(ref List<Gundan> list, int i)
        {
            // 軍団テーブルデータの先頭アドレス
            int firstAddress = Reference.IndexAddressTbl[(int)IndexAddressTable.Index.GUNDAN].FirstDataAddress + (GundanTable.Size * i);

            // 軍団テーブルデータ
            Gundan data = new Gundan(firstAddress, i);

            // 不整合チェック
            if (data.SeiryokuAddress != 0)
            {
                // Only records with a nonzero force address reach this point. Record i was read at
                // FirstDataAddress + Size * i, so with 0x1000 and 0x40, slot 3 comes from 0x10C0.
                data.PropertyChanged += new PropertyChangedEventHandler(Gundan.OnPropertyChanged);
                // The lock is needed because Parallel.For may call this method from several
                // threads at once, and List isn't thread-safe for concurrent Add.
                lock (list)
                {
                    list.Add(data);
                }
            }
        }

        /// <summary>
        /// テーブルデータをテキストファイルに書き込みます。
        /// </summary>
        /// <param name="fileName">出力ファイル名</param>
        public void WriteDataToText(string fileName)
        {
            WriteDataToText(fileName, 0);
        }

        /// <summary>
        /// テーブルデータをテキストファイルに書き込みます。
        /// </summary>
        /// <param name="fileName">出力ファイル名</param>
        /// <param name="type">バッファ表示形式 0=数値 1=16進数</param>
        public void WriteDataToText(string fileName, int type)
        {
            // The file is overwritten, not appended, and it is encoded in Shift_JIS so the
            // Japanese names and headers survive.
            StreamWriter sw = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));
            // Only type 0 gets a header row. Other types write raw byte rows through BufToString
            // with no header.
            if (type == 0) sw.WriteLine(Gundan.GetTitle());
            foreach (Gundan d in this.DataArray)
            {
                if (type == 0)
                    sw.WriteLine(d.ToString());
                else
                    sw.WriteLine(d.BufToString(type));
            }
            // Closing the writer flushes the buffered rows to the file.
            sw.Close();
        }
    }
}

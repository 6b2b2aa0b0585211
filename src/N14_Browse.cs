/*
 * Builds in-memory snapshots of two game tables and answers lookups on them. KyotenTable reads the
 * stronghold entries through the Kyoten constructor, taking their locations from entry 4 of
 * Reference.IndexAddressTbl. KyotenNameTable takes its bounds from entry 5 and wraps each raw name
 * record in a KyotenName. Both tables do all their reading in their constructors, so Reference and
 * the process handle must be ready before either is created, and later lookups see only that
 * snapshot. Each table can write its rows to a tab-separated Shift-JIS file, either as named
 * fields with a header or as raw bytes.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace N14
{
    /// <summary>
    /// 拠点のデータを格納するクラス
    /// </summary>
    public class KyotenTable
    {
        /// <summary>
        /// インデックステーブルの先頭のアドレス
        /// </summary>
        public static int IndexTableAddress { get { return Reference.IndexAddressTbl[4].BeginAddres; } }
        /// <summary>
        /// 拠点総数
        /// </summary>
        public static int Count { get { return Reference.IndexAddressTbl[4].Count; } }
        /// <summary>
        /// インデックスのテーブルサイズ
        /// </summary>
        public static int Size { get { return Reference.IndexAddressTbl[4].Size; } }

        /// <summary>
        /// 基本的にはこれと同じ
        /// 配列表記（添え字で指定）が可能
        /// </summary>
        public Kyoten[] DataArray { get; private set; }
        /// <summary>
        /// アドレス表記（アドレスで検索）が可能
        /// </summary>
        public Kyoten this[int address] { get { return Array.Find(DataArray, d => d.Address == address); } }

        /// <summary>
        /// 配列の添え字を取得
        /// </summary>
        public int GetIndexByAddress(int address)
        {
            // Returns -1 when no entry has this address; with duplicate addresses the first match
            // wins.
            return  Array.FindIndex(DataArray, d => d.Address == address);
        }
        /// <summary>
        /// 拠点IDを取得
        /// </summary>
        public int GetIDByAddress(int address)
        {
            // Array.Find yields null on a miss, so -1 signals an unknown address rather than a
            // valid ID.
            Kyoten kyoten = Array.Find(DataArray, d => d.Address == address);
            return ((kyoten == null) ? -1 : kyoten.ID);
        }
        /// <summary>
        /// 拠点名から拠点を取得
        /// </summary>
        public Kyoten GetDataByName (string kyotenName) { 
            // A null or empty name returns null without searching; otherwise the first entry whose
            // Name matches exactly, or null.
            return (string.IsNullOrEmpty(kyotenName) ? null : Array.Find(DataArray, d => d.Name == kyotenName));
        }
        /// <summary>
        /// 配列の添え字から拠点を取得
        /// </summary>
        public Kyoten GetDataByIndex(int index)
        {
            // Out-of-range indexes, negative or at least Length, give null instead of throwing.
            return ((index < 0 || DataArray.Length <= index) ? null : DataArray[index]);
        }
        /// <summary>
        /// 拠点名から拠点アドレスを取得
        /// </summary>
        public int GetAddressByName(string kyotenName)
        {
            if( string.IsNullOrEmpty(kyotenName) )
            {
                // Missing names map to address 0, the same value the other address-based getters
                // treat as "no stronghold".
                return 0;
            }
            Kyoten kyoten = Array.Find(DataArray, d => d.Name == kyotenName);
            return ((kyoten != null) ? kyoten.Address : 0);
        }
        /// <summary>
        /// この拠点の勢力IDを取得
        /// </summary>
        public int GetSeiryokuIDByAddress(int address)
        {
            // Address 0 is short-circuited to -1 so that "no stronghold" never reaches the search.
            if (address == 0)
            {
                return -1;
            }
            Kyoten kyoten = Array.Find(DataArray, d => d.Address == address);
            return ((kyoten != null) ? kyoten.KyotenSeiryokuID : -1);
        }
        /// <summary>
        /// アドレスから拠点名を取得
        /// </summary>
        public string GetNameByAddress(int address)
        {
            if (address == 0)
            {
                return string.Empty;
            }
            Kyoten kyoten = Array.Find(DataArray, d => d.Address == address);
            // Unknown non-zero addresses come back as eight uppercase hex digits, e.g. 0x1A2B
            // gives "00001A2B", so callers still see something printable.
            return ((kyoten != null) ? kyoten.Name : address.ToString("X8"));
        }
        /// <summary>
        /// この拠点での城主アドレスを取得
        /// </summary>
        public int GetJousyuAddressByAddress(int address)
        {
            if (address == 0)
            {
                // Both address 0 and an unknown address give 0 for the lord's address.
                return 0;
            }
            Kyoten kyoten = Array.Find(DataArray, d => d.Address == address);
            return ((kyoten != null) ? kyoten.JousyuAddress: 0);
        }
        /// <summary>
        /// 奉行アドレスを取得
        /// </summary>
        public int GetBugyouAddressByAddress(int address)
        {
            if (address == 0)
            {
                return 0;
            }
            Kyoten kyoten = Array.Find(DataArray, d => d.Address == address);
            // Same contract as the lord lookup: 0 both for address 0 and for an address not in the
            // table.
            return ((kyoten != null) ? kyoten.BugyouAddress : 0);
        }

        /// <summary>
        /// コンストラクタ（データ処理実行）
        /// </summary>
        public KyotenTable()
        {
            // The whole table is read here, and Reference.IsMultiThread decides whether entries
            // are built in parallel.
            SetData(Reference.IsMultiThread);
        }

        /// <summary>
        /// シングルスレッドで処理
        /// </summary>
        private void SetData() { SetData(false); }
        /// <summary>
        /// マルチスレッドまたはシングルスレッドで処理
        /// </summary>
        private void SetData(bool isMultiThread)
        {
            // Entries are gathered in a list and turned into an array only after all Count of them
            // exist.
            var tmp = new System.Collections.Generic.List<Kyoten>();
            if (isMultiThread == true)
            {
                // Parallel.For adds entries in no fixed order.
                Parallel.For(0, Count, (i) => { SetDataArray(ref tmp, i); });
                // The list is sorted by ID to give it a stable order; the sequential branch
                // already adds entries in index order and skips the sort. The comparer subtracts
                // IDs, so a negative result puts d1 first.
                tmp.Sort((d1, d2) => d1.ID - d2.ID);
            }
            else
            {
                for (int i = 0; i < Count; i++) { SetDataArray(ref tmp, i); }
            }
            // DataArray is replaced in one assignment, and its private setter keeps outside code
            // from swapping it.
            DataArray = tmp.ToArray();
        }
        /// <summary>
        /// 拠点データ生成
        /// </summary>
        /// <param name="tmp">リスト</param>
        /// <param name="i">添え字</param>
        private void SetDataArray(ref System.Collections.Generic.List<Kyoten> tmp, int i)
        {
            // Stronghold entries are contiguous, each Size bytes long. For example, with Size
            // 0x20, entry 3 starts 0x60 bytes after FirstDataAddress.
            int address = Reference.IndexAddressTbl[4].FirstDataAddress + (Size * i);
            var e = new Kyoten(address, i);            
            // Every entry's PropertyChanged is wired to the shared static Kyoten.OnPropertyChanged
            // handler.
            e.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Kyoten.OnPropertyChanged);
            // List<T>.Add is not thread-safe, and in the parallel path several workers reach this
            // at once, so the lock serializes the adds.
            lock (tmp)
            {
                tmp.Add(e);
            }
        }

        /// <summary>
        /// テキストにばらして出力
        /// </summary>
        public void WriteDataToText(string fileName) { this.WriteDataToText(fileName, 0); }

        /// <summary>
        /// type = 0:デフォルト, type = 1:16進数, それ以外:10進数表示
        /// </summary>
        public void WriteDataToText(string fileName, int type)
        {
            // The file is overwritten rather than appended to, and is written in Shift-JIS so the
            // Japanese names and headings stay readable.
            var sw = new StreamWriter(fileName, false, System.Text.Encoding.GetEncoding("shift_jis"));
            // Only the field layout gets a header line; the hex and decimal dumps start straight
            // with data rows.
            if (type == 0) sw.WriteLine(Kyoten.GetTitle());
            foreach (Kyoten data in DataArray)
            {
                if (type == 0)
                {
                    sw.WriteLine(data.ToString());
                }
                else
                {
                    // Any non-zero type goes to BufToString, which shows type 1 as hex and every
                    // other value as decimal.
                    sw.WriteLine(data.BufToString(type));
                }
            }
            sw.Close();
        }
    }

    /// <summary>
    /// クラス：拠点連合名
    /// </summary>
    public class KyotenName
    {
        /// <summary>
        /// データを配列で保存
        /// </summary>
        public byte[] Buf { get; private set; }
        /// <summary>
        /// 恐らく、テーブルインデックス
        /// </summary>
        public int ID { get; private set; }
        /// <summary>
        /// 本体データアドレス
        /// </summary>
        public int Address { get; private set; }
        /// <summary>
        /// マジックナンバー：変更の可能性あり
        /// </summary>
        public string Magic { get { return BitConverter.ToString(Buf, 0, 4); } }
        /// <summary>
        /// 名前を取得
        /// </summary>
        public string Name { get { return Tool.Text.BytesToString(Buf, 4, 13); } }
        /// <summary>
        /// 読みを取得
        /// </summary>
        public string Yomi { get { return Tool.Text.BytesToString(Buf, 17, 31); } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KyotenName(int address, int id)
        {            
            // ID and Address must be set before SetData, because the memory read uses Address.
            ID = id;
            Address = address;
            SetData();
        }

        /// <summary>
        /// データを処理
        /// </summary>
        private void SetData()
        {
            // Buf is whatever ReadProcessMemory returns for KyotenNameTable.Size bytes at Address;
            // Magic, Name and Yomi all slice this one buffer.
            Buf = Tool.Debug.ReadProcessMemory(Process.Handle, Address, KyotenNameTable.Size);
        }

        /// <summary>
        /// 拠点連合名リストのタイトルを出力
        /// </summary>
        public static string GetTitle()
        {
            // The headings follow the same column order as ToString, so the header lines up with
            // the rows.
            string line = string.Empty;
            char d = '\t';
            line += "ID" + d;
            line += "アドレス" + d;
            line += "MAGIC" + d;
            line += "名" + d;
            line += "読み" + d;
            // Each column is added with a trailing tab, and this drops the last one so the line
            // does not end in an empty column.
            line = line.Remove(line.Length - 1);
            return line;
        }
        /// <summary>
        /// 拠点連合名リストに出力する文字列を取得
        /// </summary>
        public override string ToString()
        {
            string line = string.Empty;
            string d = "\t";
            line += ID.ToString() + d;
            // The address is printed as eight uppercase hex digits, matching the fallback strings
            // used by the lookups.
            line += string.Format("{0:X8}", Address) + d;
            // Magic is the first four bytes shown by BitConverter.ToString as dash-joined hex
            // pairs, such as "01-02-0A-FF".
            line += Magic + d;
            // Name reads from offset 4 with count 13, which ends exactly where Yomi's offset 17
            // begins.
            line += Name + d;
            line += Yomi + d;
            line = line.Remove(line.Length - 1);
            return line;
        }
        /// <summary>
        /// テキストファイルに出力するデータ
        /// </summary>
        public string BufToString(int type)
        {
            // Each dump row starts with ID and hex address, so the rows can be matched with the
            // field-format output.
            string line = string.Empty;
            char d = '\t';
            line += ID.ToString() + d;
            line += string.Format("{0:X8}", Address) + d;
            foreach (byte l in Buf)
            {
                // Type 1 prints each byte as two hex digits, so 10 becomes "0A"; any other type
                // prints "10".
                if (type == 1) { line += string.Format("{0:X2}", l) + d; }
                else { line += l.ToString() + d; }
            }
            line = line.Remove(line.Length - 1);
            return line;
        }
    }

    /// <summary>
    /// Holds the stronghold-name records, located through a table of four-byte addresses instead of
    /// a fixed stride.
    /// </summary>
    public class KyotenNameTable
    {
        /// <summary>
        /// インデックステーブルの先頭のアドレス
        /// </summary>
        public static int IndexTableAddress { get { return Reference.IndexAddressTbl[5].BeginAddres; } }
        /// <summary>
        /// 拠点連合名総数
        /// </summary>
        public static int Count { get { return Reference.IndexAddressTbl[5].Count; } }
        /// <summary>
        /// インデックスのテーブルサイズ
        /// </summary>
        public static int Size { get { return Reference.IndexAddressTbl[5].Size; } }

        /// <summary>
        /// 基本的にはこれと同じ
        /// 配列表記（添え字で指定）が可能
        /// </summary>
        public KyotenName[] DataArray { get; set; }

        /// <summary>
        /// アドレス表記（アドレスで検索）が可能
        /// </summary>
        public KyotenName this[int address] { get { return Array.Find(DataArray, d => d.Address == address); } }

        /// <summary>
        /// 配列の添え字を取得
        /// </summary>
        public int GetIndexByAddress(int address)
        {
            // Returns -1 when no record has this address.
            return Array.FindIndex(DataArray, d => d.Address == address);
        }
        /// <summary>
        /// 拠点連合名IDを取得
        /// </summary>
        public int GetIDByAddress(int address)
        {
            KyotenName data = Array.Find(DataArray, d => d.Address == address);
            // A miss gives -1, as in KyotenTable.GetIDByAddress.
            return ((data == null) ? -1 : data.ID);
        }
        /// <summary>
        /// アドレスから名前を取得
        /// </summary>
        public string GetNameByAddress(int address)
        {
            if (address == 0)
            {
                return string.Empty;
            }
            KyotenName name = Array.Find(DataArray, d => d.Address == address);
            // Address 0 gives an empty string, and an unknown address gives its eight-digit hex
            // form.
            return ((name != null) ? name.Name : address.ToString("X8"));
        }

        /// <summary>
        /// アドレスから読みを取得
        /// </summary>
        public string GetYomiByAddress(int address)
        {
            if (address == 0)
            {
                return string.Empty;
            }
            KyotenName name = Array.Find(DataArray, d => d.Address == address);
            // Works like GetNameByAddress but returns the reading field.
            return ((name != null) ? name.Yomi : address.ToString("X8"));
        }

        /// <summary>
        /// コンストラクタ（データ処理実行）
        /// </summary>
        public KyotenNameTable()
        {
            // The memory read happens at construction, so Count and IndexTableAddress must already
            // be valid.
            SetData();
        }

        /// <summary>
        /// データ群生成
        /// </summary>
        private void SetData()
        {
            // The array is sized to Count up front and filled by position, so index i always holds
            // record i.
            this.DataArray = new KyotenName[Count];
            // Reads Count four-byte values at once, starting at IndexTableAddress.
            byte[] Buf = Tool.Debug.ReadProcessMemory(Process.Handle, IndexTableAddress, 4 * Count);
            for (int i = 0; i < Count; i++)
            {
                // The value at byte offset 4*i is the record address for entry i; for example,
                // entry 2 comes from bytes 8 to 11.
                int address = BitConverter.ToInt32(Buf, 4 * i);
                // Each KyotenName does its own memory read for its record, so building the table
                // costs one read per entry plus the index read.
                this.DataArray[i] = new KyotenName(address, i);
            }
        }

        /// <summary>
        /// テキストにばらして出力
        /// </summary>
        public void WriteDataToText(string fileName) { this.WriteDataToText(fileName, 0); }

        /// <summary>
        /// type = 0:デフォルト, type = 1:16進数, それ以外:10進数表示
        /// </summary>
        public void WriteDataToText(string fileName, int type)
        {
            var sw = new StreamWriter(fileName, false, System.Text.Encoding.GetEncoding("shift_jis"));
            // As with strongholds, the header appears only in the default field format.
            if (type == 0) sw.WriteLine(KyotenName.GetTitle());
            foreach (KyotenName data in DataArray)
            {
                if (type == 0) { sw.WriteLine(data.ToString()); }
                else { sw.WriteLine(data.BufToString(type)); }
            }
            // The writer is closed only after every row has been written.
            sw.Close();
        }
    }
}

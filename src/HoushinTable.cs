/*
 * Loads the policy table from game memory and offers lookups between record addresses, IDs and
 * names. Records lie at a fixed stride from the first data address of the HOUSHIN
 * index entry. All Count slots are kept, loaded in parallel or in sequence, and ordered by ID.
 * NameArray mirrors DataArray's names in the same order and adds one empty entry at the end.
 * GetNameByAddress and GetAddressByName treat that empty name and address 0 as "no policy".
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
    /// 抱負テーブル
    /// </summary>
    public class HoushinTable
    {
        /// <summary>
        /// 抱負テーブルデータアドレス
        /// </summary>
        public static int IndexTableAddress
        {
            get
            {
                // IndexTableAddress, Count and Size all read the HOUSHIN index
                // entry, so that entry must be loaded before the table is built.
                return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.HOUSHIN].BeginAddres;
            }
        }


        /// <summary>
        /// 抱負テーブルデータ件数
        /// </summary>
        public static int Count
        {
            get
            {
                return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.HOUSHIN].Count;
            }
        }

        /// <summary>
        /// 抱負テーブルデータサイズ
        /// </summary>
        public static int Size
        {
            get
            {
                return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.HOUSHIN].Size;
            }
        }

        /// <summary>
        /// 抱負データテーブル
        /// </summary>
        public Houshin[] DataArray { get; set; }

        /// <summary>
        /// 抱負名称テーブル
        /// </summary>
        public string[] NameArray { get; set; }

        /// <summary>
        /// 抱負データ
        /// </summary>
        /// <param name="address">指定アドレス</param>
        /// <returns></returns>
        public Houshin this[int address]
        {
            get
            {
                // Linear scan on game address. It returns the first match, or null when there is
                // none.
                return Array.Find(this.DataArray, delegate(Houshin d) { return d.Address == address; });
            }
        }

        /// <summary>
        /// アドレスに対応する抱負のインデックスを返します。
        /// </summary>
        /// <param name="address">アドレス</param>
        /// <returns></returns>
        public int GetIndexByAddress(int address)
        {
            // No record is dropped during loading, so this index equals the record's ID. It
            // returns -1 when nothing matches.
            return Array.FindIndex(this.DataArray, delegate(Houshin d) { return d.Address == address; });
        }

        /// <summary>
        /// アドレスに対応する抱負のIDを返します。
        /// </summary>
        /// <param name="address">アドレス</param>
        /// <returns></returns>
        public int GetIDByAddress(int address)
        {
            Houshin d = Array.Find(this.DataArray, delegate(Houshin data) { return data.Address == address; });
            if (d == null) return -1;
            return d.ID;
        }

        /// <summary>
        /// アドレスに対応する抱負の名称を返します。
        /// </summary>
        /// <param name="address">アドレス</param>
        /// <returns></returns>
        public string GetNameByAddress(int address)
        {
            // Address 0 and unknown addresses both give an empty name, which GetAddressByName maps
            // back to 0.
            if (address == 0) return string.Empty;
            Houshin d = Array.Find(this.DataArray, delegate(Houshin data) { return data.Address == address; });
            if (d != null) return d.Name;
            else return string.Empty;
        }

        /// <summary>
        /// 名称に対応するアドレスを返します。
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public int GetAddressByName(string name)
        {
            if (string.IsNullOrEmpty(name)) return 0;
            // If two policies share a name, the first one in ID order wins. An unmatched name
            // gives 0.
            Houshin d = Array.Find(this.DataArray, delegate(Houshin data) { return data.Name == name; });
            if (d != null) return d.Address;
            return 0;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HoushinTable()
        {
            // The table is filled at construction, in parallel when Reference.IsMultiThread is
            // set.
            this.SetData(Reference.IsMultiThread);
        }

        /// <summary>
        /// 抱負テーブルデータを格納します。
        /// </summary>
        private void SetData()
        {
            this.SetData(false);
        }

        /// <summary>
        /// 抱負テーブルデータを格納します。
        /// </summary>
        /// <param name="isMultiThread"></param>
        private void SetData(bool isMultiThread)
        {
            List<Houshin> dataList = new List<Houshin>();
            if (isMultiThread)
            {
                // Each iteration reads one record concurrently, so the list fills in no fixed
                // order.
                Parallel.For(0, HoushinTable.Count, delegate(int i) { this.SetDataArray(ref dataList, i); });

                // Sorting restores slot order. IDs run from 0 to Count-1, so subtracting them
                // can't overflow.
                dataList.Sort(delegate(Houshin d1, Houshin d2)
                {
                    return d1.ID - d2.ID;
                });
            }
            else
            {
                // The sequential path appends in slot order and needs no sort.
                for (int i = 0; i < HoushinTable.Count; i++) this.SetDataArray(ref dataList, i);
            }

            // 配列に変換します。
            this.DataArray = dataList.ToArray();

            // 抱負名称テーブル作成
            List<string> nameList = new List<string>();
            // NameArray[i] is the name of DataArray[i], since both come from the same sorted list.
            for (int i = 0; i < dataList.Count; i++)
            {
                nameList.Add(dataList[i].Name);
            }
            // The extra empty entry makes NameArray one longer than DataArray. It stands for
            // "none", and GetAddressByName turns it into address 0.
            nameList.Add(string.Empty);

            // 配列に変換します。
            this.NameArray = nameList.ToArray();
        }

        /// <summary>
        /// 1データを格納します。
        /// </summary>
        /// <param name="list"></param>
        /// <param name="i"></param>
        private void SetDataArray(ref List<Houshin> list, int i)
        {
            // 抱負テーブルデータの先頭アドレス
            int firstAddress = Reference.IndexAddressTbl[(int)IndexAddressTable.Index.HOUSHIN].FirstDataAddress + (HoushinTable.Size * i);

            // 抱負テーブルデータ
            Houshin data = new Houshin(firstAddress, i);

            // The attached static handler is empty. Slot i was read at FirstDataAddress + Size *
            // i, so with 0x2000 and 0x1C, slot 2 comes from 0x2038.
            data.PropertyChanged += new PropertyChangedEventHandler(Houshin.OnPropertyChanged);
            // The lock is needed because Parallel.For may call this method from several threads,
            // and List isn't thread-safe for concurrent Add.
            lock (list)
            {
                list.Add(data);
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
            StreamWriter sw = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));
            // Only type 0 gets the header row. Other types write raw byte rows.
            if (type == 0) sw.WriteLine(Houshin.GetTitle());
            foreach (Houshin d in this.DataArray)
            {
                if (type == 0)
                    sw.WriteLine(d.ToString());
                else
                    sw.WriteLine(d.BufToString(type));
            }
            sw.Close();
        }
    }
}

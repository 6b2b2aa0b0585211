/*
 * Loads every production entry from the game's memory into an array and a list of names, and
 * exports them as Shift_JIS text. The constructor reads Count entries, each at FirstDataAddress +
 * Size * i for index i. It reads them one by one or in parallel, as Reference.IsMultiThread
 * selects. The lookup methods then search DataArray linearly by address or by name, using 0 as the
 * address of a missing name and -1 as the ID of a missing entry. WriteDataToText writes either a
 * header plus one formatted row per entry, or the raw bytes of each entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace N14
{
    /// <summary>
    /// 制作データのテーブル
    /// </summary>
    public class SeisakuTable
    {
        /// <summary>
        /// 制作テーブルの先頭アドレス
        /// </summary>
        public static int IndexTableAddress { get { return Reference.IndexAddressTbl[26].BeginAddres; } }

        /// <summary>
        /// 制作テーブルの個数
        /// </summary>
        public static int Count { get { return Reference.IndexAddressTbl[26].Count; } }

        /// <summary>
        /// 制作テーブルのサイズ
        /// </summary>
        public static int Size { get { return Reference.IndexAddressTbl[26].Size; } }

        /// <summary>
        /// 制作配列
        /// </summary>
        public Seisaku[] DataArray { get; set; }

        /// <summary>
        /// 名称配列
        /// </summary>
        public string[] NameArray { get; set; }

        /// <summary>
        /// 指定アドレスの要素を取得します
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public Seisaku this[int address]
        {
            // Linear search; returns null when no entry has this address, and the first match if
            // several do.
            get { return Array.Find(DataArray, (d) => { return d.Address == address; }); }
        }

        /// <summary>
        /// アドレスをキーにしてインデックスを取得
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public int GetIndexByAddress(int address)
        {
            // Gives the position in DataArray, or -1 when the address is not present.
            return Array.FindIndex(DataArray, (d) => { return d.Address == address; });
        }

        /// <summary>
        /// アドレスをキーにして制作IDを取得
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public int GetIDByAddress(int address)
        {
            var tech = Array.Find(DataArray, (d) => { return d.Address == address; });
            // An unknown address gives -1.
            return (tech == null) ? -1 : tech.ID;
        }

        /// <summary>
        /// 名前をキーにしてアドレスを取得
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public int GetAddressByName(string name)
        {
            var tech = Array.Find(DataArray, (d) => { return d.Name == name; });
            // Returning 0 for an unknown name pairs with GetNameByAddress, which maps address 0
            // back to the empty name; with duplicate names the first entry in DataArray wins.
            return (tech == null) ? 0 : tech.Address;
        }

        /// <summary>
        /// アドレスをキーにして名称を取得
        /// </summary>
        public string GetNameByAddress(int address)
        {
            //名称なしはアドレスが0
            if (address == 0) return string.Empty;

            var prop = Array.Find(DataArray, (d) => { return d.Address == address; });
            // An address with no entry comes back as eight hex digits, e.g. 0x1A2B gives
            // "00001A2B", so the output still shows the raw value.
            return prop != null ? prop.Name : address.ToString("X8");
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SeisakuTable()
        {
            // Reference.IsMultiThread picks the parallel or the sequential load; both leave
            // DataArray and NameArray filled before the constructor returns.
            SetData(Reference.IsMultiThread);
        }

        /// <summary>
        /// データを配列に格納する
        /// </summary>
        private void SetData()
        {
            // Sequential load, which keeps entries in index order.
            SetData(false);
        }

        /// <summary>
        /// データを配列に格納する
        /// </summary>
        private void SetData(bool isMultiThread)
        {
            List<Seisaku> list = new List<Seisaku>();

            //マルチスレッド有効時
            if (isMultiThread)
            {
                // Parallel.For adds entries in whatever order the threads finish, so the list is
                // sorted by ID afterwards to give a fixed order.
                Parallel.For(0, Count, (i) =>
                {
                    SetDataArray(ref list, i);
                });

                //データをソート
                list.Sort((d1, d2) => { return d1.ID - d2.ID; });
            }
            else
            {
                // The sequential loop appends in index order, so no sort is done on this path.
                for (int i = 0; i < Count; i++)
                {
                    SetDataArray(ref list, i);
                }
            }

            //配列に格納
            DataArray = list.ToArray();

            //名称のリストを作成
            List<string> nameList = new List<string>();
            for (int i = 0; i < list.Count; i++)
            {
                // Entries with a null or empty name are left out of the name list; duplicate names
                // are kept.
                if (!string.IsNullOrEmpty(list[i].Name))
                {
                    nameList.Add(list[i].Name);
                }
            }

            //名前なしを末尾に、配列に格納
            nameList.Add(string.Empty);
            // The trailing empty string gives the name list an entry for no name, the same value
            // GetNameByAddress returns for address 0.
            NameArray = nameList.ToArray();
        }

        /// <summary>
        /// データを配列に格納する
        /// </summary>
        /// <param name="list"></param>
        private void SetDataArray(ref List<Seisaku> list, int i)
        {
            //制作のアドレスを取得
            int addr = Reference.IndexAddressTbl[26].FirstDataAddress + Size * i;

            //制作を取得
            Seisaku s = new Seisaku(addr, i);
            // Every entry's PropertyChanged goes to the one static handler
            // Seisaku.OnPropertyChanged.
            s.PropertyChanged += Seisaku.OnPropertyChanged;

            //リストに制作を追加
            lock (list)
            {
                // The lock is needed because the parallel path calls this method from several
                // threads at once, and List<T> does not support concurrent Add.
                list.Add(s);
            }
        }

        /// <summary>
        /// データテーブルをテキストへ出力する
        /// </summary>
        public void WriteDataToText(string fileName)
        {
            WriteDataToText(fileName, 0);
        }

        /// <summary>
        /// データテーブルをテキストへ出力する
        /// </summary>
        public void WriteDataToText(string fileName, int type)
        {
            // Any existing file is overwritten, since append is false, and the text is encoded as
            // Shift_JIS.
            StreamWriter sw = new StreamWriter(fileName, false, System.Text.Encoding.GetEncoding("shift_jis"));

            //title
            if (type == 0)
            {
                // Only type 0 gets a header row; raw-byte dumps start directly with data.
                sw.WriteLine(Seisaku.GetTitle());
            }

            //body
            foreach (Seisaku data in DataArray)
            {
                // Type 0 writes formatted fields; any other type is passed to BufToString, which
                // chooses the byte format.
                string str = (type == 0) ? data.ToString() : data.BufToString(type);
                sw.WriteLine(str);
            }

            sw.Close();
        }
    }
}

/*
 * Builds the list of treasure records from entry 12 (Index.KAHOU) of the index table and offers
 * lookups by process address. Record i is read at FirstDataAddress + Size * i, either in parallel
 * or one by one depending on Reference.IsMultiThread. DataArray stays in ID order. NameArray holds
 * the ListName strings in a display order sorted by kind, grade and detail, followed by one empty
 * entry. WriteDataToText exports every record as tab-separated Shift_JIS text.
 */
using System;
using System.Windows;
using System.Threading.Tasks;
using System.Threading;

namespace N14
{
    /// <summary>KahouクラスデータをArrayにしたラッパークラス</summary>
    public class KahouTable
    {
        #region Static Field

        /// <summary>家宝テーブルのアドレス</summary>
        public static int IndexTableAddress { get { return Reference.IndexAddressTbl[12].BeginAddres; } }

        /// <summary>家宝データ件数</summary>
        public static int Count { get { return Reference.IndexAddressTbl[12].Count; } }

        /// <summary>家宝データサイズ</summary>
        public static int Size { get { return Reference.IndexAddressTbl[12].Size; } }

        #endregion

        #region Field   : Property

        /// <summary>データクラスにアクセスするArray</summary>
        public Kahou[] DataArray { get; set; }

        /// <summary>DataArray[i].ListNameを抜き出したArray</summary>
        public string[] NameArray { get; set; }

        #endregion

        #region Indexor

        /// <summary>Addressが一致するデータを提供するインデクサ</summary>
        /// <param name="address"></param>
        public Kahou this[int address]
        {
            // Looks up by Address, not by position, and returns null when no record matches.
            get
            {
                return Array.Find(DataArray, d => d.Address == address);
            }
        }

        public int GetIndexByAddress(int address)
        {
            // Returns -1 when no record has this address.
            return Array.FindIndex(DataArray, d => d.Address == address);
        }

        public int GetIDByAddress(int address)
        {
            Kahou k = Array.Find(DataArray, d => d.Address == address);

            if (k == null) { return -1; }

            return k.ID;
        }

        public string GetName(int address)
        {
            // An address of 0 gives an empty string. An address with no matching record gives its
            // 8-digit hex, for example 00A1B2C3.
            if (address == 0) { return string.Empty; }

            Kahou k = Array.Find(DataArray, d => d.Address == address);

            if (k != null) { return k.Name; }

            return address.ToString("X8");
        }

        #endregion

        #region Contructor

        /// <summary>Constructor</summary>
        public KahouTable()
        {
            SetData(Reference.IsMultiThread);
        }

        #endregion

        #region BuildData

        /// <summary>200byteのデータ件数分まわしてプロパティに表示用データを入れる</summary>
        private void SetData()
        {
            SetData(false);
        }

        /// <summary>200byteのデータ件数分まわしてプロパティに表示用データを入れる</summary>
        private void SetData(bool isMultiThread)
        {
            System.Collections.Generic.List<Kahou> list = new System.Collections.Generic.List<Kahou>();

            if (isMultiThread)
            {
                // Items finish in any order. Each add goes through the lock in SetDataArray, and
                // the sort below restores ID order.
                Parallel.For(0, Count, (i) =>
                {
                    SetDataArray(ref list, i);
                });

                list.Sort((d1, d2) => d1.ID - d2.ID);
            }
            else
            {
                for (int i = 0; i < Count; i++)
                {
                    SetDataArray(ref list, i);
                }
            }

            // Copied before the next sort, so DataArray keeps ID order.
            DataArray = list.ToArray();

            list.Sort((d1, d2) =>
            {
                // Sorts by kind ascending, then grade descending, then detail ID ascending.
                int ret;
                ret = d1.SyuruiID - d2.SyuruiID;
                if (ret == 0) { ret = d2.ToukyuuID - d1.ToukyuuID; }
                if (ret == 0) { ret = d1.SyuruiSyousaiID - d2.SyuruiSyousaiID; }
                return ret;
            });

            // One extra slot at the end holds an empty string. With a Count of 3, names fill
            // indexes 0 to 2 and index 3 is empty. A position in NameArray is not an ID.
            NameArray = new string[Count + 1];
            for (int j = 0; j < list.Count; j++)
            {
                NameArray[j] = list[j].ListName;
            }

            NameArray[NameArray.Length - 1] = string.Empty;
        }

        private void SetDataArray(ref System.Collections.Generic.List<Kahou> list, int i)
        {
            // Records are packed Size bytes apart: if Size were 100, record 2 would start 200
            // bytes after FirstDataAddress.
            int address = Reference.IndexAddressTbl[(int)IndexAddressTable.Index.KAHOU].FirstDataAddress + Size * i;

            Kahou kahou = new Kahou(address, i);
            // Attaches the empty static handler to each item.
            kahou.PropertyChanged += Kahou.OnPropertyChanged;

            bool lockTaken = false;
            try
            {
                // List<T> does not synchronize its adds, so parallel adds go through this lock.
                // The lock is released only if it was actually taken.
                System.Threading.Monitor.Enter(list, ref lockTaken);
                list.Add(kahou);
            }
            finally
            {
                if (lockTaken) { System.Threading.Monitor.Exit(list); }
            }
        }

        #endregion

        #region WriteData

        /// <summary>WriteData</summary>
        public void WriteDataToText(string fileName)
        {
            WriteDataToText(fileName, 0);
        }

        /// <summary>WriteData</summary>
        public void WriteDataToText(string fileName, int type)
        {
            // Overwrites the file. Type 0 adds a header and formatted rows, type 1 writes hex
            // bytes, and any other type writes decimal bytes.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName, false, System.Text.Encoding.GetEncoding("shift_jis"));

            if (type == 0)
            {
                sw.WriteLine(Kahou.GetTitle());
            }

            foreach (Kahou kahou in DataArray)
            {
                if (type == 0)
                {
                    sw.WriteLine(kahou.ToString());
                }
                else
                {
                    sw.WriteLine(kahou.BufToString(type));
                }
            }

            sw.Close();
        }

        #endregion

    }
}

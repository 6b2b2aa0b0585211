/*
 * Reads all campaign-story records through a table of pointers in game memory, merges the records
 * of each story into its first record, and exports those merged records as text. SetData reads
 * Count four-byte addresses starting at IndexTableAddress and builds one Sengokuden per address,
 * using the array position as its ID. EditData then walks the records in order, numbers goals,
 * results and failure conditions, and copies them into the head record that SengokudenID points
 * to. Only heads reach EditedData, the list WriteDataToText writes, while the lookup methods still
 * search the full DataArray.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace N14
{
    /// <summary>
    /// 戦国伝のテーブル
    /// </summary>
    public class SengokudenTable
    {
        /// <summary>
        /// 戦国伝テーブルの先頭アドレス
        /// </summary>
        public static int IndexTableAddress { get { return Reference.IndexAddressTbl[14].BeginAddres; } }

        /// <summary>
        /// 戦国伝テーブルの個数
        /// </summary>
        public static int Count { get { return Reference.IndexAddressTbl[14].Count; } }

        /// <summary>
        /// 戦国伝テーブルのサイズ
        /// </summary>
        public static int Size { get { return Reference.IndexAddressTbl[14].Size; } }

        /// <summary>
        /// 戦国伝配列
        /// </summary>
        public Sengokuden[] DataArray { get; set; }

        /// <summary>
        /// 指定アドレスの要素を取得します
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public Sengokuden this[int address]
        {
            // Searches the full DataArray, not just the merged heads, and returns null for an
            // unknown address.
            get { return Array.Find(DataArray, (d) => { return d.Address == address; }); }
        }

        /// <summary>
        /// アドレスをキーにしてインデックスを取得
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public int GetIndexByAddress(int address)
        {
            return Array.FindIndex(DataArray, (d) => { return d.Address == address; });
        }

        /// <summary>
        /// アドレスをキーにして戦国伝IDを取得
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public int GetIDByAddress(int address)
        {
            var prop = Array.Find(DataArray, (d) => { return d.Address == address; });
            // Gives -1 for an unknown address; otherwise the ID is the record's position in the
            // pointer table.
            return (prop == null) ? -1 : prop.ID;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SengokudenTable()
        {
            SetData();
            // EditData must run after SetData, because it reads and changes the records SetData
            // creates.
            EditData();
        }

        /// <summary>
        /// データを配列に格納する
        /// </summary>
        void SetData()
        {
            DataArray = new Sengokuden[Count];

            // Reads the whole pointer table in one call: Count entries of four bytes each.
            byte[] bTable = Tool.Debug.ReadProcessMemory(Process.Handle, IndexTableAddress, 4 * Count);

            for (int i = 0; i < Count; i++)
            {
                // Entry i is the Int32 at byte 4 * i, so record 2's address comes from bytes 8 to
                // 11.
                int addr = BitConverter.ToInt32(bTable, 4 * i);
                DataArray[i] = new Sengokuden(addr, i);
            }
        }

        /// <summary>
        /// 編集後のデータリスト
        /// </summary>
        List<Sengokuden> EditedData { get; set; }

        /// <summary>
        /// データを編集する
        /// </summary>
        void EditData()
        {
            EditedData = new List<Sengokuden>();

            // n is the number given to the current goal; each head resets it to 1, so this
            // starting value is used only for records met before any head.
            int n = Int32.MinValue;

            //リストアップ
            for (int i = 0; i < DataArray.Length; i++)
            {
                var d = DataArray[i];

                //次の戦国伝の先頭だったら1
                if (d.SengokudenID == -1)
                {
                    // A SengokudenID of -1 marks the first record of a story, and its own results
                    // and failures get number 1.
                    n = 1;
                }
                //結果か失敗条件のテキストが空でなかったらインクリメント
                else if (!string.IsNullOrEmpty(d.KekkaText) || !string.IsNullOrEmpty(d.ShippaiJoukenText))
                {
                    // A later record counts as a new goal only if it has result or failure text.
                    // This test runs before the I1_23E check, so such records advance n even when
                    // they are skipped below. Example: a head, then a record with results, then
                    // one without gives the numbers 1, 2, 2.
                    n++;
                }

                //-1でなければ戦国伝情報であるとする
                if (d.I1_23E != -1)
                {
                    // The joined text from SetData is rebuilt here so each non-empty slot gets the
                    // "n." prefix, e.g. "2.text", while empty slots are still skipped.
                    d.KekkaText = string.Empty;
                    for (int c = 0; c < d.ArrayKekkaText.Length; c++)
                    {
                        if (!string.IsNullOrEmpty(d.ArrayKekkaText[c]))
                        {
                            // The prefix is also written back into the slot array, so
                            // ArrayKekkaText holds the numbered text too.
                            d.ArrayKekkaText[c] = d.ArrayKekkaText[c].Insert(0, n.ToString() + ".");
                            if (!string.IsNullOrEmpty(d.KekkaText)) d.KekkaText += @"\n";
                            d.KekkaText += d.ArrayKekkaText[c];
                        }
                    }

                    d.ShippaiJoukenText = string.Empty;
                    for (int c = 0; c < d.ArrayShippaiJoukenText.Length; c++)
                    {
                        if (!string.IsNullOrEmpty(d.ArrayShippaiJoukenText[c]))
                        {
                            d.ArrayShippaiJoukenText[c] = d.ArrayShippaiJoukenText[c].Insert(0, n.ToString() + ".");
                            if (!string.IsNullOrEmpty(d.ShippaiJoukenText)) d.ShippaiJoukenText += @"\n";
                            d.ShippaiJoukenText += d.ArrayShippaiJoukenText[c];
                        }
                    }

                    DataArray[i] = d;

                    // For a member record, SengokudenID is used as the index of its head in
                    // DataArray, and the member's name becomes numbered goal n of the head.
                    if (d.SengokudenID != -1)
                    {
                        if (!string.IsNullOrEmpty(DataArray[d.SengokudenID].TasseiJoukenText)) DataArray[d.SengokudenID].TasseiJoukenText += @"\n";
                        DataArray[d.SengokudenID].TasseiJoukenText += n.ToString() + "." + d.Name;

                        // The head must come earlier in DataArray than its members: when a head is
                        // visited its own texts are rebuilt from its slots, which would drop
                        // anything appended before. Example: a head with result A, then a member X
                        // with result B, gives the head KekkaText "1.A\n2.B" and TasseiJoukenText
                        // "2.X".
                        if (!string.IsNullOrEmpty(DataArray[d.SengokudenID].KekkaText) && !string.IsNullOrEmpty(d.KekkaText)) DataArray[d.SengokudenID].KekkaText += @"\n";
                        DataArray[d.SengokudenID].KekkaText += d.KekkaText;

                        if (!string.IsNullOrEmpty(DataArray[d.SengokudenID].ShippaiJoukenText) && !string.IsNullOrEmpty(d.ShippaiJoukenText)) DataArray[d.SengokudenID].ShippaiJoukenText += @"\n";
                        DataArray[d.SengokudenID].ShippaiJoukenText += d.ShippaiJoukenText;
                    }
                }
            }

            //各戦国伝の先頭だけでリストを作成
            foreach (var d in DataArray)
            {
                // Keeps only story heads whose I1_23E is not -1; members stay in DataArray and
                // reach the output only through their heads' merged text.
                if(d.I1_23E != -1 && d.SengokudenID == -1)
                {
                    EditedData.Add(d);
                }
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
            // Overwrites the file as Shift_JIS; rows come from EditedData, so only heads are
            // written, in either format.
            StreamWriter sw = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));

            //title
            if (type == 0)
            {
                // Only type 0 gets a header row.
                sw.WriteLine(Sengokuden.GetTitle());
            }

            //body
            foreach (Sengokuden data in EditedData)
            {
                string str = (type == 0) ? data.ToString() : data.BufToString(type);
                sw.WriteLine(str);
            }

            sw.Close();
        }
    }
}

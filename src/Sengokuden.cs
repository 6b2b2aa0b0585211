/*
 * Holds one campaign-story record read from the game's memory as a raw block of
 * SengokudenTable.Size bytes, and exposes its fields by fixed offsets. The constructor stores the
 * position and address, then reads the block and splits it into three summary slots, five result
 * slots and five failure-condition slots of 0x29 bytes each. These slots follow the name field
 * back to back. Each group is also joined into one text with a literal \n between non-empty slots.
 * SengokudenTable later rewrites the result and failure texts and fills TasseiJoukenText.
 * GetTitle, ToString and BufToString turn the record into tab-separated rows.
 */
using System;
using System.Collections.Generic;

namespace N14
{
    /// <summary>
    /// 戦国伝
    /// </summary>
    public class Sengokuden
    {
        /// <summary>
        /// バイト配列
        /// </summary>
        public Byte[] Buf { get; private set; }

        /// <summary>
        /// 配列位置
        /// </summary>
        public int ID { get; private set; }

        /// <summary>
        /// アドレス
        /// </summary>
        public int Address { get; private set; }

        /// <summary>
        /// マジックナンバー
        /// </summary>
        public string Magic { get { return BitConverter.ToString(Buf, 0, 4); } }

        /// <summary>
        /// 戦国伝名
        /// </summary>
        public string Name { get { return Tool.Text.BytesToString(Buf, 4, 37); } }

        /// <summary>
        /// 概要の配列
        /// </summary>
        public string[] ArrayGaiyouText { get; private set; }

        /// <summary>
        /// 概要のテキスト
        /// </summary>
        public string GaiyouText { get; set; }

        /// <summary>
        /// 結果の配列
        /// </summary>
        public string[] ArrayKekkaText { get; private set; }

        /// <summary>
        /// 結果のテキスト
        /// </summary>
        public string KekkaText { get; set; }

        /// <summary>
        /// 失敗条件の配列
        /// </summary>
        public string[] ArrayShippaiJoukenText { get; private set; }

        /// <summary>
        /// 失敗条件のテキスト
        /// </summary>
        public string ShippaiJoukenText { get; set; }

        /// <summary>
        /// 達成条件のテキスト
        /// </summary>
        public string TasseiJoukenText { get; set; }

        /// <summary>
        /// I1:23E
        /// </summary>
        public int I1_23E { get { return (sbyte)Buf[0x23E]; } }

        /// <summary>
        /// 戦国伝ID
        /// </summary>
        public int SengokudenID { get { return BitConverter.ToInt16(Buf, 0x240); } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Sengokuden(int address, int id)
        {
            ID = id;
            Address = address;
            // Address must be set before SetData runs, because the memory read starts there.
            SetData();
        }

        /// <summary>
        /// データを配列に格納する
        /// </summary>
        void SetData()
        {
            //メモリを読み込む
            Buf = Tool.Debug.ReadProcessMemory(Process.Handle, Address, SengokudenTable.Size);

            //概要
            ArrayGaiyouText = new string[3];
            for (int c = 0; c < 3; c++)
            {
                // Summary slot c starts at 0x29 + 0x29 * c, so slot 2 starts at 0x7B; the name
                // field at offset 4 with length 37 ends right at 0x29, where slot 0 begins.
                ArrayGaiyouText[c] = Tool.Text.BytesToString(Buf, 0x29 + 0x29 * c, 0x29);
                // The separator is the two characters backslash and n, not a line break, so a row
                // stays on one line; it is added only between two non-empty parts, so empty slots
                // leave no gaps.
                if (!string.IsNullOrEmpty(GaiyouText) && !string.IsNullOrEmpty(ArrayGaiyouText[c])) GaiyouText += @"\n";
                GaiyouText += ArrayGaiyouText[c];
            }

            //結果
            ArrayKekkaText = new string[5];
            for (int c = 0; c < 5; c++)
            {
                // Result slots begin at 0xA4, which is 0x29 + 0x29 * 3, directly after the last
                // summary slot.
                ArrayKekkaText[c] = Tool.Text.BytesToString(Buf, 0xA4 + 0x29 * c, 0x29);
                if (!string.IsNullOrEmpty(KekkaText) && !string.IsNullOrEmpty(ArrayKekkaText[c])) KekkaText += @"\n";
                KekkaText += ArrayKekkaText[c];
            }

            //失敗条件
            ArrayShippaiJoukenText = new string[5];
            for (int c = 0; c < 5; c++)
            {
                // Failure slots begin at 0x171 = 0xA4 + 0x29 * 5; the fifth one ends at 0x171 +
                // 0x29 * 5 = 0x23E, where the I1_23E byte sits.
                ArrayShippaiJoukenText[c] = Tool.Text.BytesToString(Buf, 0x171 + 0x29 * c, 0x29);
                if (!string.IsNullOrEmpty(ShippaiJoukenText) && !string.IsNullOrEmpty(ArrayShippaiJoukenText[c])) ShippaiJoukenText += @"\n";
                ShippaiJoukenText += ArrayShippaiJoukenText[c];
            }
        }

        /// <summary>
        /// テキスト出力用のタイトル行を取得
        /// </summary>
        public static string GetTitle()
        {
            string title = string.Empty;
            char c = '\t';

            title += "ID" + c;
            title += "名称" + c;
            title += "概要" + c;
            title += "結果" + c;
            title += "失敗条件" + c;
            title += "I1_23E" + c;
            title += "達成条件" + c;

            // Drops the trailing tab so the header has exactly as many columns as ToString
            // produces.
            title = title.Remove(title.Length - 1);

            return title;
        }

        /// <summary>
        /// テキスト出力用にToStringをオーバーライド
        /// </summary>
        public override string ToString()
        {
            string str = string.Empty;
            string c = "\t";

            str += ID.ToString() + c;
            str += Name + c;
            str += GaiyouText + c;
            str += KekkaText + c;
            str += ShippaiJoukenText + c;
            // I1_23E is read as sbyte, so a stored 0xFF prints as -1, the value SengokudenTable
            // tests for.
            str += I1_23E.ToString() + c;
            // Stays null and prints empty unless SengokudenTable has appended goals from the
            // records that belong to this one.
            str += TasseiJoukenText + c;

            str = str.Remove(str.Length - 1);

            return str;
        }

        /// <summary>
        /// テキスト出力用にバイト配列を文字列化
        /// </summary>
        public string BufToString(int type)
        {
            string str = string.Empty;
            string c = "\t";

            str += ID.ToString() + c;
            // The ID and the eight-digit hex address form two leading columns before one column
            // per byte of Buf.
            str += string.Format("{0:X8}", Address) + c;

            foreach (Byte b in Buf)
            {
                // Type 1 gives two hex digits per byte and any other type gives decimal, so byte
                // 0x0A becomes "0A" or "10".
                string s = type == 1 ? string.Format("{0:X2}", b) : b.ToString(); 
                str += s + c;
            }

            // Removes the tab after the last byte so the row does not end in an empty column.
            str = str.Remove(str.Length - 1);

            return str;
        }
    }
}

/*
 * Holds one read-only record copied from the game process when the object is built. It decodes
 * four fixed-width text fields, then Int32 fields starting at 0x40, then four loose bytes at
 * 0x64–0x67. ToString resolves the address fields into readable names through
 * Reference.BusyouNameTbl and Reference.KaimeiTbl, so those tables must exist before export.
 * Nothing is ever written back to the game.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Tool;

namespace N14
{
    /// <summary>
    /// 街名データ
    /// </summary>
    public class Kaimei
    {
        /// <summary>
        /// データ
        /// </summary>
        public byte[] Buf { get; private set; }

        /// <summary>
        /// 配列の要素番号
        /// </summary>
        public int ID { get; private set; }

        /// <summary>
        /// アドレス
        /// </summary>
        public int Address { get; private set; }

        /// <summary>
        /// Magic値
        /// </summary>
        public string Magic { get { return BitConverter.ToString(Buf, 0, 4); } }

        /// <summary>
        /// 姓
        /// </summary>
        public string Sei { get { return Text.BytesToString(Buf, 0x04, 0x0B); } }

        /// <summary>
        /// 名
        /// </summary>
        public string Mei { get { return Text.BytesToString(Buf, 0x0F, 0x0B); } }

        /// <summary>
        /// 姓読み
        /// </summary>
        public string SeiYomi { get { return Text.BytesToString(Buf, 0x1A, 0x13); } }

        /// <summary>
        /// 名読み
        /// </summary>
        public string MeiYomi { get { return Text.BytesToString(Buf, 0x2D, 0x13); } }

        /// <summary>
        /// 年
        /// </summary>
        public Int32 Nen { get { return BitConverter.ToInt32(Buf, 0x40); } }

        /// <summary>
        /// Ptr44
        /// </summary>
        public Int32 Ptr_44 { get { return BitConverter.ToInt32(Buf, 0x44); } }

        /// <summary>
        /// 武将アドレス
        /// </summary>
        public Int32 BusyouAddress { get { return BitConverter.ToInt32(Buf, 0x48); } }

        /// <summary>
        /// 養父アドレス
        /// </summary>
        public Int32 YoufuAddress { get { return BitConverter.ToInt32(Buf, 0x4C); } }

        /// <summary>
        /// Ptr50
        /// </summary>
        public Int32 Ptr_50 { get { return BitConverter.ToInt32(Buf, 0x50); } }

        /// <summary>
        /// Ptr54
        /// </summary>
        public Int32 Ptr_54 { get { return BitConverter.ToInt32(Buf, 0x54); } }

        /// <summary>
        /// Int58
        /// </summary>
        public Int32 Int_58 { get { return BitConverter.ToInt32(Buf, 0x58); } }

        /// <summary>
        /// Int5C
        /// </summary>
        public Int32 Int_5C { get { return BitConverter.ToInt32(Buf, 0x5C); } }

        /// <summary>
        /// Int60
        /// </summary>
        public Int32 Int_60 { get { return BitConverter.ToInt32(Buf, 0x60); } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="address">アドレス</param>
        /// <param name="id">管理ID</param>
        public Kaimei(int address, int id)
        {
            ID = id;
            Address = address;
            SetData();
        }

        /// <summary>
        /// データをセットする
        /// </summary>
        private void SetData()
        {
            // Copies KaimeiTable.Size bytes from Address; ToString reads up to 0x67, so Size must
            // be at least 0x68.
            Buf = Tool.Debug.ReadProcessMemory(Process.Handle, Address, KaimeiTable.Size);
        }

        /// <summary>
        /// データタイトルタブ区切り形式
        /// </summary>
        /// <returns>データタイトルタブ区切り</returns>
        public static string GetTitle()
        {
            string title = string.Empty;
            string split = "\t";
            // The column order must match ToString exactly: 20 columns, ending with one per loose
            // byte from 0x64 to 0x67.
            title += "ID" + split;
            title += "アドレス" + split;
            title += "MAGIC" + split;
            title += "姓" + split;
            title += "名" + split;
            title += "姓読み" + split;
            title += "名読み" + split;
            title += "年" + split;
            title += "Ptr_44" + split;
            title += "武将" + split;
            title += "養父" + split;
            title += "Ptr_50" + split;
            title += "Ptr_54" + split;
            title += "Int_58" + split;
            title += "Int_5C" + split;
            title += "Int_60" + split;
            title += "64h" + split;
            title += "65h" + split;
            title += "66h" + split;
            title += "67h" + split;
            // Every column appends a trailing tab, so the last one is cut off.
            title = title.Remove(title.Length - 1);
            return title;
        }

        /// <summary>
        /// タブ区切り形式
        /// </summary>
        public override string ToString()
        {
            string rows = string.Empty;
            string split = "\t";
            rows += ID + split;
            rows += string.Format("{0:X8}", Address) + split;
            rows += Magic + split;
            rows += Sei + split;
            rows += Mei + split;
            rows += SeiYomi + split;
            rows += MeiYomi + split;
            // Zero numeric values become empty cells rather than "0".
            rows += Nen != 0 ? Nen + split : split;
            // Ptr_44 is shown as eight hex digits, e.g. 0x1A2B becomes "00001A2B".
            rows += Ptr_44 != 0 ? Ptr_44.ToString("X8") + split : split;
            // Both address fields are turned into names by BusyouNameTbl rather than printed as
            // numbers.
            rows += Reference.BusyouNameTbl.GetSeiAndHonmyou(BusyouAddress) + split;
            rows += Reference.BusyouNameTbl.GetSeiAndHonmyou(YoufuAddress) + split;
            // A nonzero Ptr_50 is looked up in Reference.KaimeiTbl and printed as that record's
            // Sei followed by its Mei.
            rows += Ptr_50 != 0 ? Reference.KaimeiTbl[Ptr_50].Sei + Reference.KaimeiTbl[Ptr_50].Mei + split : split;
            rows += Ptr_54 != 0 ? Reference.KaimeiTbl[Ptr_54].Sei + Reference.KaimeiTbl[Ptr_54].Mei + split : split;
            rows += Int_58 != 0 ? Int_58 + split : split;
            rows += Int_5C != 0 ? Int_5C + split : split;
            rows += Int_60 != 0 ? Int_60 + split : split;
            // The bytes at 0x64–0x67 are always printed as two hex digits, zeros included.
            rows += Buf[0x64].ToString("X2") + split;
            rows += Buf[0x65].ToString("X2") + split;
            rows += Buf[0x66].ToString("X2") + split;
            rows += Buf[0x67].ToString("X2") + split;
            rows = rows.Remove(rows.Length - 1);
            return rows;
        }

        /// <summary>
        /// タブ区切り形式
        /// </summary>
        /// <param name="type">データをどのように出力するか</param>
        public string BufToString(int type)
        {
            string rows = string.Empty;
            string split = "\t";
            rows += ID + split;
            rows += string.Format("{0:X8}", Address) + split;
            // Every byte is written from offset 0, as two hex digits when type is 1 and as decimal
            // otherwise.
            foreach (byte buf in Buf)
            {
                if (type == 1)
                {
                    rows += string.Format("{0:X2}", buf) + split;
                }
                else
                {
                    rows += buf + split;
                }
            }
            rows = rows.Remove(rows.Length - 1);
            return rows;
        }
    }
}

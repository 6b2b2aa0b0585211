/*
 * Locates the game's table of 32 index records in another process and builds one IndexAddress per
 * record. The constructor loops until it either validates a start address or has already searched
 * once. Validation requires record 1 to report a Count of 3622. When no address is known, the
 * constructor calls SearchAddres, which scans process memory for a repeated marker and derives the
 * start address from where it is found. Once the address is validated, SetDate copies the scenario
 * name and four date values into Reference. BeginAddres is static, so an address found once is
 * reused by every later instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows;

namespace N14
{
    /// <summary>IndexAddressクラス郡を配列にして格納したクラス</summary>
    public class IndexAddressTable
    {
        /// <summary>
        /// State for the constructor loop. The searched flag is set just before the single scan,
        /// the valid flag is set once record 1 checks out, and the end flag stops the loop.
        /// </summary>
        bool _BeginAddresIsSearched;
        bool _BeginAddresIsValid;
        bool _IsSearchEnd;

        /// <summary>400バイト塊を格納した配列</summary>
        public IndexAddress[] DataArray { get; set; }

        /// <summary>400バイト塊インスタンスを提供するインデクサ</summary>
        /// <param name="i">インデックス</param>
        public IndexAddress this[int i]
        {
            get
            {
                // An out-of-range index returns null instead of throwing, so callers must check
                // the result.
                if (0 <= i && i < DataArray.Length)
                {
                    return DataArray[i];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Shared by all instances. A value of 0 or less makes the constructor search before
        /// building any entries.
        /// </summary>
        public static int BeginAddres = 0;
        /// <summary>
        /// Matches the 32 members of Index, with one IndexAddress per member.
        /// </summary>
        public static int Count = 32;
        public static int Size = 16;
        /// <summary>
        /// Subtracted from the match position in SearchAddres to get BeginAddres.
        /// </summary>
        public static int Offset = 255088;

        /// <summary>
        /// Position of each record in DataArray. KAHOU is 12, which is the index KahouTable reads
        /// directly.
        /// </summary>
        public enum Index
        {
            TATEMONO = 0,
            BUSYOU, 
            SEIRYOKU, 
            GUNDAN, 
            KYOTEN, 
            KYOTEN_NAME,
            BUTAI,
            HOUSHIN, 
            YOUSYO, 
            CHIKEI,
            SHISETSU, 
            DATA11,
            KAHOU, 
            KUNI, 
            SENGOKUDEN, 
            CHIHOU, 
            KAIDOU,
            KAIMEI, 
            DATA18, 
            TOKUSEI, 
            DATA20,
            SEICHOU_TYPE, 
            DATA22,
            HEIKA_JINKEI, 
            SENPOU, 
            KOUKA, 
            SEISAKU, 
            KOKUJIN, 
            DATA28,
            DATA29,
            DATA30,
            DATA31,
        }

        /// <summary>Constructor</summary>
        public IndexAddressTable()
        {
            DataArray = new IndexAddress[Count];

            // With BeginAddres at 0, the first pass only searches and the second pass builds and
            // validates. If validation still fails after the search, the loop ends without calling
            // SetDate and _BeginAddresIsValid stays false.
            while (!_IsSearchEnd)
            {
                if (0 < BeginAddres)
                {
                    for (int i = 0; i < DataArray.Length; i++)
                    {
                        // Entries are recreated on every pass, after any new BeginAddres from the
                        // search has been stored.
                        DataArray[i] = new IndexAddress(i);
                    }

                    // Record 1 (BUSYOU) must report exactly 3622 as its count; any other value
                    // rejects the current start address.
                    if (DataArray[1].Count == 3622)
                    {
                        _BeginAddresIsValid = true;

                        _IsSearchEnd = true;

                        SetDate();
                    }
                    else if (_BeginAddresIsSearched)
                    {
                        _IsSearchEnd = true;
                    }
                }

                // Runs at most once, because SearchAddres sets _BeginAddresIsSearched before
                // scanning.
                if (!_BeginAddresIsSearched && !_BeginAddresIsValid)
                {
                    BeginAddres = SearchAddres();
                }
            }
        }

        /// <summary>インデックスアドレス及びアドレスオフセットのサーチ
        /// <para>原則、『蠣崎季広』武将データ比較し初めて見つかったものをオフセットに使用する</para></summary>
        private int SearchAddres()
        {
            Win32.Toolhelp.HEAPENTRY32 hEntry32 = new Win32.Toolhelp.HEAPENTRY32();
            hEntry32.dwSize = (uint)Marshal.SizeOf(hEntry32);

            List<uint> HeapIDList = new List<uint>();

            Win32.Toolhelp.HEAPLIST32 hList32 = new Win32.Toolhelp.HEAPLIST32();
            hList32.dwSize = (uint)Marshal.SizeOf(hList32);

            List<Win32.Toolhelp.HEAPLIST32> HeapList32List = new List<Win32.Toolhelp.HEAPLIST32>();

            // Heap list snapshot of the target process. Its entries are collected and the IDs
            // sorted, and the handle is closed before the memory scan starts.
            IntPtr HeapListSnap = Tool.Toolhelp.CreateSnapshot(Tool.Toolhelp.Flag.Snapheaplist, Process.ID);
            _BeginAddresIsSearched = true;

            if (Win32.Toolhelp.Heap32ListFirst(HeapListSnap, ref hList32))
            {
                do
                {
                    HeapIDList.Add(hList32.th32HeapID);
                    HeapList32List.Add(hList32);
                }
                while (Win32.Toolhelp.Heap32ListNext(HeapListSnap, ref hList32));
            }

            HeapIDList.Sort();

            Win32.Handle.CloseHandle(HeapListSnap);

            byte[] mem;
            // offset is the distance between the two copies of the marker that must both match;
            // searchSize is the number of bytes read per block.
            int offset = 512;
            int searchSize = 8192;
            string searchStr = "蠣崎";
            Encoding sjisEnc = Encoding.GetEncoding("Shift_JIS");
            byte[] CompStr = sjisEnc.GetBytes(searchStr);
            // The marker is the Shift_JIS bytes followed by one zero byte, because the array is
            // one byte longer and a new array starts zeroed.
            byte[] CompMagic = new byte[CompStr.Length + 1];
            CompStr.CopyTo(CompMagic, 0);

            bool flg = false;

            // Scans upward from the entry point while the address stays below PrivateMemorySize.
            int addr = Process.EntryPointAddress;
            while (addr < Process.PrivateMemorySize)
            {
                mem = Tool.Debug.ReadProcessMemory(Process.Handle, (int)addr, searchSize, false);

                // The bound keeps i + offset + CompMagic.Length inside the block, so the second
                // comparison never reads past the end of mem.
                for (int i = 0; i <= mem.Length - CompMagic.Length - offset; i++)
                {
                    for (int j = 0; j < CompMagic.Length; j++)
                    {
                        if (mem[i + j] != CompMagic[j]) { break; }

                        if (j == CompMagic.Length - 1)
                        {
                            // The first copy matched, so the same bytes must also appear offset
                            // bytes further on.
                            if (BitConverter.ToString(mem, i + offset, CompMagic.Length) == BitConverter.ToString(CompMagic))
                            {
                                // The returned address is 4 bytes before the first copy, minus
                                // Offset: a match at position i of the block read at address A
                                // gives A + i - 4 - 255088.
                                flg = true;

                                // 見つかった時点でリターン
                                return (int)addr + i - 4 - Offset;
                            }
                        }
                    }
                }

                // Consecutive blocks overlap by CompMagic.Length + offset bytes, so a pair that
                // straddles a block edge is still found. With a 5-byte marker, each step advances
                // 8192 - 5 - 512 = 7675 bytes.
                addr = addr + searchSize - CompMagic.Length - offset;

            } // while End

            // Steps back one stride so the message shows the start of the last block that was
            // read.
            addr = addr - (searchSize - CompMagic.Length - offset);
            if (!flg)
            {
                MessageBox.Show("『蠣崎季広』『蠣崎慶広』の武将データが見つかりません。\nサーチ範囲の設定に穴がありそうです。申し訳ない。" + Environment.NewLine + "Last Address : 0x" + addr.ToString("X8"), "蠣崎サーチ失敗", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                MessageBox.Show("インデックスアドレステーブルを見つけられませんでした。" + Environment.NewLine + "Last Address : 0x" + addr.ToString("X8"), "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            // If no address is found, the whole application ends; the return after it is never
            // reached.
            Environment.Exit(0);
            return -1;
        }

        public void SetDate()
        {
            byte[] buf;

            // 23 bytes at BeginAddres + 704 are read as the scenario name.
            buf = Tool.Debug.ReadProcessMemory(Process.Handle, BeginAddres + 704, 23);
            Reference.ScenarioName = Tool.Text.BytesToString(buf, 0, 23);

            // 16 bytes at BeginAddres + 1180 hold four consecutive Int32 values, taken from
            // offsets 0, 4, 8 and 12 in this order.
            buf = Tool.Debug.ReadProcessMemory(Process.Handle, BeginAddres + 1180, 16);
            Reference.DateNen = BitConverter.ToInt32(buf, 0);
            Reference.DateTsuki = BitConverter.ToInt32(buf, 4);
            Reference.DateNichi = BitConverter.ToInt32(buf, 8);
            Reference.DateJi = BitConverter.ToInt32(buf, 12);
        }

        /// <summary>WriteData</summary>
        public void WriteDataToText(string fileName)
        {
            WriteDataToText(fileName, 0);
        }

        /// <summary>WriteData</summary>
        public void WriteDataToText(string fileName, int type)
        {
            // Overwrites any existing file and writes Shift_JIS text.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName, false, System.Text.Encoding.GetEncoding("shift_jis"));

            // Type 0 writes a header and one formatted line per record. Any other type writes
            // BufToString lines with no header.
            if (type == 0)
            {
                sw.WriteLine(IndexAddress.GetTitle());
            }

            foreach (IndexAddress ia in DataArray)
            {
                if (type == 0)
                {
                    sw.WriteLine(ia.ToString());
                }
                else
                {
                    sw.WriteLine(ia.BufToString());
                }
            }
            sw.Close();
        }

    }
}

/*
 * Loads every building record listed in index entry 0 of the Reference tables and keeps them in
 * DataArray, ordered by ID. Records are found by address with linear searches, with fixed
 * fallbacks when none matches. Loading runs in the constructor, sequentially or with Parallel.For
 * depending on Reference.IsMultiThread. WriteDataToText exports the table as Shift-JIS text,
 * either as decoded columns or as raw bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace N14
{
	/// <summary>
	/// 建物テーブル
	/// </summary>
  public class TatemonoTable
  {
  	/// <summary>
  	/// テーブル先頭アドレス
  	/// </summary>
    public static int IndexTableAddress {get{return Reference.IndexAddressTbl[0].BeginAddres;}}
    /// <summary>データ件数</summary>
    public static int Count {get{return Reference.IndexAddressTbl[0].Count;}}
    /// <summary>データサイズ</summary>
    public static int Size {get{return Reference.IndexAddressTbl[0].Size;}}

		/// <summary>テーブルデータ</summary>
    public Tatemono[] DataArray {get;set;}
		/// <summary>デフォルトのプロパティ</summary>
		public Tatemono this[int address]{ get{ return Array.Find(DataArray,(d)=>{return d.Address == address;}); } }

		/// <summary>
		/// アドレスをキーにインデックス番号を取得
		/// </summary>
		/// <param name="address">アドレス</param>
		/// <returns>検出したインデックス番号(検出できない場合-1)</returns>
		public int GetIndexByAddress(int address)
		{
			// Searches linearly; the indexer and the lookups below do the same, so each call costs
			// O(Count).
			return Array.FindIndex(DataArray,(d)=>{return d.Address == address;});
		}

		/// <summary>
		/// アドレスをキーにID番号を取得
		/// </summary>
		/// <param name="address">アドレス</param>
		/// <returns>検出したID番号(検出できない場合-1)</returns>
		public int GetIDByAddress(int address)
		{
			var T = Array.Find(DataArray,(d)=>{return d.Address == address;});
			return (T == null) ? -1 : T.ID;
		}

		/// <summary>
		/// アドレスを指定して施設名を取得
		/// </summary>
		/// <param name="address">アドレス(0なら空文字列を返す)</param>
		/// <returns>検出した施設名(検出できない場合アドレスの16進文字列)</returns>
		public string GetShisetsuNameByAddress(int address)
		{
			if(address == 0)return string.Empty;
			var T = Array.Find(DataArray,(d)=>{return d.Address == address;});
			// Behaves exactly like GetNameByAddress: an unmatched address returns its eight-digit
			// hex string, and zero returns an empty string.
			return (T != null) ? T.ShisetsuName : address.ToString("X8");
		}

		/// <summary>
		/// アドレスを指定して現在耐久力を取得
		/// </summary>
		/// <param name="address">アドレス(0なら0を返す)</param>
		/// <returns>現在耐久力（検出できない場合は0）</returns>
		public int GetTaikyuuByAddress(int address)
		{
			if(address == 0)return 0;
			var T = Array.Find(DataArray,(d)=>{return d.Address == address;});
			return (T != null) ? (int)T.TaikyuuNow : 0;
		}

		/// <summary>
		/// アドレスを指定して施設名を取得
		/// </summary>
		/// <param name="address">アドレス(0なら空を返す)</param>
		/// <returns>施設名（検出できない場合はアドレスの16進文字列）</returns>
		public string GetNameByAddress(int address)
		{
			if(address == 0)return string.Empty;
			var T = Array.Find(DataArray,(d)=>{return d.Address == address;});
			return (T != null) ? T.ShisetsuName : address.ToString("X8");
		}
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TatemonoTable()
		{
			// Reads every record from process memory at construction, so creating a table needs
			// the process handle to be available.
			this.SetData(Reference.IsMultiThread);
		}

		/// <summary>
		/// テーブルのデータをメンバに格納する
		/// </summary>
		private void SetData(){ SetData(false); }

    /// <summary>
    /// テーブルのデータをメンバに格納する
    /// </summary>
    private void SetData(bool isMultiThread)
    {
    	List<N14.Tatemono> list = new List<N14.Tatemono>();

			// Parallel tasks add records in any order, so the list is sorted by ID afterwards. The
			// subtraction cannot overflow because IDs run from 0 to Count-1.
			if(isMultiThread)
			{
				Parallel.For(0,Count,(i)=>{SetDataArray(ref list,i);});
				list.Sort((d1,d2)=>{return d1.ID - d2.ID;});
			}else
			{
			  for(int i=0;i<Count;i++)SetDataArray(ref list,i);
			}
			this.DataArray = list.ToArray();
    }

    private void SetDataArray(ref List<Tatemono> list,int i)
    {
      // Records are contiguous: with Size 0x30 and i = 2, the record starts 0x60 bytes after
      // FirstDataAddress.
      int address = Reference.IndexAddressTbl[0].FirstDataAddress + Size * i;
      var T = new Tatemono(address,i);
      T.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Tatemono.OnPropertyChanged);
    	// The lock is needed because List is not thread-safe when Parallel.For adds to it.
    	lock(list){ list.Add(T); }
    }

    /// <summary>
    /// テーブルのデータをファイルに落とす
    /// </summary>
    /// <param name="fileName">落とすファイル名</param>
    public void WriteDataToText(string fileName)
    {
      WriteDataToText(fileName,0);
    }

    /// <summary>
    /// テーブルのデータをファイルに落とす
    /// </summary>
    /// <param name="fileName">落とすファイル名</param>
    /// <param name="type">出力方法</param>
    public void WriteDataToText(string fileName,int type)
    {
      // The second argument false overwrites any existing file rather than appending to it.
      var SW = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));
			// The header row is written only for type 0; raw byte dumps have no header.
			if(type == 0)SW.WriteLine(Tatemono.GetTitle());
			
      foreach(var T in DataArray)
      {
      	// Type 0 writes decoded columns; type 1 writes raw hex bytes and any other type raw
      	// decimal bytes, both through BufToString.
      	if(type == 0)
      		SW.WriteLine(T.ToString());
      	else
      	  SW.WriteLine(T.BufToString(type));
      }
      SW.Close();
    }
  }
}

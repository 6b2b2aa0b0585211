/*
 * Builds one Param per 4-byte slot of a table whose start address and entry count depend on
 * Process.VersionInt, and stores them in DataArray when constructed. Entries are created either
 * sequentially or with Parallel.For into a shared locked list. The indexer looks an entry up by
 * its address, and WriteDataToText exports every entry as a Shift-JIS text line.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace N14
{
	/// <summary>
	/// パラメータ表を構成する
	/// </summary>
	public class ParamTable
	{
		/// <summary>
		/// パラメータの数を返す
		/// </summary>
		public static int Count
		{
			get
			{
				// Any version other than 1005 or 1004 falls through to 1333 entries.
				switch (Process.VersionInt)
				{
					case 1005:
						return 1368;
					case 1004:
						return 1348;
					default:
						return 1333;
				}
			}
		}

		/// <summary>
		/// パラメータ一つのサイズを返す
		/// </summary>
		public static int Size
		{
			get
			{
				return 0x04;
			}
		}

		/// <summary>
		/// パラメータ表開始アドレスを返す
		/// </summary>
		public static int BeginAddress
		{
			get
			{
				switch (Process.VersionInt)
				{
					case 1005:
						return 0x00DE6B08;
					case 1004:
						return 0x00DFAAF8;
					default:
						return 0x00DEFB80;
				}
			}
		}

		/// <summary>
		/// 読み込んだString型の装備名配列を返す
		/// </summary>
		public string[] NameArray
		{
			get;
			set;
		}

		/// <summary>
		/// 読み込み用の配列
		/// </summary>
		public int[] ValueArray
		{
			get;
			set;
		}

		/// <summary>
		/// 読み込んだParam型の配列を返す
		/// </summary>
		public Param[] DataArray
		{
			get;
			set;
		}

		/// <summary>
		/// アドレスから情報を取得する
		/// </summary>
		/// <returns>取得結果Param型</returns>
		public Param this[ int address ]
		{
			get
			{
				// This is a linear search over DataArray that returns default(Param) when no entry
				// has that address, for example BeginAddress + 4 * Count, which lies just past the
				// last entry.
				return Array.Find( DataArray ,
					d => d.Address == address );
			}
		}

		/// <summary>
		/// 初期化。名前・パラメータ配列を設定
		/// </summary>
		public ParamTable()
		{
			// データを設定
			SetData( Reference.IsMultiThread );
		}

		/// <summary>
		/// 内部データを設定
		/// </summary>
		private void SetData()
		{
			SetData( false );
		}

		private void SetData( bool isMultiThread )
		{
			List<Param> list = new List<Param>();
			// Parallel iterations add entries in any order, so this branch sorts them by ParamID
			// afterwards, while the loop below already adds them in index order.
			if ( isMultiThread )
			{
				// 並列処理
				Parallel.For( 0, Count, i =>
					{
						SetDataArray( ref list, i );
					} );
				// ソート
				list.Sort(
					( d1, d2 ) => d1.ParamID - d2.ParamID );
			}
			else
			{
				for ( int i = 0; i < Count; i++ )
					SetDataArray( ref list, i );
			}
			// 配列に書き出し
			DataArray = list.ToArray();
		}

		/// <summary>
		/// 数値が入っているパラメータを設定する
		/// </summary>
		/// <param name="i">反復回数(0起算)</param>
		private void SetDataArray(ref List<Param> list, int i)
		{
			// For example, under version 1005 with i = 2 the address is 0x00DE6B08 + 8 =
			// 0x00DE6B10.
			int address = BeginAddress +
				Size * i;
			Param param = new Param( address, i );
			// プロパティ変更時
			param.PropertyChanged += Param.OnPropertyChanged;
			// The list is shared by parallel iterations, and List is not safe for concurrent Add,
			// so the lock is needed.
			lock ( list )
				list.Add( param );
		}

		/// <summary>
		/// テキストファイルにItemParamを書き込み
		/// </summary>
		/// <param name="fileName">書き込み先ファイル名</param>
		public void WriteDataToText( string fileName )
		{
			WriteDataToText( fileName, 0 );
		}

		/// <summary>
		/// テキストファイルにItemParamを書き込み
		/// </summary>
		/// <param name="fileName">書き込み先ファイル名</param>
		/// <param name="type">種類</param>
		public void WriteDataToText( string fileName, int type )
		{
			// The file is overwritten, not appended to.
			StreamWriter sw = new StreamWriter( fileName, false, Encoding.GetEncoding( "shift_jis" ) );
			// Type 0 writes a header line plus ToString lines, while any other type writes only
			// BufToString(type) lines.
			if ( type == 0 )
				sw.WriteLine( Param.GetTitle() );
			foreach ( var item in DataArray )
				if ( type == 0 )
					sw.WriteLine( item.ToString() );
				else
					sw.WriteLine( item.BufToString( type ) );
			sw.Close();
		}
	}
}

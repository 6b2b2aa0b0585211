/*
 * Loads every Kuni record from the game process and offers lookups by address or name, plus
 * Shift-JIS text export. The start address, count and record size come from entry 13 of
 * Reference.IndexAddressTbl. Records lie back to back, and each Kuni's ID is its position in that
 * block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.ComponentModel;
using System.Windows;
using System.Threading.Tasks;
using Tool;

namespace N14
{
  /// <summary>
  /// 国コレクション 
  /// </summary>
  public class KuniTable
  {
    /// <summary>
    /// インデックステーブルのアドレス。
    /// </summary>
    public static int IndexTableAddress { get { return Reference.IndexAddressTbl[ 13 ].BeginAddres; } }

    /// <summary>
    /// データの個数。
    /// </summary>
    public static int Count { get { return Reference.IndexAddressTbl[ 13 ].Count; } }

    /// <summary>
    /// データの大きさ。
    /// </summary>
    public static int Size { get { return Reference.IndexAddressTbl[ 13 ].Size; } }

    /// <summary>
    /// 列挙用データ配列。
    /// </summary>
    public Kuni[] DataArray { get; set; }

    /// <summary>
    /// アドレスで検索する。
    /// </summary>
    public Kuni this[ int address ]
    {
      // Linear search that returns null when no record has that address.
      get
      {
        return Array.Find( DataArray, d => d.Address == address );
      }
    }

    /// <summary>名配列。空白含む。</summary>
    public string[] NameArray { get; set; }

    /// <summary>
    /// アドレスからインデックス
    /// </summary>
    public int GetIndexByAddress( int address )
    {
      // Returns -1 when no record matches, as Array.FindIndex does.
      return Array.FindIndex( DataArray, d => d.Address == address );
    }

    /// <summary>アドレスからID。</summary>
    public int GetIDByAddress( int address )
    {
      Kuni kuni = Array.Find( DataArray, d => d.Address == address );

      if ( kuni == null )
        return -1;

      return kuni.ID;
    }

    /// <summary>
    /// 名前からアドレス。
    /// </summary>
    public int GetAddressByName( string name )
    {
      // A null or empty name and a name with no match both give 0. When names repeat, the first
      // record in ID order wins.
      if ( string.IsNullOrEmpty( name ) )
        return 0;

      Kuni kuni = Array.Find( DataArray, delegate( Kuni d ) { return d.Name == name; } );

      if ( kuni != null )
        return kuni.Address;

      return 0;
    }

    /// <summary>
    /// 名前を返す。
    /// </summary>
    public string GetNameByAddress( int address )
    {
      // Address 0 gives an empty string. An address not in the table gives its 8-digit hex form
      // instead of failing, so 0x12AB becomes "000012AB".
      if ( address == 0 )
        return string.Empty;

      Kuni kuni = Array.Find( DataArray, d => d.Address == address );

      if ( kuni != null )
        return kuni.Name;

      return address.ToString( "X8" );
    }

    public KuniTable()
    {
      SetData( Reference.IsMultiThread );
    }

    /// <summary>
    /// データを設定する。
    /// </summary>
    private void SetData()
    {
      SetData( false );

    }

    /// <summary>
    /// データを設定する。
    /// </summary>
    private void SetData( bool isMultiThread )
    {
      List<Kuni> list = new List<Kuni>();

      if ( isMultiThread )
      {
        // Parallel iterations add in any order, so sorting by ID restores the order the sequential
        // loop produces, since ID equals i.
        Parallel.For( 0, Count, i =>
        {
          SetDataArray( ref list, i );
        } );

        list.Sort( ( d1, d2 ) =>
        {
          return d1.ID - d2.ID;
        } );
      }
      else
      {
        for ( int i = 0; i < Count; i++ )
        {
          SetDataArray( ref list, i );
        }
      }

      DataArray = list.ToArray();

      // 国の名前一覧を作る。

      List<string> nameList = new List<string>();
     
      // Unnamed records are skipped and one empty string is appended at the end. Three records
      // with one blank name give two names plus "", three entries in all.
      for ( int i = 0; i < list.Count; i++ )
      {
        if ( !string.IsNullOrEmpty( list[ i ].Name ) )
          nameList.Add( list[ i ].Name );
      }

      // 空白も追加しておこう。

      nameList.Add( string.Empty );

      NameArray = nameList.ToArray();
    }

    /// <summary>
    /// データを設定する。
    /// </summary>
    private void SetDataArray( ref List<Kuni> list, int i )
    {
      // Record i lives at FirstDataAddress + Size × i, so i = 2 is two records past the first. The
      // Kuni constructor reads memory at once, so the parallel path reads records concurrently.
      int address = Reference.IndexAddressTbl[ 13 ].FirstDataAddress + Size * i;
      Kuni data = new Kuni( address, i );
      data.PropertyChanged += new PropertyChangedEventHandler( Kuni.OnPropertyChanged );

      lock ( list )
      {
        list.Add( data );
      }
    }

    public void WriteDataToText( string fileName )
    {
      WriteDataToText( fileName, 0 );
    }

    /// <param name="type">型。0:10進数、1:16進数。</param>
    public void WriteDataToText( string fileName, int type )
    {

      // Overwrites the file. Type 0 writes the GetTitle header and readable ToString rows; any
      // other type writes BufToString byte rows, hex for 1 and decimal otherwise.
      StreamWriter sw = new StreamWriter( fileName, false, Encoding.GetEncoding( "shift_jis" ) );

      if ( type == 0 )
        sw.WriteLine( Kuni.GetTitle() );

      foreach ( var item in DataArray )
      {
        if ( type == 0 )
        {
          sw.WriteLine( item.ToString() );
        }
        else
        {
          sw.WriteLine( item.BufToString( type ) );
        }

      }

      sw.Close();
    }

    public void WriteIndexType3ToText( string fileName )
    {

      // Each WriteTemp block already ends with a newline, so WriteLine leaves a blank line between
      // records.
      StreamWriter sw = new StreamWriter( fileName, false, Encoding.GetEncoding( "shift_jis" ) );

      foreach ( var item in DataArray )
      {
        sw.WriteLine( item.WriteTemp() );
      }

      sw.Close();
    }

  }

}

/*
 * Holds one record copied from the game process at Address and exposes its bytes as typed
 * properties over Buf. Editable properties change Buf, push the whole buffer back to the process,
 * then raise PropertyChanged for bindings. Pointer fields are followed lazily: the Index
 * properties and the IndexType2Pointer and IndexType3Pointer wrappers read more memory each time
 * they are accessed. Reference.KyotenTbl, KuniTbl, YousyoTbl and ChihouTbl turn addresses into
 * names, so ToString, ChihouName and WriteTemp need them loaded. GetTitle, ToString, BufToString
 * and WriteTemp produce the tab-separated rows that KuniTable writes to file.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Windows;
using static N14.N14Tool;

namespace N14
{
  /// <summary>
  /// 国データ
  /// </summary>
  public class Kuni : INotifyPropertyChanged
  {
    /// <summary>
    /// データ
    /// </summary>
    public Byte[] Buf { get; private set; }

    /// <summary>
    /// ID
    /// </summary>
    public int ID { get; private set; }

    /// <summary>
    /// アドレス
    /// </summary>
    public int Address { get; private set; }

    /// <summary>
    /// MAGIC
    /// </summary>
    public string Magic { get { return BitConverter.ToString( Buf, 0, 4 ); } }

    /// <summary>
    /// 地方へのアドレス
    /// </summary>
    public int ChihouAddress { get { return BitConverter.ToInt32( Buf, 4 ); } }

    /// <summary>
    /// ポインタ 
    /// </summary>
    public int Ptr_08 { get { return BitConverter.ToInt32( Buf, 8 ); } }

    /// <summary>
    /// ポインタ 
    /// </summary>
    public int Ptr_0C { get { return BitConverter.ToInt32( Buf, 0x0C ); } }

    /// <summary>
    /// ポインタ 
    /// </summary>
    public int Ptr_10 { get { return BitConverter.ToInt32( Buf, 0x10 ); } }

    /// <summary>
    /// All editable fields follow one pattern. An equal value returns early, so nothing is written
    /// and nothing is raised. Otherwise Buf changes first so WriteData sends the new bytes, and
    /// PropertyChanged fires even when the process could not be opened, which leaves Buf ahead of
    /// game memory.
    /// </summary>
    public int Int32_14 
    {
      get
      {
        return BitConverter.ToInt32( Buf, 0x14 );
      }
      set
      {
        if ( value == Int32_14 )
          return;

        BitConverter.GetBytes( value ).CopyTo( Buf, 0x14 );
        WriteData();
        OnPropertyChanged( "Int32_14" );
      }
    }

    /// <summary>
    /// 拠点インデックス 
    /// </summary>
    public int KyotenIdxPtr { get { return BitConverter.ToInt32( Buf, 0x18 ); } }

    /// <summary>
    /// 拠点インデックス数
    /// </summary>
    public int KyotenIdxCount { get { return BitConverter.ToInt32( Buf, 0x1C ); } }

    public int Int32_20 
    {
      get
      {
        return BitConverter.ToInt32( Buf, 0x20 ); 
      }
      set
      {
        if ( value == Int32_20 )
          return;

        BitConverter.GetBytes( value ).CopyTo( Buf, 0x20 );
        WriteData();
        OnPropertyChanged( "Int32_20" );
      }
    }

    /// <summary>
    /// ポインタ 
    /// </summary>
    public int Ptr_24 { get { return BitConverter.ToInt32( Buf, 0x24 ); } }

    /// <summary>
    /// ポインタ 
    /// </summary>
    public int Ptr_28 { get { return BitConverter.ToInt32( Buf, 0x28 ); } }

    /// <summary>
    /// ポインタ 
    /// </summary>
    public int Ptr_2C { get { return BitConverter.ToInt32( Buf, 0x2C ); } }

    public int Int32_30 
    {
      get
      {
        return BitConverter.ToInt32( Buf, 0x30 );
      }
      set
      {
        if ( value == Int32_30 )
          return;

        BitConverter.GetBytes( value ).CopyTo( Buf, 0x30 );
        WriteData();
        OnPropertyChanged( "Int32_30" );
      }
    }

    public int Int32_34 
    {
      get
      {
        return BitConverter.ToInt32( Buf, 0x34 );
      }
      set
      {
        if ( value == Int32_34 )
          return;

        BitConverter.GetBytes( value ).CopyTo( Buf, 0x34 );
        WriteData();
        OnPropertyChanged( "Int32_34" );
      }
    }

    public Byte Byte_38
    {
      get { return Buf[ 0x38 ]; }
      set
      {
        if ( value == Byte_38 )
          return;

        Buf[ 0x38 ] = value;

        WriteData();
        OnPropertyChanged( "Byte_38" );
      }
    }

    /// <summary>
    /// The 11 bytes from 0x39 through 0x43 end exactly where Yomi begins at 0x44, so the two field
    /// lengths bound each other.
    /// </summary>
    public string Name 
    {
      get { return Tool.Text.BytesToString( Buf, 0x39, 0x0B ); }
      set
      {
        if ( Name == value )
          return;

        // A null or empty value is refused, but PropertyChanged still fires so a bound editor
        // reloads the stored name instead of keeping the blank.
        if ( string.IsNullOrEmpty( value ) )
        {
          OnPropertyChanged( "Name" );
          return;
        }

        Byte[] buf = Tool.Text.StringToBytes( value, 11 );
        buf.CopyTo( Buf, 0x39 );

        WriteData();

        OnPropertyChanged( "Name" );
      }
    }

    /// <summary>
    /// Yomi spans 0x13 (19) bytes, 0x44 through 0x56, and stops just before the signed byte at
    /// 0x57.
    /// </summary>
    public string Yomi
    {
      get { return Tool.Text.BytesToString( Buf, 0x44, 0x13 ); }
      set
      {
        if ( Yomi == value )
          return;

        if ( string.IsNullOrEmpty( value ) )
        {
          OnPropertyChanged( "Yomi" );
          return;
        }

        Byte[] buf = Tool.Text.StringToBytes( value, 0x13 );
        buf.CopyTo( Buf, 0x44 );

        WriteData();

        OnPropertyChanged( "Yomi" );
      }
    }

    /// <summary>
    /// The byte is stored raw and the cast reinterprets it, so 0xFF reads as -1 and writing -1
    /// stores 0xFF.
    /// </summary>
    public SByte SByte_57
    {
      get { return (SByte)Buf[ 0x57 ]; }
      set
      {
        if ( value == SByte_57 )
          return;

        Buf[ 0x57 ] = (byte)value;

        WriteData();
        OnPropertyChanged( "SByte_57" );
      }
    }

    /// <summary>
    /// 国インデックス 
    /// </summary>
    public int KuniIdxPtr { get { return BitConverter.ToInt32( Buf, 0x58 ); } }

    /// <summary>
    /// 国インデックス数
    /// </summary>
    public int KuniIdxCount { get { return BitConverter.ToInt32( Buf, 0x5C ); } }

    public int Int32_60
    {
      get { return BitConverter.ToInt32( Buf, 0x60 ); }
      set
      {
        if ( value == Int32_60 )
          return;

        BitConverter.GetBytes( value ).CopyTo( Buf, 0x60 );
        WriteData();
        OnPropertyChanged( "Int32_60" );
      }
    }

    /// <summary>
    /// 要所インデックス 
    /// </summary>
    public int YousyoIdxPtr { get { return BitConverter.ToInt32( Buf, 0x64 ); } }

    /// <summary>
    /// 要所インデックス数
    /// </summary>
    public int YousyoIdxCount { get { return BitConverter.ToInt32( Buf, 0x68 ); } }

    public int Int32_6C
    {
      get { return BitConverter.ToInt32( Buf, 0x6C ); }
      set
      {
        if ( value == Int32_6C )
          return;

        BitConverter.GetBytes( value ).CopyTo( Buf, 0x6C );
        WriteData();
        OnPropertyChanged( "Int32_6C" );
      }
    }

    public int Int32_70
    {
      get { return BitConverter.ToInt32( Buf, 0x70 ); } 
      set
      {
        if ( value == Int32_70 )
          return;

        BitConverter.GetBytes( value ).CopyTo( Buf, 0x70 );
        WriteData();
        OnPropertyChanged( "Int32_70" );
      }
    }

    /// <summary>
    /// 国インデックス 
    /// </summary>
    public int KuniIdx3Ptr { get { return BitConverter.ToInt32( Buf, 0x74 ); } }

    /// <summary>
    /// 国インデックス数
    /// </summary>
    public int KuniIdx3Count { get { return BitConverter.ToInt32( Buf, 0x78 ); } }

    public int Int32_7C
    {
      get { return BitConverter.ToInt32( Buf, 0x7C ); } 
      set
      {
        if ( value == Int32_7C )
          return;

        BitConverter.GetBytes( value ).CopyTo( Buf, 0x7C );
        WriteData();
        OnPropertyChanged( "Int32_7C" );
      }
    }

    /// <summary>
    /// 地方名。
    /// </summary>
    public string ChihouName
    {
      // Looked up through Reference.ChihouTbl on every read, so nothing is cached here.
      get
      {
        return Reference.ChihouTbl.GetName( ChihouAddress );
      }
    }

    /// <summary>アドレス（16進数）。</summary>
    public string AddressHex { get { return Address.ToString( "X8" ); } }

    /// <summary>
    /// Each access constructs a new Index1 and reads 16 bytes from the process again; ToString
    /// touches each of these properties four times.
    /// </summary>
    public Index1 Index08 
    {
      get { return new Index1( Ptr_08 ); }
    }

    public Index1 Index0C
    {
      get { return new Index1( Ptr_0C ); }
    }

    public Index1 Index10
    {
      get { return new Index1( Ptr_10 ); }
    }

    /// <summary>
    /// Hold the 32-bit value found at Ptr_24, Ptr_28 and Ptr_2C as 8-digit hex, set once by
    /// SetData. They stay null when the pointer is 0, and ToString writes that as an empty cell.
    /// </summary>
    public string Pointer1Data { get; set; }
    public string Pointer2Data { get; set; }
    public string Pointer3Data { get; set; }

    /// <summary>
    /// These wrapper properties also build a new object from their pointer field on every access.
    /// </summary>
    public IndexType2Pointer IndexDataArray18
    {
      get
      {
        return IndexType2Pointer.Create( KyotenIdxPtr );
      }
    }

    public IndexType2Pointer IndexDataArray58
    {
      get
      {
        return IndexType2Pointer.Create( KuniIdxPtr );
      }
    }

    public IndexType2Pointer IndexDataArray64
    {
      get
      {
        return IndexType2Pointer.Create( YousyoIdxPtr );
      }
    }

    public IndexType3Pointer IndexType3Pointer78
    {
      get
      {
        return new IndexType3Pointer( KuniIdx3Ptr );
      }
    }


    /// <summary>
    /// The record is read from memory at once, so Process.Handle must be usable before a Kuni is
    /// constructed.
    /// </summary>
    public Kuni( int address, int id )
    {
      ID = id;
      Address = address;

      SetData();
    }

    private void SetData()
    {
      // KuniTable.Size comes from the index address table. The getters reach offset 0x7F, since
      // Int32_7C covers 0x7C through 0x7F, so a record must be at least 0x80 bytes.
      Buf = Tool.Debug.ReadProcessMemory( Process.Handle, Address, KuniTable.Size );

      // Each pointer is dereferenced only when nonzero, reading a single 4-byte value. These are
      // snapshots and are not refreshed after construction.
      if ( Ptr_24 != 0 )
      {
        Byte[] buf = Tool.Debug.ReadProcessMemory( Process.Handle, Ptr_24, 4 );
        Pointer1Data = BitConverter.ToInt32( buf, 0 ).ToString( "X8" );
      }

      if ( Ptr_28 != 0 )
      {
        Byte[] buf = Tool.Debug.ReadProcessMemory( Process.Handle, Ptr_28, 4 );
        Pointer2Data = BitConverter.ToInt32( buf, 0 ).ToString( "X8" );
      }

      if ( Ptr_2C != 0 )
      {
        Byte[] buf = Tool.Debug.ReadProcessMemory( Process.Handle, Ptr_2C, 4 );
        Pointer3Data = BitConverter.ToInt32( buf, 0 ).ToString( "X8" );
      }
    }

    /// <summary>
    /// Writes the entire Buf, not just the changed field, so any byte the game changed since the
    /// read is replaced by this copy.
    /// </summary>
    private void WriteData()
    {
      // When Process.Open returns IntPtr.Zero the write is skipped without any signal to the
      // caller.
      if ( Process.Open() == IntPtr.Zero )
        return;


      Tool.Debug.WriteProcessMemory( Process.Handle, Address, Buf );
    }

    public static void OnPropertyChanged( object sender, PropertyChangedEventArgs e )
    { 
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged( string propertyName )
    {
      // Copying the delegate to a local keeps a subscriber that removes itself between the null
      // check and the call from causing a null invocation.
      PropertyChangedEventHandler handler = PropertyChanged;
      if ( handler != null )
        handler( this, new PropertyChangedEventArgs( propertyName ) );
    }


    /// <summary>
    /// Column order must match ToString exactly, because KuniTable writes this line as the header
    /// above those rows. The Ptr_24 to Ptr_2C headers label the dereferenced values, and Ptr_74,
    /// Count and IndexCount78 label KuniIdx3Ptr, the IndexType3 list length and KuniIdx3Count.
    /// </summary>
    public static string GetTitle()
    {
      string text = string.Empty;

      char d = '\t';

      text += "ID" + d;
      text += "アドレス" + d;
      text += "MAGIC" + d;

      text += "地方名" + d;
      text += "Ptr_08" + d;

      text += "Ptr_08_00" + d;
      text += "Ptr_08_04" + d;
      text += "Ptr_08_08" + d;
      text += "Ptr_08_0C" + d;

      text += "Ptr_0C" + d;
      text += "Ptr_0C_00" + d;
      text += "Ptr_0C_04" + d;
      text += "Ptr_0C_08" + d;
      text += "Ptr_0C_0C" + d;

      text += "Ptr_10" + d;
      text += "Ptr_10_00" + d;
      text += "Ptr_10_04" + d;
      text += "Ptr_10_08" + d;
      text += "Ptr_10_0C" + d;

      text += "Int32_14" + d;
 
      text += "拠点" + d;
      text += "拠点数" + d;

      text += "Int32_20" + d;

      text += "Ptr_24" + d;
      text += "Ptr_28" + d;
      text += "Ptr_2C" + d;

      text += "Int32_30" + d;
      text += "Int32_34" + d;

      text += "38h" + d;

      text += "名" + d;
      text += "読み" + d;
      text += "57h" + d;


      text += "国" + d;
      text += "国数" + d;

      text += "Int32_60" + d;

      text += "要所" + d;
      text += "要所数" + d;

      text += "Int32_6C" + d;
      text += "Int32_70" + d;

      text += "Ptr_74" + d;

      text += "Count" + d;
      text += "IndexCount78" + d;

      text += "Int32_7C" + d;

      // Drops the tab left after the last column.
      text = text.Remove( text.Length - 1 );

      return text;
    }

    /// <summary>
    /// Counts and Int32 fields print in decimal but become empty cells when 0. Ptr_08, Ptr_0C,
    /// Ptr_10 and their Index words always print as 8 hex digits, while KuniIdx3Ptr is printed in
    /// hex only when nonzero.
    /// </summary>
    public override string ToString()
    {
      string text = string.Empty;

      string d = "\t";

      text += ID.ToString() + d;
      text += string.Format( "{0:X8}", Address ) + d;

      text += Magic + d;

      text += ChihouName + d;
      text += Ptr_08.ToString("X8") + d;

      text += Index08.INT1.ToString("X8") + d;
      text += Index08.INT2.ToString("X8") + d;
      text += Index08.INT3.ToString("X8") + d;
      text += Index08.INT4.ToString("X8") + d;

      text += Ptr_0C.ToString("X8") + d;
      text += Index0C.INT1.ToString("X8") + d;
      text += Index0C.INT2.ToString("X8") + d;
      text += Index0C.INT3.ToString("X8") + d;
      text += Index0C.INT4.ToString("X8") + d;

      text += Ptr_10.ToString("X8") + d;
      text += Index10.INT1.ToString("X8") + d;
      text += Index10.INT2.ToString("X8") + d;
      text += Index10.INT3.ToString("X8") + d;
      text += Index10.INT4.ToString("X8") + d;

      text += (Int32_14 != 0) ? Int32_14.ToString() + d : d;

      // A list cell joins names, each followed by a comma, and writes "なし" for a zero address:
      // entries for a named Kyoten and for address 0 give "NameA,なし,". IndexDataArray18 is
      // re-created on every Count check and every indexing.
      for ( int i = 0; i < IndexDataArray18.Count; i++ )
      {
        int kyotenAddress = IndexDataArray18[ i ].DataAddress;
        text += ((kyotenAddress != 0) ? Reference.KyotenTbl[ kyotenAddress ].Name : "なし") + ",";
      }
      text += d;

      text += (KyotenIdxCount != 0) ? KyotenIdxCount.ToString() + d : d;

      text += (Int32_20 != 0) ? Int32_20.ToString() + d : d;

      text += Pointer1Data + d;
      text += Pointer2Data + d;
      text += Pointer3Data + d;

      text += (Int32_30 != 0) ? Int32_30.ToString() + d : d;
      text += (Int32_34 != 0) ? Int32_34.ToString() + d : d;

      text += Buf[ 0x38 ].ToString( "X2" ) + d;

      text += Name + d;

      text += Yomi + d;

      text += Buf[ 0x57 ].ToString( "X2" ) + d;

      // Same list format, resolved through Reference.KuniTbl, so that table must already be built
      // when rows are written.
      for ( int i = 0; i < IndexDataArray58.Count; i++ )
      {
        int kuniAddress = IndexDataArray58[ i ].DataAddress;
        text += ((kuniAddress != 0) ? Reference.KuniTbl[ kuniAddress ].Name : "なし") + ",";
      }
      text += d;

      text += (KuniIdxCount != 0) ? KuniIdxCount.ToString() + d : d;

      text += (Int32_60 != 0) ? Int32_60.ToString() + d : d;

      // Same list format again, resolved through Reference.YousyoTbl.
      for ( int i = 0; i < IndexDataArray64.Count; i++ )
      {
        int data64Address = IndexDataArray64[ i ].DataAddress;
        text += (( data64Address != 0) ? Reference.YousyoTbl[ data64Address ].Name : "なし") + ",";
      }
      text += d;

      text += ( YousyoIdxCount != 0 ) ? YousyoIdxCount.ToString() + d : d;

      text += (Int32_6C != 0) ? Int32_6C.ToString() + d : d;
      text += (Int32_70 != 0) ? Int32_70.ToString() + d : d;

      text += (KuniIdx3Ptr != 0) ? KuniIdx3Ptr.ToString("X8") + d : d;
      // The number of entries the IndexType3Pointer actually holds, printed even when 0, sits next
      // to the stored KuniIdx3Count.
      text += IndexType3Pointer78.IndexDataList.Count.ToString() + d;
      text += (KuniIdx3Count != 0) ? KuniIdx3Count.ToString() + d : d;

      text += (Int32_7C != 0) ? Int32_7C.ToString() + d : d;

      // Drops the tab left after the last column.
      text = text.Remove( text.Length - 1 );

      return text;
    }


    /// <summary>
    /// Emits ID, hex address, then every byte of Buf in order. Type 1 gives two hex digits per byte
    /// (255 becomes "FF"); any other value gives decimal ("255").
    /// </summary>
    public string BufToString( int type )
    {
      string strings = string.Empty;

      char delimiter = '\t';

      strings += ID.ToString() + delimiter;
      strings += string.Format( "{0:X8}", Address ) + delimiter;

      foreach ( var item in Buf )
      {
        if ( type == 1)
          strings += string.Format( "{0:X2}", item ) + delimiter;
        else
          strings += item.ToString() + delimiter;
      }

      strings = strings.Remove( strings.Length - 1 );

      return strings;
    }


    /// <summary>
    /// Produces a multi-line block. A header line holds the IndexType3Pointer78 address and its
    /// three pointers, then one line follows per IndexDataList entry, tagged with a two-digit ID
    /// and position, so Kuni 5's third entry is "05:03". Names come from KuniTbl.GetNameByAddress,
    /// which shows the hex address for unknown ones. The block ends with a newline, and each access
    /// to IndexType3Pointer78 constructs a new wrapper.
    /// </summary>
    public string WriteTemp()
    {
      string d = "\t";

      string text = string.Empty;

      text += "Idx" + d;

      text += IndexType3Pointer78.Address.ToString( "X8" ) + d;
      text += IndexType3Pointer78.Ptr_1.ToString( "X8" ) + d;
      text += IndexType3Pointer78.Ptr_2.ToString( "X8" ) + d;
      text += IndexType3Pointer78.Ptr_3.ToString( "X8" ) + Environment.NewLine;

      int cnt = 1;
      foreach ( var item in IndexType3Pointer78.IndexDataList )
      {
        // The postfix increment returns the value before adding one, so numbering starts at 01.
        text += ID.ToString( "00" ) + ":" + cnt++.ToString("00") + d;

        text += item.Address.ToString( "X8" ) + d;
        text += item.Ptr_1.ToString( "X8" ) + d;
        text += item.Ptr_2.ToString( "X8" ) + d;
        text += item.Ptr_3.ToString( "X8" ) + d;

        text += item.ID1 + d;
        text += item.ID2 + d;
        text += item.ID3 + d;

        text += Reference.KuniTbl.GetNameByAddress( item.DataAddress ) + d;

        text += item.Int1.ToString( "X8" ) + d + item.Int2.ToString( "X8" ) + Environment.NewLine;
      }

      return text;
    }


    /// <summary>
    /// Four 32-bit words read from a pointer as one 16-byte block. Buf is read only for a positive
    /// address and stays null otherwise.
    /// </summary>
    public class Index1
    {
      public static int Size = 16;

      public Byte[] Buf { get; set; }

      public int INT1 { get { return ( Buf == null ) ? 0 : BitConverter.ToInt32( Buf, 0 ); } }
      public int INT2 { get { return ( Buf == null ) ? 0 : BitConverter.ToInt32( Buf, 4 ); } }
      public int INT3 { get { return ( Buf == null ) ? 0 : BitConverter.ToInt32( Buf, 8 ); } }
      public int INT4 { get { return ( Buf == null ) ? 0 : BitConverter.ToInt32( Buf, 12 ); } }

      public Index1( int address )
      {
        if ( 0 < address )
          Buf = Tool.Debug.ReadProcessMemory( Process.Handle, address, Size );
      }
    }


  }
}

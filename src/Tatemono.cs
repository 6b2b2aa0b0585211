/*
 * Presents one building record from the game's memory as bindable properties that decode fixed
 * byte offsets. The record is read once into Buf at construction, and the getters decode from that
 * copy rather than from live memory. Each setter that changes a value patches Buf, writes the
 * whole buffer back through WriteData and then raises PropertyChanged, so bound views refresh. The
 * name properties turn stored addresses into readable text through the shared Reference tables.
 * GetTitle, ToString and BufToString build tab-separated rows for export.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace N14
{
	/// <summary>
	/// 建物アイテム
	/// 全ての値は生の数値を返す(場や国の名前、ブーストの文字列などにはしない)
	/// </summary>
	public class Tatemono : INotifyPropertyChanged
	{
    #region メンバ拡張
		/*-----------------*/
		/* 開始アドレス付近：24バイト */
		/*-----------------*/

		/// <summary>
		/// 何かの値　MAGIC値
		/// </summary>
		public string Magic
		{
			// Formats the first four bytes as hyphen-separated hex pairs, for example
			// "0A-1B-2C-3D".
			get { return BitConverter.ToString(this.Buf,0,4); }
		}

		/// <summary>
		/// 施設名へのポインタ
		/// </summary>
		public int ShisetsuAddress
		{
			// BitConverter follows the machine's byte order, which is little-endian on x86
			// Windows, matching the record layout in memory.
			get { return BitConverter.ToInt32(this.Buf,4); }
			set 
			{ 
				// Every setter follows the same steps: an unchanged value returns at once, so
				// nothing is written and no event is raised; otherwise Buf is patched first,
				// because WriteData sends the whole of Buf back.
				if(value == this.ShisetsuAddress)return;
				BitConverter.GetBytes(value).CopyTo(this.Buf,4);
				this.WriteData();
				this.OnPropertyChanged("ShisetsuAddress");
				// ShisetsuName is derived from this pointer, so views bound to the name must be
				// told as well.
				this.OnPropertyChanged("ShisetsuName");
			}
		}

		/// <summary>
		/// 不明25-???-01-00
		/// </summary>
		public int Int08
		{
			get { return BitConverter.ToInt32(this.Buf,8); }
			set 
			{
				if(value == this.Int08)return;
				BitConverter.GetBytes(value).CopyTo(this.Buf,8);
				this.WriteData();
				this.OnPropertyChanged("Int08");
			}
		}
		
    /// <summary>
    /// 不明ff、00-0390-01-00
    /// </summary>
		public int Int0C
		{
			get { return BitConverter.ToInt32(this.Buf,12); }
			set 
			{
				if(value == this.Int0C)return;
				BitConverter.GetBytes(value).CopyTo(this.Buf,12);
				this.WriteData();
				this.OnPropertyChanged("Int0C");
			}
		}
	
    /// <summary>
    /// キャプション表示位置X
    /// （1ドット＝0.5×0.5）
    /// </summary>
    public ushort CaptionX
    {
    	// CaptionX and CaptionY each span two bytes, at 0x10–0x11 and 0x12–0x13; ToString exports
    	// these as four single-byte columns.
    	get { return BitConverter.ToUInt16(this.Buf,16); }
    	set 
    	{ 
    		if(value == this.CaptionX)return;
    		BitConverter.GetBytes(value).CopyTo(this.Buf,16);
    		this.WriteData();
    		this.OnPropertyChanged("CaptionX");
    	}
	}
		
    /// <summary>
    /// キャプション表示位置Y
    /// （1ドット＝0.5×0.5）
    /// </summary>
		public ushort CaptionY
		{
			get { return BitConverter.ToUInt16(this.Buf,18); }
			set 
			{ 
				if(value == this.CaptionY)return;
				BitConverter.GetBytes(value).CopyTo(this.Buf,18);
				this.WriteData();
				this.OnPropertyChanged("CaptionY");
			}
		}
	
    /// <summary>
    /// 不明14-16値ほんの少し違うだけ
    /// </summary>
    public byte Byte14
    {
    	get { return this.Buf[20];}
    	set
    	{
    		if(value == this.Byte14)return;
    		this.Buf[20] = value;
    		this.WriteData();
    		this.OnPropertyChanged("Byte14");
    	}
	}
				
    /// <summary>
    /// 不明15-18,f3との差で貢献度が上昇,LEVEL?
    /// </summary>
    public byte Byte15
    {
    	get { return this.Buf[21];}
    	set
    	{
    		if(value == this.Byte15)return;
    		this.Buf[21] = value;
    		this.WriteData();
    		this.OnPropertyChanged("Byte15");
    	}
	}
				
    /// <summary>
    /// 不明16-14,相関度でしょうか
    /// </summary>
    public byte Byte16
    {
    	get { return this.Buf[22];}
    	set
    	{
    		if(value == this.Byte16)return;
    		this.Buf[22] = value;
    		this.WriteData();
    		this.OnPropertyChanged("Byte16");
    	}
	}
				
    /// <summary>
    /// 不明17-08,16との差で貢献度が上昇
    /// </summary>
    public byte Byte17
    {
    	get { return this.Buf[23];}
    	set
    	{
    		if(value == this.Byte17)return;
    		this.Buf[23] = value;
    		this.WriteData();
    		this.OnPropertyChanged("Byte17");
    	}
	}
	
		/*-----------------*/
		/* 中頃：8バイト */
		/*-----------------*/

		/// <summary>
		/// 国へのポインタ
		/// </summary>
		public int KuniAddress
		{
			get { return BitConverter.ToInt32(this.Buf,24); }
		}

		/// <summary>
		/// 耐久(現在)
		/// </summary>
		public Int16 TaikyuuNow
		{
			get { return BitConverter.ToInt16(this.Buf,28); }
			set 
			{ 
				if(value == this.TaikyuuNow)return;
				BitConverter.GetBytes(value).CopyTo(this.Buf,28);
				this.WriteData();
				this.OnPropertyChanged("TaikyuuNow");
				// Also pushes the new value into the matching KyotenTbl entry, looked up by this
				// record's KyotenAddress, so both tables agree.
				N14.Reference.KyotenTbl[this.KyotenAddress].TaikyuuNow = value;
			}
		}

		/// <summary>
		/// 不明1e、初期値は人口+貢献度+相関度
		/// </summary>
		public Int16 Short1E
		{
			get { return BitConverter.ToInt16(this.Buf,30); }
			set 
			{ 
				if(value == this.Short1E)return;
				BitConverter.GetBytes(value).CopyTo(this.Buf,30);
				this.WriteData();
				this.OnPropertyChanged("Short1E");
			}
		}

	
		/*-----------------*/
		/* 後半：16バイト */
		/*-----------------*/
				
    /// <summary>
    /// 不明20-05,早くなるのは15-16位か
    /// </summary>
    public sbyte SByte20
    {
    	// Reinterprets the raw byte as signed, so 0xFB reads as -5; the setter casts back, so -5
    	// is stored as 0xFB.
    	get { return (sbyte)this.Buf[32]; }
    	set
    	{
    		if(value == this.SByte20)return;
    		this.Buf[32] = (byte)value;
    		this.WriteData();
    		this.OnPropertyChanged("SByte20");
    	}
	}
	
    /// <summary>
    /// 不明21-c8
    /// </summary>
    public byte Byte21
    {
    	get { return this.Buf[33];}
    	set
    	{
    		if(value == this.Byte21)return;
    		this.Buf[33] = value;
    		this.WriteData();
    		this.OnPropertyChanged("Byte21");
    	}
	}
	
    /// <summary>
    /// 不明22-40
    /// </summary>
    public byte Byte22
    {
    	get { return this.Buf[34];}
    	set
    	{
    		if(value == this.Byte22)return;
    		this.Buf[34] = value;
    		this.WriteData();
    		this.OnPropertyChanged("Byte22");
    	}
	}
	
    /// <summary>
    /// 不明23-00
    /// </summary>
    public byte Byte23
    {
    	get { return this.Buf[35];}
    	set
    	{
    		if(value == this.Byte23)return;
    		this.Buf[35] = value;
    		this.WriteData();
    		this.OnPropertyChanged("Byte23");
    	}
	}
	
    /// <summary>
    /// 不明24-00
    /// </summary>
    public byte Byte24
    {
    	get { return this.Buf[36];}
    	set
    	{
    		if(value == this.Byte24)return;
    		this.Buf[36] = value;
    		this.WriteData();
    		this.OnPropertyChanged("Byte24");
    	}
	}
	
    /// <summary>
    /// 不明25-00
    /// </summary>
    public byte Byte25
    {
    	get { return this.Buf[37];}
    	set
    	{
    		if(value == this.Byte25)return;
    		this.Buf[37] = value;
    		this.WriteData();
    		this.OnPropertyChanged("Byte25");
    	}
	}
	
    /// <summary>
    /// 不明26-00
    /// </summary>
    public byte Byte26
    {
    	get { return this.Buf[38];}
    	set
    	{
    		if(value == this.Byte26)return;
    		this.Buf[38] = value;
    		this.WriteData();
    		this.OnPropertyChanged("Byte26");
    	}
	}
	
    /// <summary>
    /// 不明27-00
    /// </summary>
    public byte Byte27
    {
    	get { return this.Buf[39];}
    	set
    	{
    		if(value == this.Byte27)return;
    		this.Buf[39] = value;
    		this.WriteData();
    		this.OnPropertyChanged("Byte27");
    	}
	}
	
		/// <summary>
		/// 拠点へのポインタ
		/// </summary>
		public int KyotenAddress
		{
			get { return BitConverter.ToInt32(this.Buf,40); }
			set 
			{ 
				if(value == this.KyotenAddress)return;
				// Zero is never written to memory; the setter only raises KyotenName, so a bound
				// editor that sent zero falls back to the stored name.
				if(value == 0)
				{
					this.OnPropertyChanged("KyotenName");
					return;
				}
				BitConverter.GetBytes(value).CopyTo(this.Buf,40);
				this.WriteData();
				this.OnPropertyChanged("KyotenAddress");
				this.OnPropertyChanged("KyotenName");
			}
		}

		/// <summary>
		/// ??人(初期値は拠点のほうがに高い)、負の数もあり？
		/// </summary>
		public Int16 Short2C
		{
			get { return BitConverter.ToInt16(this.Buf,44); }
			set 
			{ 
				if(value == this.Short2C)return;
				BitConverter.GetBytes(value).CopyTo(this.Buf,44);
				this.WriteData();
				this.OnPropertyChanged("Short2C");
			}
		}

		/// <summary>
		/// ??箇所(初期値は人の半分)、負の数もあり？
		/// </summary>
		public Int16 Short2E
		{
			get { return BitConverter.ToInt16(this.Buf,46); }
			set 
			{ 
				if(value == this.Short2E)return;
				BitConverter.GetBytes(value).CopyTo(this.Buf,46);
				this.WriteData();
				this.OnPropertyChanged("Short2E");
			}
		}
    #endregion
    #region プロパティ
		/// <summary>
		/// アドレスを16進8桁文字列で取得
		/// </summary>
		/// <returns>結果の文字列</returns>
		public string AddressHex
		{
			get { return this.Address.ToString("X8"); }
		}

		/// <summary>
		/// 施設名 string名
		/// </summary>
		public string ShisetsuName
		{
			// Any lookup fallback for unknown addresses comes from ShisetsuTbl itself.
			get { return N14.Reference.ShisetsuTbl.GetNameByAddress(this.ShisetsuAddress); }
			set 
			{
				if(value == this.ShisetsuName)return;
				// Goes through the ShisetsuAddress setter, which writes memory and already raises
				// ShisetsuName once.
				this.ShisetsuAddress = N14.Reference.ShisetsuTbl.GetAddressByName(value);
				this.OnPropertyChanged("ShisetsuName");
			}
		}

		/// <summary>
		/// 国 string名
		/// </summary>
		public string KuniName
		{
			// A zero pointer gives an empty string without querying KuniTbl.
			get { return (this.KuniAddress == 0)?string.Empty:N14.Reference.KuniTbl.GetNameByAddress(this.KuniAddress); }
		}

		/// <summary>
		/// 拠点 string名
		/// </summary>
		public string KyotenName
		{
			get
			{
				// The pointer can target either of two tables, chosen by range: inside table 4's
				// data range it names a KyotenTbl entry, inside table 27's range a KokujinTbl
				// entry. An address in neither range is shown as eight hex digits, so 0x00ABCDEF
				// gives "00ABCDEF".
				if(this.KyotenAddress == 0)return string.Empty;
				if(Reference.IndexAddressTbl[4 ].FirstDataAddress <= this.KyotenAddress && this.KyotenAddress <= Reference.IndexAddressTbl[4 ].LastDataAddress)return N14.Reference.KyotenTbl.GetNameByAddress(this.KyotenAddress);
				if(Reference.IndexAddressTbl[27].FirstDataAddress <= this.KyotenAddress && this.KyotenAddress <= Reference.IndexAddressTbl[27].LastDataAddress)return N14.Reference.KokujinTbl.GetNameByAddress(this.KyotenAddress);
				return this.KyotenAddress.ToString("X8");
			}
			set 
			{
				if(value == this.KyotenName)return;
				// An empty name writes nothing and only refreshes the view, which puts the current
				// name back.
				if(string.IsNullOrEmpty(value))
				{
					this.OnPropertyChanged("KyotenName");
					return;
				}
				// Only KyotenTbl is searched here; its result then goes through the KyotenAddress
				// setter, so a zero result writes nothing.
				this.KyotenAddress = N14.Reference.KyotenTbl.GetAddressByName(value);
			}
		}

		/// <summary>
		/// 拠点の勢力ID
		/// </summary>
		public int KyotenSeiryokuID
		{
			get 
			{ 
				// -1 marks a record with no base pointer; otherwise the value comes from
				// KyotenTbl.
				return (this.KyotenAddress == 0)?-1:Reference.KyotenTbl.GetSeiryokuIDByAddress(this.KyotenAddress);
			}
		}
    #endregion
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="address">先頭アドレス</param>
		/// <param name="id">ID番号</param>
		public Tatemono(int address,int id)
		{
			// Address must be assigned before SetData, because the read uses it.
			this.ID = id;
			this.Address = address;
			this.SetData();
		}
		
    #region メソッド
		/// <summary>
		/// メンバにデータを格納する
		/// </summary>
		private void SetData()
		{
			// Reads TatemonoTable.Size bytes. The getters reach offset 47, so Size must be at
			// least 48.
			this.Buf = Tool.Debug.ReadProcessMemory(Process.Handle,this.Address,TatemonoTable.Size);
		}
		private void WriteData()
		{
			// If Process.Open returns IntPtr.Zero, memory stays unchanged but Buf keeps the new
			// value and the caller still raises PropertyChanged, so views show a value the game
			// does not have.
			if(Process.Open() == IntPtr.Zero)return;
			Tool.Debug.WriteProcessMemory(Process.Handle,this.Address,this.Buf);
		}

		/// <summary>テキスト表示用のタイトルを取得</summary>
		/// <returns>結果文字列</returns>
		public static string GetTitle()
		{
			// Column order must match ToString cell for cell; both produce 27 cells.
			string S = string.Empty;
			char c = '\t';
			S += "ID"        + c;
			S += "アドレス"  + c;
			S += "MAGIC"     + c;
			S += "Ptr_04"    + c;
			S += "Int_08"    + c;
			S += "Int_0C"    + c;
			// Labels each raw byte column by its hex offset, "10" through "17"; the same is done
			// later for "20" through "27".
			for(int r=0x10;r<0x18;r++)S += r.ToString("X2") + c;
			S += "国"        + c;
			S += "耐久(現在)"+ c;
			for(int r=0x20;r<0x28;r++)S += r.ToString("X2") + c;
			S += "拠点(アドレス)" + c;
			S += "Int16_2C"       + c;
			S += "Int16_2E"       + c;
			// Every cell was added with a trailing tab, so the last character is always the
			// surplus separator.
			S = S.Remove(S.Length-1);
			
			return S;
		}

		/// <summary>テキスト表示用のレコード文字列を取得</summary>
		/// <returns>結果文字列</returns>
		public override string ToString()
		{
			string S = string.Empty;
			string sep = "\t";
			S +=               this.ID.ToString()       + sep;
			S +=        string.Format("{0:X8}", this.Address)      + sep;
			S +=               this.Magic              + sep;
			// The column titled Ptr_04 receives the resolved facility name, not the pointer value.
			S +=               this.ShisetsuName + sep;
			// Zero values are written as empty cells, so a row keeps its column count while hiding
			// zeros.
			S += (this.Int08    != 0)?this.Int08.ToString()    + sep:sep;
			S += (this.Int0C    != 0)?this.Int0C.ToString()    + sep:sep;
			// Dumps bytes 0x10–0x17 one cell each, so the two-byte caption values appear split
			// into low and high bytes.
			for(int r=0x10;r<0x18;r++)S += (this.Buf[r] != 0)?this.Buf[r].ToString() + sep:sep;
			// Of bytes 0x18–0x1F, only the country name and current durability are exported.
			S +=               this.KuniName + sep;
			S += (this.TaikyuuNow != 0)?this.TaikyuuNow.ToString() + sep:sep;
			for(int r=0x20;r<0x28;r++)S += (this.Buf[r] != 0)?this.Buf[r].ToString() + sep:sep;
			// The base pointer is written as hex, not resolved to a name as KyotenName does.
			S += (this.KyotenAddress != 0)?this.KyotenAddress.ToString("X8") + sep:sep;
			S += (this.Short2C  != 0)?this.Short2C.ToString()  + sep:sep;
			S += (this.Short2E  != 0)?this.Short2E.ToString()  + sep:sep;
			S = S.Remove(S.Length-1);
			return S;
		}

		/// <summary>テキスト表示用のbuffer文字列を取得</summary>
		/// <param name="type">表示方法</param>
		/// <returns></returns>
		public string BufToString(int type)
		{
			string S = string.Empty;
			char c = '\t';
			
			S +=       this.ID.ToString() + c;
			S += string.Format("{0:X8}", this.Address)  + c;
			
			// Writes one cell per byte of Buf, so the column count follows Size; type 1 gives two
			// hex digits per byte and any other type gives decimal.
			foreach(byte b in this.Buf)
			{
				if(type == 1)
					S +=   string.Format("{0:X2}", b) + c;
				else
					S += b.ToString()                 + c;
			}
			S = S.Remove(S.Length-1);
			return S;
		}
		#endregion
		/*以降PropertyChanged関連*/
    public int    ID      {get; private set;}
    public int    Address {get; private set;}
    /// <summary>
    /// Holds the snapshot of the record taken at construction. It is only updated by this object's
    /// setters, so changes the game makes later are not seen.
    /// </summary>
    private byte[] Buf     {get;        set;}
  public event PropertyChangedEventHandler PropertyChanged;
  /// <summary>
  /// Does nothing with its arguments; the table attaches it to every record's PropertyChanged.
  /// </summary>
  public static void OnPropertyChanged(object sender,PropertyChangedEventArgs e){}
	protected virtual void OnPropertyChanged(string propertyName)
	{
		// Copies the delegate first, so a handler removed on another thread between the null check
		// and the call cannot cause a null invocation.
		PropertyChangedEventHandler handler = PropertyChanged;
		if(handler != null)
		{
			handler(this,new PropertyChangedEventArgs(propertyName));
		}
	}
	}
}

/*
 * Holds one numeric game setting that sits at a fixed memory address, for a WPF binding through
 * INotifyPropertyChanged. The constructor reads the current value from memory and looks up the
 * default, ID, name and help text in ParamSource by the in-memory ID. Setting Value writes
 * straight to game memory. GetTitle and ToString give a matching tab-separated header and row for
 * export.
 */
using System;
using System.Text;
using System.Windows;
using System.ComponentModel;

using Tool;

namespace N14
{
	public class Param : INotifyPropertyChanged
	{
		// prop
		#region prop

		private int _Value;
		public int IDinMemory { get; private set; }
		public int Address { get; private set; }
		public int Value
		{
			get
			{
				return (_Value);
			}
			set
			{
				// Equal values return early. The cached value changes even when the process can't
				// be opened, but the write and the notifications happen only after Process.Open
				// succeeds.
				if (value == this._Value)
				{
					return;
				}

				this._Value = value;

				if (Process.Open() == IntPtr.Zero)
				{
					return;
				}

				Debug.WriteProcessMemory(Process.Handle, Address, BitConverter.GetBytes(value));
				this.OnPropertyChanged("Value");
				this.OnPropertyChanged("IsChange");
			}
		}
		public string AddressHex
		{
			get
			{
				return (Address.ToString("X8"));
			}
		}
		public int DefaultValue { get; set; }
		public int ParamID { get; set; }
		public string Name { get; set; }
		public string HelpText { get; set; }
		public bool IsChange
		{
			get
			{
				// Compares against the default, so it is raised together with Value. The empty
				// setter lets two-way bindings assign it without effect.
				if (Value == DefaultValue)
				{
					return (false);
				}
				return (true);
			}
			set
			{
				// do not anything
			}
		}

		#endregion

		#region ctor

		public Param(int address, int id)
		{
			IDinMemory = id;
			Address = address;
			SetData();
		}

		#endregion

		#region mtd

		private void SetData()
		{
			// Takes the first 4 bytes as the value and sets the field directly, so reading does
			// not write back or notify.
			byte[] buf = Debug.ReadProcessMemory(Process.Handle, Address, ParamTable.Size);
			this._Value = BitConverter.ToInt32(buf, 0);

			ParamSource.ParamItem item = ParamSource.GetDataByIDinMemory(IDinMemory);
			if (item != null)
			{
				DefaultValue = item.DefaultValue;
				ParamID = item.ParamID;
				Name = item.Name;
				HelpText = item.HelpText;
			}
			else
			{
				// Unknown IDs take the current value as default, so IsChange stays false; ParamID
				// -1 marks the missing entry.
				DefaultValue = Value;
				ParamID = -1;
				Name = "N/A";
				HelpText = "N/A";
			}
		}

		#endregion

		#region INotifyPropertyChanged メンバ

		public static void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// OnPropertyChanged
		/// </summary>
		/// <param name="propertyName"></param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// A local copy means the null check and the call see the same handler.
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion

		public static string GetTitle()
		{
			// Column order matches ToString; the trailing tab is removed.
			string s = String.Empty;
			string tab = "\t";
			s += "アドレス" + tab;
			s += "ID in Source" + tab;
			s += "ID in Mem" + tab;
			s += "Text" + tab;
			s += "Help" + tab;
			s += "デフォ値" + tab;
			s += "現在値" + tab;
			s = s.Remove(s.Length - 1);
			return (s);
		}

		public override string ToString()
		{
			string s = String.Empty;
			string tab = "\t";
			s += string.Format("{0:X8}", this.Address) + tab;
			s += this.ParamID.ToString() + tab;
			s += this.IDinMemory.ToString() + tab;
			s += this.Name + tab;
			s += this.HelpText + tab;
			s += this.DefaultValue + tab;
			s += this.Value + tab;
			s = s.Remove(s.Length - 1);
			return (s);
		}

		/// <summary>
		/// Writes ID, address, then Value's 4 bytes in BitConverter order: type 1 gives hex pairs
		/// and any other type gives decimal. For example 258 on a little-endian machine gives 02 01
		/// 00 00.
		/// </summary>
		public string BufToString(int type)
		{
			string s = String.Empty;
			string tab = "\t";
			s += this.IDinMemory.ToString() + tab;
			s += string.Format("{0:X8}", this.Address) + tab;

			// 4 データの表示
			byte[] buf = BitConverter.GetBytes(this.Value);
			foreach (byte b in buf)
			{
				if (type == 1)
				{
					s += string.Format("{0:X2}", b) + tab;
				}
				else
				{
					s += b.ToString() + tab;
				}
			}
            // Drops the trailing tab so the row ends on the last byte.
            s = s.Remove(s.Length - 1);
			return (s);
		}
	}
}

/*
 * Reads circular, doubly linked index lists out of the game process into lists of node copies,
 * lets the caller relink them, and writes back only the buffers that changed. IndexType2Pointer
 * reads a header that holds the first and last node addresses, then follows each node's next
 * pointer. RemoveByDataAddress and AddLast change the list order, then call SetPreAndNextAddress
 * to rewrite every link so memory matches that order. WriteData then flushes the header and each
 * node flagged NeedWrite. IndexType3Pointer is read-only: it gathers every node reachable through
 * three pointers per node and numbers the links by list position. UpdateIndexData chains the
 * type-2 steps to move one record between lists, and every read and write needs Process.Open to
 * succeed first.
 */
using System;
using System.Text;
using System.Windows;
using System.Collections.Generic;

using Tool;

namespace N14
{
	public static class N14Tool
	{
		/// get
		#region

		#region Index

		#region Type2

		public class IndexType2Pointer
		{
			#region Property

			/// <summary>
			/// Byte count read for the header and for every node. It is static, so each
			/// Create(address, size) call overwrites it and the last size passed applies to all
			/// later reads, including nodes of other lists.
			/// </summary>
			public static int Size = 12;
			/// <summary>
			/// Raised by any setter that really changes Buf; WriteData writes the header only while
			/// this is true and clears it after a successful write.
			/// </summary>
			public bool NeedWrite { get; set; }
			/// <summary>
			/// Copy of the header bytes taken at construction; the properties below edit this copy
			/// only, and game memory changes only when WriteData runs.
			/// </summary>
			public byte[] Buf { get; private set; }
			public int Address { get; private set; }

			public int Count
			{
				get
				{
					// A null list stands for an empty index, so Count reports 0 instead of
					// throwing.
					if (IndexDataList == null)
					{
						return 0;
					}

					return IndexDataList.Count;
				}
			}
			// index data
			public List<IndexDataType2Pointer> IndexDataList { get; set; }

			//1
			public int FirstIndexDataAddress
			{
				// Bytes 0-3 hold the address of the first node; an empty list points back at the
				// header's own Address, which is how SetData detects emptiness.
				get { return BitConverter.ToInt32(Buf, 0); }
				set
				{
					// Equal values return early so NeedWrite is raised only by an actual change.
					if (value == FirstIndexDataAddress)
					{
						return;
					}

					BitConverter.GetBytes(value).CopyTo(Buf, 0);
					NeedWrite = true;
				}
			}
			//2
			public int LastIndexDataAddress
			{
				// Bytes 4-7 hold the address of the last node, or the header's own Address when
				// the list is empty.
				get { return BitConverter.ToInt32(Buf, 4); }
				set
				{
					if (value == LastIndexDataAddress)
					{
						return;
					}

					BitConverter.GetBytes(value).CopyTo(Buf, 4);
					NeedWrite = true;
				}
			}
			// 3
			public int Int32_08
			{
				get { return BitConverter.ToInt32(Buf, 8); }
				set
				{
					if (value == Int32_08)
					{
						return;
					}

					BitConverter.GetBytes(value).CopyTo(Buf, 8);
					NeedWrite = true;
				}
			}
			// 4
			public int Int32_0C
			{
				// Reads bytes 12-15, so it needs Size of at least 16 set through Create(address,
				// size).
				get { return BitConverter.ToInt32(Buf, 12); }
				set
				{
					if (value == Int32_0C)
					{
						return;
					}

					BitConverter.GetBytes(value).CopyTo(Buf, 12);
					NeedWrite = true;
				}
			}

			#endregion

			#region constructor

			/// <summary>
			/// Private so that Create can check the address and the process first; the whole list
			/// is read at once during construction.
			/// </summary>
			private IndexType2Pointer(int address)
			{
				this.Address = address;
				this.NeedWrite = false;
				SetData();
			}

			public static IndexType2Pointer Create(int address)
			{
				// Default of 12 bytes covers the first, last and Int32_08 fields.
				return Create(address, 12);
			}

			public static IndexType2Pointer Create(int address, int size)
			{
				// Returns null for a non-positive address or when the process can't be opened, so
				// every caller must check for null.
				if (address <= 0 || IntPtr.Zero == Process.Open())
				{
					return null;
				}
				Size = size;
				return new IndexType2Pointer(address);
			}

			#endregion

			#region indexer

			public IndexDataType2Pointer this[int i]
			{
				get
				{
					if (this.IndexDataList == null)
					{
						return null;
					}
					// Out-of-range indexes return null instead of throwing.
					if (0 <= i && i < this.IndexDataList.Count)
					{
						return this.IndexDataList[i];
					}
					return null;
				}
			}

			#endregion

			#region operator

			public IndexDataType2Pointer GetIndexDataByDataAddress(int dataAddress)
			{
				// Matching is on DataAddress, the record a node refers to, not on the node's own
				// Address; the first match wins and null means not found.
				if ((IndexDataList == null) || (IndexDataList.Count <= 0))
				{
					return null;
				}

				return IndexDataList.Find(delegate(IndexDataType2Pointer d)
				{
					return (d.DataAddress == dataAddress);
				});
			}

			public IndexDataType2Pointer GetFirstIndexData()
			{
				if ((IndexDataList == null) || (IndexDataList.Count <= 0))
				{
					return null;
				}

				return IndexDataList[0];
			}

			public int GetFirstIndexDataAddress()
			{
				if ((IndexDataList == null) || (IndexDataList.Count <= 0))
				{
					// Returns 0 rather than null for an empty list, so callers must read 0 as
					// none.
					return 0;
				}

				return IndexDataList[0].DataAddress;
			}

			public IndexDataType2Pointer GetLastIndexData()
			{
				if ((IndexDataList == null) || (IndexDataList.Count <= 0))
				{
					return null;
				}

				return IndexDataList[IndexDataList.Count - 1];
			}

			public int GetLastDataAddress()
			{
				if ((IndexDataList == null) || (IndexDataList.Count <= 0))
				{
					return 0;
				}

				return IndexDataList[IndexDataList.Count - 1].DataAddress;
			}

			public IndexDataType2Pointer GetPreIndexDataByDataAddress(int dataAddress)
			{
				// Needs at least two nodes. For nodes A, B, C, passing B's data address gives A;
				// passing A's gives null because index is 0, and an unknown address gives null
				// because index is -1.
				if ((IndexDataList == null) || (IndexDataList.Count <= 1))	// need > 1
				{
					return null;
				}

				int index = IndexDataList.FindIndex(delegate(IndexDataType2Pointer d)
				{
					return (d.DataAddress == dataAddress);
				});
				if (index <= 0)
				{
					// no data / the first data
					return null;
				}

				return IndexDataList[index - 1];
			}

			public int GetPreDataAddressByDataAddress(int dataAddress)
			{
				if ((IndexDataList == null) || (IndexDataList.Count <= 1))	// need > 1
				{
					return 0;
				}

				int index = IndexDataList.FindIndex(delegate(IndexDataType2Pointer d)
				{
					return (d.DataAddress == dataAddress);
				});
				if (index <= 0)
				{
					// no data / the first data
					return 0;
				}

				return IndexDataList[index - 1].DataAddress;
			}

			public IndexDataType2Pointer GetNextIndexDataByDataAddress(int dataAddress)
			{
				if ((IndexDataList == null) || (IndexDataList.Count <= 1))	// need > 1
				{
					return null;
				}

				int index = IndexDataList.FindIndex(delegate(IndexDataType2Pointer d)
				{
					return (d.DataAddress == dataAddress);
				});
				// Does not wrap around: the last node has no next here even though its memory link
				// points back to the header.
				if ((index < 0) || (index == (IndexDataList.Count - 1)))
				{
					// no data / the last data
					return null;
				}

				return IndexDataList[index + 1];
			}

			public int GetNextDataAddressByDataAddress(int dataAddress)
			{
				if ((IndexDataList == null) || (IndexDataList.Count <= 1))	// need > 1
				{
					return 0;
				}

				int index = IndexDataList.FindIndex(delegate(IndexDataType2Pointer d)
				{
					return (d.DataAddress == dataAddress);
				});
				if ((index < 0) || (index == (IndexDataList.Count - 1)))
				{
					// no data / the last data
					return 0;
				}

				return IndexDataList[index + 1].DataAddress;
			}

			/// <summary>
			/// Rewrites all links from the list order so that the header and nodes form a ring.
			/// With header H and nodes A, B, C the result is H.first=A, H.last=C, A.pre=H,
			/// A.next=B, B.pre=A, B.next=C, C.pre=B, C.next=H. Call it after every change to
			/// IndexDataList, or memory will keep the old order.
			/// </summary>
			public void SetPreAndNextAddress()
			{
				if ((IndexDataList == null) || (IndexDataList.Count == 0))
				{
					// Empty list: both ends of the header point to the header itself, which
					// SetData reads back as empty.
					if (this.FirstIndexDataAddress != this.Address)
					{
						this.FirstIndexDataAddress = this.Address;
						this.NeedWrite = true;
					}

					if (this.LastIndexDataAddress != this.Address)
					{
						this.LastIndexDataAddress = this.Address;
						this.NeedWrite = true;
					}
					return;
				}

				if (IndexDataList.Count == 1)
				{
					// A single node points both ways at the header and is both first and last.
					if (this.FirstIndexDataAddress != this.IndexDataList[0].Address)
					{
						this.FirstIndexDataAddress = this.IndexDataList[0].Address;
						this.NeedWrite = true;
					}
					if (this.LastIndexDataAddress != this.IndexDataList[0].Address)
					{
						this.LastIndexDataAddress = this.IndexDataList[0].Address;
						this.NeedWrite = true;
					}
					if (this.IndexDataList[0].PreIndexDataAddress != this.Address)
					{
						this.IndexDataList[0].PreIndexDataAddress = this.Address;
						this.IndexDataList[0].NeedWrite = true;
					}
					if (this.IndexDataList[0].NextIndexDataAddress != this.Address)
					{
						this.IndexDataList[0].NextIndexDataAddress = this.Address;
						this.IndexDataList[0].NeedWrite = true;
					}
					this.IndexDataList[0].IsFirst = true;
					this.IndexDataList[0].IsLast = true;
					return;
				}

				// Links hold node addresses (Address), never the record addresses (DataAddress).
				if (this.FirstIndexDataAddress != this.IndexDataList[0].Address)
				{
					this.FirstIndexDataAddress = this.IndexDataList[0].Address;
					this.NeedWrite = true;
				}
				if (this.LastIndexDataAddress != this.IndexDataList[IndexDataList.Count - 1].Address)
				{
					this.LastIndexDataAddress = this.IndexDataList[IndexDataList.Count - 1].Address;
					this.NeedWrite = true;
				}

				if (this.IndexDataList[0].PreIndexDataAddress != this.Address)
				{
					this.IndexDataList[0].PreIndexDataAddress = this.Address;
					this.IndexDataList[0].NeedWrite = true;
				}
				if (this.IndexDataList[0].NextIndexDataAddress != this.IndexDataList[1].Address)
				{
					this.IndexDataList[0].NextIndexDataAddress = this.IndexDataList[1].Address;
					this.IndexDataList[0].NeedWrite = true;
				}
				this.IndexDataList[0].IsFirst = true;
				this.IndexDataList[0].IsLast = false;

				// Covers only the middle nodes 1 to Count-2, so with two nodes this loop does not
				// run.
				for (int i = 1; i < IndexDataList.Count - 1; i++)
				{
					if (this.IndexDataList[i].PreIndexDataAddress != this.IndexDataList[i - 1].Address)
					{
						this.IndexDataList[i].PreIndexDataAddress = this.IndexDataList[i - 1].Address;
						this.IndexDataList[i].NeedWrite = true;
					}
					if (this.IndexDataList[i].NextIndexDataAddress != this.IndexDataList[i + 1].Address)
					{
						this.IndexDataList[i].NextIndexDataAddress = this.IndexDataList[i + 1].Address;
						this.IndexDataList[i].NeedWrite = true;
					}
					this.IndexDataList[i].IsFirst = false;
					this.IndexDataList[i].IsLast = false;
				}

				// Count equals IndexDataList.Count here, so index Count-2 is the second-to-last
				// node.
				if (this.IndexDataList[this.IndexDataList.Count - 1].PreIndexDataAddress != this.IndexDataList[this.Count - 2].Address)
				{
					this.IndexDataList[this.IndexDataList.Count - 1].PreIndexDataAddress = this.IndexDataList[this.Count - 2].Address;
					this.IndexDataList[this.IndexDataList.Count - 1].NeedWrite = true;
				}
				if (this.IndexDataList[this.IndexDataList.Count - 1].NextIndexDataAddress != this.Address)
				{
					this.IndexDataList[this.IndexDataList.Count - 1].NextIndexDataAddress = this.Address;
					this.IndexDataList[this.IndexDataList.Count - 1].NeedWrite = true;
				}
				this.IndexDataList[this.IndexDataList.Count - 1].IsFirst = false;
				this.IndexDataList[this.IndexDataList.Count - 1].IsLast = true;
			}   
			
			/// <summary>
			/// Removes the first node whose DataAddress matches and relinks the rest. The removed
			/// node's own buffer is not touched and still holds its old links until it is added to
			/// another list.
			/// </summary>
			public bool RemoveByDataAddress(int dataAddress)
			{
				if ((IndexDataList == null) || (IndexDataList.Count <= 0))
				{
					return (false);
				}

				int index = IndexDataList.FindIndex(delegate(IndexDataType2Pointer d)
				{
					return (d.DataAddress == dataAddress);
				});
				if (index < 0)
				{
					return false;
				}

				IndexDataList.RemoveAt(index);
				SetPreAndNextAddress();
				return true;
			}

			/// <summary>
			/// Appends without checking for duplicates and always returns true. A node taken from
			/// another list gets its links overwritten to fit this one.
			/// </summary>
			public bool AddLast(IndexDataType2Pointer indexData)
			{
				if (IndexDataList == null)
				{
					IndexDataList = new List<IndexDataType2Pointer>();
				}
				IndexDataList.Add(indexData);

				SetPreAndNextAddress();
				return true;
			}

			public bool IsContainDataAddress(int dataAddress)
			{
				if (IndexDataList == null)
				{
					return false;
				}
				foreach (IndexDataType2Pointer i in IndexDataList)
				{
					if (dataAddress == i.DataAddress)
					{
						return true;
					}
				}
				return false;
			}

			/// <summary>
			/// Joins the data addresses as 8-digit hex, for example "00001000,00002000"; the
			/// trailing comma is removed, and an empty list gives an empty string.
			/// </summary>
			public string GetAddresListString()
			{
				if ((IndexDataList != null) && (IndexDataList.Count > 0))
				{
					String s = String.Empty;
					foreach (IndexDataType2Pointer i in IndexDataList)
					{
						s += i.DataAddress.ToString("X8") + ",";
					}
					s = s.Remove(s.Length - 1);
					return s;
				}

				return String.Empty;
			}

			public string GetNameListString(Reference.DataName dataType)
			{
				return GetNameListString(dataType, -1);
			}

			public string GetNameListString(Reference.DataName dataType, int index)
			{
				if ((IndexDataList != null) && (IndexDataList.Count > 0))
				{
					// An index of -1 returns every name joined by commas, a valid index returns
					// one name, and any other index or an empty list returns an empty string.
					if (-1 == index)
					{
						// string for all
						String s = String.Empty;
						foreach (IndexDataType2Pointer i in IndexDataList)
						{
							s += GetNameByAddressWithDataType(i.DataAddress, dataType) + ",";
						}
						s = s.Remove(s.Length - 1);
						return s;
					}
					else if ((0 <= index) && (index < IndexDataList.Count))
					{
						// string for specified index
						return GetNameByAddressWithDataType(this.IndexDataList[index].DataAddress, dataType);
					}
				}

				return String.Empty;
			}

			#endregion

			#region mtd

			private void SetData()
			{
				// Reads the header first, because the first and last addresses used below come
				// from Buf.
				Buf = Debug.ReadProcessMemory(Process.Handle, Address, IndexType2Pointer.Size);

				// An empty list is recognised when the first address points back at the header or
				// is not positive.
				if ((Address == this.FirstIndexDataAddress) || (this.FirstIndexDataAddress <= 0))
				{
					IndexDataList = null;
					return;
				}

				int next = this.FirstIndexDataAddress;
				this.IndexDataList = new List<IndexDataType2Pointer>();
				IndexDataType2Pointer indexData;
				// Walks the next pointers from the first node, reading every node with the same
				// Size. It stops after reading the node whose address equals LastIndexDataAddress,
				// or when a next pointer leads back to the header.
				do
				{
					indexData = new IndexDataType2Pointer();
					indexData.Buf = Debug.ReadProcessMemory(Process.Handle, next, IndexType2Pointer.Size);
					indexData.Address = next;
					indexData.NeedWrite = false;
					indexData.NeedDelete = false;
					indexData.IsFirst = false;
					indexData.IsLast = false;

					this.IndexDataList.Add(indexData);
					
					next = indexData.NextIndexDataAddress;
				} while (
					(indexData.Address != this.LastIndexDataAddress)
					&& (next != this.Address)
					);

				// Marks the ends so that the IsFirst and IsLast flags match the walk order.
				if (0 < IndexDataList.Count)
				{
					this.IndexDataList[0].IsFirst = true;
					this.IndexDataList[IndexDataList.Count - 1].IsLast = true;
				}
				else
				{
					IndexDataList = null;
				}
			}

			/// <summary>
			/// Writes the header first, then each flagged node. It stops at the first failed write
			/// and returns false; earlier writes stay done and later nodes stay flagged. A flag is
			/// cleared only after its own write succeeds.
			/// </summary>
			public bool WriteData()
			{
				if (IntPtr.Zero == Process.Open())
				{
					return false;
				}

				if (NeedWrite)
				{
					if (Debug.WriteProcessMemory(Process.Handle, Address, this.Buf) == false)
					{
						return false;
					}
					NeedWrite = false;
				}

				if (IndexDataList == null)
				{
					return true;
				}
				foreach (IndexDataType2Pointer i in this.IndexDataList)
				{
					if (i.NeedWrite)
					{
						if (Debug.WriteProcessMemory(Process.Handle, i.Address, i.Buf) == false)
						{
							return false;
						}
						i.NeedWrite = false;
					}
				}
				return true;
			}

			#endregion
		}

		#region IndexDataType2Pointer

		/// <summary>
		/// Copy of one list node as read by SetData. Unlike the header, whose first and last
		/// addresses sit at 0 and 4, the node holds next at 0, previous at 4 and the record address
		/// at 8. IsFirst and IsLast are set only by SetData and SetPreAndNextAddress.
		/// </summary>
		public class IndexDataType2Pointer
		{
			#region property

			public bool NeedWrite { get; set; }
			public bool NeedDelete { get; set; }
			public bool IsFirst { get; set; }
			public bool IsLast { get; set; }
			public byte[] Buf { get; set; }
			public int Address { get; set; }

			public int NextIndexDataAddress
			{
				// Bytes 0-3: the next node, or the header address for the last node.
				get { return BitConverter.ToInt32(this.Buf, 0); }
				set
				{
					if (value == this.NextIndexDataAddress)
					{
						return;
					}

					BitConverter.GetBytes(value).CopyTo(this.Buf, 0);
					NeedWrite = true;
				}
			}

			public int PreIndexDataAddress
			{
				// Bytes 4-7: the previous node, or the header address for the first node.
				get { return BitConverter.ToInt32(this.Buf, 4); }
				set
				{
					if (value == this.PreIndexDataAddress)
					{
						return;
					}

					BitConverter.GetBytes(value).CopyTo(this.Buf, 4);
					NeedWrite = true;
				}
			}

			//Data
			public int DataAddress
			{
				// Bytes 8-11: the record this node refers to; all lookups and name lists key on
				// this value.
				get { return BitConverter.ToInt32(this.Buf, 8); }
				set
				{
					if (value == this.DataAddress)
					{
						return;
					}

					BitConverter.GetBytes(value).CopyTo(this.Buf, 8);
					NeedWrite = true;
				}
			}
			// 4
			public int Int32_0C
			{
				// Needs Buf of at least 16 bytes, as Int32_0C on the header does.
				get { return BitConverter.ToInt32(this.Buf, 12); }
				set
				{
					if (value == this.Int32_0C)
					{
						return;
					}

					BitConverter.GetBytes(value).CopyTo(this.Buf, 12);
					NeedWrite = true;
				}
			}
			#endregion
		}

		#endregion

		#endregion

		#region Type 3

		/// <summary>
		/// Reads a 24-byte root and collects every node reachable through the three pointers of
		/// each node into IndexDataList, in discovery order and without the root. Nothing here
		/// writes back to memory.
		/// </summary>
		public class IndexType3Pointer
		{
			#region const

			public static int Size = 24;

			#endregion

			#region property

			public byte[] Buf { get; set; }
			public int Address { get; set; }

			public int Ptr_1
			{
				get
				{
					return BitConverter.ToInt32(this.Buf, 0);
				}
			}

			public int Ptr_2
			{
				get
				{
					return BitConverter.ToInt32(this.Buf, 4);
				}
			}

			public int Ptr_3
			{
				get
				{
					return BitConverter.ToInt32(this.Buf, 8);
				}
			}

			/// <summary>
			/// this.Address <para></para>
			/// を中心にした, クロスリンク index
			/// </summary>
			public List<IndexDataType3Pointer> IndexDataList { get; set; }

			#endregion

			#region constructor

			public IndexType3Pointer(int address)
			{
				this.Address = address;
				// The buffer must be read before SetData, because the Ptr_1 to Ptr_3 values it
				// uses come from Buf.
				this.Buf = Debug.ReadProcessMemory(Process.Handle, address, Size);
				SetData();
			}

			/// <summary>
			/// Same checks as IndexType2Pointer.Create; the public constructor itself performs
			/// none.
			/// </summary>
			public static IndexType3Pointer Create(int address)
			{
				if (address <= 0 || IntPtr.Zero == Process.Open())
				{
					return null;
				}
				return new IndexType3Pointer(address);
			}

			#endregion

			#region operator

			#region get

			public string GetAddresListString()
			{
				if ((IndexDataList != null) && (IndexDataList.Count > 0))
				{
					String s = String.Empty;
					foreach (IndexDataType3Pointer i in IndexDataList)
					{
						s += i.DataAddress.ToString("X8") + ",";
					}
					s = s.Remove(s.Length - 1);
					return s;
				}

				return String.Empty;
			}

			public string GetNameListString(Reference.DataName dataType)
			{
				return GetNameListString(dataType, -1);
			}

			public string GetNameListString(Reference.DataName dataType, int index)
			{
				if ((IndexDataList != null) && (IndexDataList.Count > 0))
				{
					if (-1 == index)
					{
						// string for all
						String s = String.Empty;
						foreach (IndexDataType3Pointer i in IndexDataList)
						{
							s += GetNameByAddressWithDataType(i.DataAddress, dataType);
							// Appends Int1 in brackets when it is not zero, so an entry looks like
							// "Name(3)".
							s += (i.Int1 != 0) ? ("(" + i.Int1.ToString() + ")") : (String.Empty);
							s += ",";
						}
						s = s.Remove(s.Length - 1);
						return s;
					}
					else if ((0 <= index) && (index < this.IndexDataList.Count))
					{
						// string for specified index
						return GetNameByAddressWithDataType(this.IndexDataList[index].DataAddress, dataType);
					}
				}

				return String.Empty;
			}

			#endregion

			#region set

			/// <summary>
			/// this.Address をルートとして, index の登録を行うメソッド
			/// </summary>
			private void SetData()
			{
				// The list is always created, so it is empty rather than null when all three root
				// pointers point back at the root.
				this.IndexDataList = new List<IndexDataType3Pointer>();
				if ((this.Address == this.Ptr_1) && (this.Address == this.Ptr_2) && (this.Address == this.Ptr_3))
				{
					return;
				}

				List<int> adrList = new List<int>();
				adrList.Add(this.Address);

				IndexDataType3Pointer tmpData;
				// Only the first root pointer that differs from the root seeds the search; the
				// other root pointers enter adrList only if some node reaches them.
				if (this.Address != this.Ptr_1)
				{
					tmpData = new IndexDataType3Pointer(this.Ptr_1);
					adrList.Add(this.Ptr_1);
				}
				else if (this.Address != this.Ptr_2)
				{
					tmpData = new IndexDataType3Pointer(this.Ptr_2);
					adrList.Add(this.Ptr_2);
				}
				else
				{
					tmpData = new IndexDataType3Pointer(this.Ptr_3);
					adrList.Add(this.Ptr_3);
				}

				IndexDataType3Pointer data;
				int index;

				// search
				for (int i = 1; i < adrList.Count; i++)
				{
					data = new IndexDataType3Pointer(adrList[i]);

					index = adrList.FindIndex(delegate(int d)
					{
						return (d == data.Ptr_1);
					});
					if (index < 0)
					{
						adrList.Add(data.Ptr_1);
					}

					index = adrList.FindIndex(delegate(int d)
					{
						return (d == data.Ptr_2);
					});
					if (index < 0)
					{
						adrList.Add(data.Ptr_2);
					}

					index = adrList.FindIndex(delegate(int d)
					{
						return (d == data.Ptr_3);
					});
					if (index < 0)
					{
						adrList.Add(data.Ptr_3);
					}
				}

				// make data list
				for (int i = 1; i < adrList.Count; i++)
				{
					IndexDataList.Add(new IndexDataType3Pointer(adrList[i]));
				}

				int id;
				// update ID1,2,3 (-1 が何処にも拠らないことを指し, 1 が一つめを指す!
				for (int i = 0; i < IndexDataList.Count; i++)
				{
					id = IndexDataList.FindIndex(delegate(IndexDataType3Pointer a)
					{
						return (a.Address == IndexDataList[i].Ptr_1);
					});
					IndexDataList[i].ID1 = ((id < 0) ? (id) : (id + 1));

					id = IndexDataList.FindIndex(delegate(IndexDataType3Pointer a)
					{
						return (a.Address == IndexDataList[i].Ptr_2);
					});
					IndexDataList[i].ID2 = ((id < 0) ? (id) : (id + 1));

					id = IndexDataList.FindIndex(delegate(IndexDataType3Pointer a)
					{
						return (a.Address == IndexDataList[i].Ptr_3);
					});
					IndexDataList[i].ID3 = ((id < 0) ? (id) : (id + 1));
				}
			}

			#endregion

			#region IndexDataType3Pointer

			/// <summary>
			/// One 24-byte node: three pointers at 0, 4 and 8, the record address at 12 and two
			/// ints at 16 and 20. ID1 to ID3 are not in memory; only the enclosing SetData fills
			/// them.
			/// </summary>
			public class IndexDataType3Pointer
			{
				#region const

				private static int Size = 24;

				#endregion

				#region property

				public byte[] Buf { get; set; }
				public int Address { get; set; }

				public int Ptr_1
				{
					get
					{
						return BitConverter.ToInt32(this.Buf, 0);
					}
				}

				public int Ptr_2
				{
					get
					{
						return BitConverter.ToInt32(this.Buf, 4);
					}
				}

				public int Ptr_3
				{
					get
					{
						return BitConverter.ToInt32(this.Buf, 8);
					}
				}

				public int DataAddress
				{
					get
					{
						return BitConverter.ToInt32(this.Buf, 12);
					}
				}

				public int Int1
				{
					get
					{
						return BitConverter.ToInt32(this.Buf, 16);
					}
				}

				public int Int2
				{
					get
					{
						return BitConverter.ToInt32(this.Buf, 20);
					}
				}

				public int ID1 { get; set; }
				public int ID2 { get; set; }
				public int ID3 { get; set; }

				#endregion

				#region constructor

				public IndexDataType3Pointer(int address)
				{
					// A non-positive address leaves Address at 0 and Buf null.
					if (0 < address)
					{
						this.Address = address;
						this.Buf = Debug.ReadProcessMemory(Process.Handle, address, IndexDataType3Pointer.Size);
					}
				}
				#endregion
			}

			#endregion

			#endregion
		}

		#endregion

		#endregion

		#endregion

		/// <param name="dataAddress">Data address</param>
		/// <param name="fromIdxPtr">index address index 変更前</param>
		/// <param name="toIdxPtr">index address index 変更後</param>
		/// <remarks>目的は、武将リストの不良対策</remarks>
		public static bool UpdateIndexData(int dataAddress, int fromIdxPtr, int toIdxPtr)
		{
			// Both lists are read fresh from memory. Create returns null for a bad address, and a
			// null target means the record is only removed.
			IndexType2Pointer from = IndexType2Pointer.Create(fromIdxPtr);
			IndexType2Pointer to = IndexType2Pointer.Create(toIdxPtr);

			return UpdateIndexData(dataAddress, from, to);
		}

		/// <param name="dataAddress">Data address</param>
		/// <param name="fromIndexIndexData">index address index 変更前</param>
		/// <param name="toIndexIndexData">index address index 変更後</param>
		public static bool UpdateIndexData(int dataAddress, IndexType2Pointer fromIndexIndexData, IndexType2Pointer toIndexIndexData)
		{
			// Order of steps: find the node, unlink it and write the source list, then append it
			// and write the target list. If the target fails after the source was written, memory
			// has the record in neither list.
			if (fromIndexIndexData == null)
			{
				return false;
			}

			// The same node object moves to the target list, so its buffer and address are reused
			// and AddLast rewrites its links.
			IndexDataType2Pointer targetData = fromIndexIndexData.GetIndexDataByDataAddress(dataAddress);
			if (targetData == null)
			{
				return false;
			}

			if (fromIndexIndexData.RemoveByDataAddress(dataAddress) == false)
			{
				return false;
			}

			if (fromIndexIndexData.WriteData() == false)
			{
				return false;
			}

			// With no target list the call ends after the removal and still returns true.
			if (toIndexIndexData != null)
			{
				if (toIndexIndexData.AddLast(targetData) == false)
				{
					return false;
				}

				if (toIndexIndexData.WriteData() == false)
				{
					return false;
				}
			}
		
			return true;
		}

		public static string GetNameByAddressWithDataType(int address, N14.Reference.DataName dataType)
		{
			// Address 0 means no record and gives an empty string before any table is searched.
			if (address == 0)
			{
				return String.Empty;
			}

			string name = String.Empty;
			// Picks the name table that matches the data type; each table resolves the record
			// address to its display text.
			switch (dataType)
			{
				case N14.Reference.DataName.武将:
					name = N14.Reference.BusyouNameTbl.GetSeiAndHonmyou(address);
					break;
				case N14.Reference.DataName.勢力:
					name = N14.Reference.SeiryokuTbl.GetNameByAddress(address);
					break;
				case N14.Reference.DataName.軍団:
					name = N14.Reference.GundanTbl.GetSeiryokuAndGundanchouName(address);
					break;
				case N14.Reference.DataName.家宝:
					name = N14.Reference.KahouTbl.GetName(address);
					break;
				case N14.Reference.DataName.拠点:
					name = N14.Reference.KyotenTbl.GetNameByAddress(address);
					break;
				case N14.Reference.DataName.部隊:
					name = N14.Reference.ButaiTbl.GetNameByAddress(address);
					break;
				case N14.Reference.DataName.国:
					name = N14.Reference.KuniTbl.GetNameByAddress(address);
					break;
				case N14.Reference.DataName.建物:
					name = N14.Reference.TatemonoTbl.GetNameByAddress(address);
					break;
				default:
					// Types without a table return the enum member's name as text.
					name = dataType.ToString();
					break;
			}
			return name;
		}

	}
}

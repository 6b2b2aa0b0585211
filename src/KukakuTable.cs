/*
 * Builds one flat list of every Kukaku held by the Kyoten records in Reference.KyotenTbl, so that
 * table must already be loaded before construction. Each Kyoten's entries are appended in their
 * KukakuArray order, and the parallel path then reorders the finished list by ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.MemoryMappedFiles;
using System.Windows;
using System.Threading.Tasks;
using Tool;

namespace N14
{
  /// <summary>
  /// 国域テーブル 
  /// </summary>
  public class KukakuTable
  {
    /// <summary>
    /// データの大きさ。
    /// </summary>
    public static int Size
    {
      get { return 320; }
    }

    /// <summary>
    /// 列挙用データ配列。
    /// </summary>
    public Kukaku[] DataArray { get; private set; }

    public KukakuTable()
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

    private void SetData( bool isMultiThread )
    {
      List<Kukaku> list = new List<Kukaku>();

      if ( isMultiThread )
      {
        // Parallel iterations finish in any order and each add takes the list lock, so the sort
        // afterwards gives ID order; the sequential path keeps Kyoten order and does not sort.
        Parallel.For( 0, Reference.KyotenTbl.DataArray.Length, kyotenIndex =>
        {
          SetDataArray( ref list, Reference.KyotenTbl.GetDataByIndex( kyotenIndex ) );
        } );

        list.Sort( (d1, d2) =>
        {
          return d1.ID - d2.ID;
        } );
      }
      else
      {

        for ( int kyotenIndex = 0; kyotenIndex < Reference.KyotenTbl.DataArray.Length; kyotenIndex++ )
        {
          SetDataArray(ref list, Reference.KyotenTbl.GetDataByIndex(kyotenIndex));
        }
      }

      DataArray = list.ToArray();
    }

    private void SetDataArray( ref List<Kukaku> list, Kyoten kyoten )
    {
      for ( int i = 0; i < kyoten.KukakuArray.Length; i++ )
      {
        // A Kyoten whose Address is 0 adds no Kukaku at all.
        if ( kyoten.Address != 0 )
        {
          lock ( list )
          {
            list.Add( kyoten.KukakuArray[ i ] );
          }
        }
      }
    }

  }

}

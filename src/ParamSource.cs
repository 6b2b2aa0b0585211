/*
 * Chooses a ParamItem table by N14.Process.VersionInt and returns the first item whose IDinMemory
 * equals the given id, or null.
 */
using System;

namespace N14
{
    public partial class ParamSource
    {
        // パラメータの名称・説明・初期値はゲームのデータで、ここには無いので空で持つ（各パラメータは Param.SetData の N/A になる）
        public static ParamSource.ParamItem[] DataArray = new ParamSource.ParamItem[0];
        public static ParamSource.ParamItem[] DataArrayVer1004 = new ParamSource.ParamItem[0];
        public static ParamSource.ParamItem[] DataArrayVer1005 = new ParamSource.ParamItem[0];

        public static ParamSource.ParamItem GetDataByIDinMemory(int id)
        {
            ParamSource.ParamItem[] items;
            switch (N14.Process.VersionInt)
            {
                case 1005:
                    items = ParamSource.DataArrayVer1005;
                    break;
                case 1004:
                    items = ParamSource.DataArrayVer1004;
                    break;
                // Any version other than 1004 or 1005 uses DataArray.
                default:
                    items = ParamSource.DataArray;
                    break;
            }
            // The id is checked against the table length, not the stored IDs, so id 7 in a
            // five-item table returns null even if an item carries 7.
            if (id < 0 || items.Length <= id)
            {
                return null;
            }
            // Array.Find gives null when nothing matches.
            return (Array.Find<ParamSource.ParamItem>(items, (Predicate<ParamSource.ParamItem>)((item) =>
            {
                return (item.IDinMemory == id);
            })));
        }
    }
}

/*
 * Property bag for saved settings: version strings, a table start address, window position and
 * size, and column ID, display order, width and visibility, each held as a jagged array.
 */
namespace N14.Browse
{
    using System;
    using System.Windows;

    /// <summary>
    /// 設定オブジェクト
    /// </summary>
    public class Settings
    {
        public string Version { get; set; }
        public string MyVersion { get; set; }
        public int PtrTableBeginAddres { get; set; }
        public int Top { get; set; }
        public int Left { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int[][] ColumnSettingID { get; set; }
        public int[][] ColumnSettingDisplayIndex { get; set; }
        public int[][] ColumnSettingWidth { get; set; }
        public Visibility[][] ColumnSettingVisibility { get; set; }
    }
}

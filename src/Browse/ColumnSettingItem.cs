/*
 * Carries one column's display settings as plain settable properties with no logic of its own;
 * ColType picks a text, combo or check cell, Visibility is the System.Windows type, and
 * ComboSource takes any non-generic IEnumerable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;

namespace N14.Browse
{
    public class ColumnSettingItem
    {
        public int ID { get; set; }
        public string Header { get; set; }
        public string Property { get; set; }
        public bool IsAscending { get; set; }
        public Visibility Visibility { get; set; }
        public bool IsReadOnly { get; set; }
        public ColumnType ColType { get; set; }
        public IEnumerable ComboSource { get; set; }
        public int Width { get; set; }
        public int Index { get; set; }
        public enum ColumnType
        {
            TEXT,
            COMBO,
            CHECK,
            NUMBER
        }

    }
}

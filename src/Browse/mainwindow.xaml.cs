/*
 * Shows the game's tables in one DataGrid per tab. The constructor reads config.xml for window
 * placement, a table start address and saved column layouts. When the window loads, it builds one
 * sort history and comparer per tab, then asks Global.SetData for data before building columns and
 * binding views. All grids share ColSettings, a per-tab list of column records keyed by ID and
 * display Index; SetColumnHeader turns these into real columns, and the reorder, resize and
 * visibility handlers keep them in step. Handlers pick their tab through Global.SelectedTabIndex,
 * and the right-click items write straight into the selected row objects.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using System.Windows.Media;

namespace N14.Browse
{
	///<summary>
	///MainWindow.xaml の相互作用ロジック
	///</summary>
	public partial class MainWindow : Window
	{
	#region プロパティ

		/// <summary>
		/// Deserialised from config.xml in the constructor, or left as a new Settings when reading
		/// fails before that point; Window_Closing fills it again from the live window and grids
		/// and writes it back to the same file.
		/// </summary>
		public Settings ConfigFileData { get; set; }						// 設定ファイルの内容

		public ComboBox ComboBoxSeiryoku { get; set; }						// 勢力の選択ボックス
		/// <summary>
		/// Filled by Tool.Control.GetControlArrayByName with the prefix radioButtonSeiryoku; in
		/// this window the buttons are only enabled or greyed out, by tabControl_SelectionChanged.
		/// </summary>
		public RadioButton[] RadioButtonSeiryokuArray { get; set; }			// 勢力の表示条件のボタン配列
		public RadioButton[] RadioButtonMibunArray { get; set; }				// 身分の表示条件のボタン配列

		/// <summary>
		/// Entry i is treated as the grid of tab i: Global.SelectedTabIndex indexes it directly,
		/// and the context menus and comparers are attached by fixed index, so the array order must
		/// follow the tab order.
		/// </summary>
		public DataGrid[] DataGridArray { get; set; }						// データグリッド配列(タブの数だけある)

		/// <summary>
		/// Null until the first successful read; RefreshView then creates it once and makes it the
		/// DataContext, so its ListCollectionView properties feed the grids' ItemsSource bindings
		/// and its name list and index feed the combo box.
		/// </summary>
		public FilterdView FilterdList { get; set; }							// データグリッドにバインドされる、絞り込みがされたリスト
		/// <summary>
		/// Null until InitializeDataGrid first runs. Indexing by tab gives that tab's
		/// List&lt;ColumnSettingItem&gt;, or null for a tab without settings, and
		/// FrozenColumnCountArray gives each tab's frozen column count.
		/// </summary>
		public ColumnSettings ColSettings { get; set; }						// 全タブの、全列の設定(データグリッドの列はタブが切り替わっても残っているので、列設定が必要)

		/// <summary>
		/// Built in Window_Loaded, one per tab, each sharing the SortHistory at the same index;
		/// dataGrid_Sorting and RefreshView assign it as the view's CustomSort.
		/// </summary>
		public AbstractComparer[] CompareObjectArray { get; set; }			// 列がクリックされたときのソート条件(IComparer)
		/// <summary>
		/// Each history is created with the argument 2 and handed to the comparer at the same
		/// index. RefreshView reads entry 0 of a non-empty history to restore the sort arrow after
		/// a re-read.
		/// </summary>
		public SortHistory[] SortHistoryArray { get; set; }					// 列がクリックされた履歴の保持(で、あとで復元するのに使う)

	#endregion

		public MainWindow()
		{
			InitializeComponent();

			this.ComboBoxSeiryoku = this.comboBox1;
			this.RadioButtonSeiryokuArray = (RadioButton[])Tool.Control.GetControlArrayByName(this, "radioButtonSeiryoku");
			this.RadioButtonMibunArray = (RadioButton[])Tool.Control.GetControlArrayByName(this, "radioButtonMibun");
			// Global.DataGridCount below is taken from this array's length, so the array has to be
			// filled before that assignment and before anything that sizes per-tab arrays.
			this.DataGridArray = (DataGrid[])Tool.Control.GetControlArrayByName(this, "dataGrid");

			// Exposes the second status bar item through Global so code outside this window can
			// write to it.
			Global.StatusBarItem3 = this.statusBarItem3;
			Global.DataGridCount = this.DataGridArray.Length;

			// アプリケーションのバージョン設定
			System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			// The assembly version string becomes Reference.MyVersion; below, it is compared with
			// the version stored in config.xml to decide whether the saved column layouts still
			// apply.
			Version myVersion = myAssembly.GetName().Version;
			Reference.MyVersion = myVersion.ToString();

			// 設定ファイルの読み込み

			this.ConfigFileData = new Settings();
			// Any exception in this block sends control to the catch. This includes a missing file
			// on first start and a file that does not deserialise. If the failure happens before
			// deserialising, ConfigFileData stays the empty Settings created just above.
			try
			{
				var serializer = new XmlSerializer(typeof(Settings));
				// FileMode.Open throws when config.xml is absent from the current directory, so
				// the first start always takes the catch path and centres the window.
				using (var stream = new FileStream(Directory.GetCurrentDirectory() + "\\config.xml", FileMode.Open))
				{
					this.ConfigFileData = (Settings)serializer.Deserialize(stream);
					stream.Close();
				}

				// 設定ファイルの旧バージョンは列設定を消す
				if (this.ConfigFileData.MyVersion != Reference.MyVersion)
				{
					// Nulling ColumnSettingID makes the restore loop in InitializeDataGrid skip
					// every tab. A config written by another build therefore keeps its window
					// placement and table address but falls back to default columns.
					this.ConfigFileData.ColumnSettingID = null;
				}

				IndexAddressTable.BeginAddres = this.ConfigFileData.PtrTableBeginAddres;
				this.Top = this.ConfigFileData.Top;
				this.Left = this.ConfigFileData.Left;
				// A stored size of 0 is treated as not set, so the XAML size of 1000 by 600 stays
				// in that dimension.
				if (this.ConfigFileData.Width != 0) { this.Width = this.ConfigFileData.Width; }
				if (this.ConfigFileData.Height != 0) { this.Height = this.ConfigFileData.Height; }
			}
			catch (Exception)
			{
				IndexAddressTable.BeginAddres = 0;
				// Uses the Windows Forms primary screen bounds together with the XAML size. For a
				// 1920-wide screen, Left becomes 960 - 500 = 460, and for a 1080-high screen, Top
				// becomes 540 - 300 = 240.
				this.Left = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 2 - this.Width / 2;
				this.Top = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 2 - this.Height / 2;
			}
		}

		// ソートの設定とデータの初回取得
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// Every grid gets the same dataGrid_Sorting handler, which replaces the grid's
			// built-in sorting with CustomSort and the shared history.
			for (int i = 0; i < this.DataGridArray.Length; i++)
			{
				// ソートイベントを設定する
				this.DataGridArray[i].Sorting += new DataGridSortingEventHandler(dataGrid_Sorting);
			}

			// ソート条件の履歴
			this.SortHistoryArray = new SortHistory[this.DataGridArray.Length];
			// One history per grid. Each is passed to the comparer with the same index below, so
			// the comparer and dataGrid_Sorting read and write the same object.
			for (int i = 0; i < this.SortHistoryArray.Length; i++)
			{
				this.SortHistoryArray[i] = new SortHistory(2);
			}

			// ソートルール
			this.CompareObjectArray = new AbstractComparer[this.DataGridArray.Length];
			// The comparer index must match the grid's tab index, because dataGrid_Sorting and
			// RefreshView pick CompareObjectArray by that index.
			this.CompareObjectArray[0] = new ComparerBusyou(this.SortHistoryArray[0]);
			this.CompareObjectArray[1] = new ComparerKyoten(this.SortHistoryArray[1]);
			this.CompareObjectArray[2] = new ComparerKukaku(this.SortHistoryArray[2]);
			this.CompareObjectArray[3] = new ComparerSeiryoku(this.SortHistoryArray[3]);
			this.CompareObjectArray[4] = new ComparerGundan(this.SortHistoryArray[4]);
			this.CompareObjectArray[5] = new ComparerButai(this.SortHistoryArray[5]);
			this.CompareObjectArray[6] = new ComparerTatemono(this.SortHistoryArray[6]);
			this.CompareObjectArray[7] = new ComparerKahou(this.SortHistoryArray[7]);
			this.CompareObjectArray[8] = new ComparerKokujin(this.SortHistoryArray[8]);
			this.CompareObjectArray[ 9] = new ComparerYousyo(this.SortHistoryArray[9]);
			this.CompareObjectArray[10] = new ComparerKaidou(this.SortHistoryArray[10]);
			this.CompareObjectArray[11] = new ComparerShisetsu(this.SortHistoryArray[11]);
			this.CompareObjectArray[12] = new ComparerSeisaku(this.SortHistoryArray[12]);
			this.CompareObjectArray[13] = new ComparerSenpou(this.SortHistoryArray[13]);
			this.CompareObjectArray[14] = new ComparerTokusei(this.SortHistoryArray[14]);
			this.CompareObjectArray[15] = new ComparerSeichouType(this.SortHistoryArray[15]);
			this.CompareObjectArray[16] = new ComparerChihou(this.SortHistoryArray[16]);
			this.CompareObjectArray[17] = new ComparerKuni(this.SortHistoryArray[17]);
			this.CompareObjectArray[18] = new ComparerKouka(this.SortHistoryArray[18]);
			this.CompareObjectArray[19] = new ComparerHoushin(this.SortHistoryArray[19]);
			this.CompareObjectArray[20] = new ComparerParam(this.SortHistoryArray[20]);

			// Columns and views are built only when Global.SetData reports success. Otherwise the
			// grids stay without columns, and ColSettings and FilterdList stay null until a later
			// GetData succeeds.
			if (Global.SetData())
			{
				this.InitializeDataGrid();
				this.RefreshView();
			}
		}

		/// <summary>
		/// ウィンドウの位置を設定ファイルに記録する
		/// </summary>
		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Version, address and placement go into ConfigFileData first. Top, Left, Width and
			// Height are truncated to int, so a Left of 460.7 is saved as 460.
			this.ConfigFileData.Version = Reference.Version;
			this.ConfigFileData.MyVersion = Reference.MyVersion;
			this.ConfigFileData.PtrTableBeginAddres = IndexAddressTable.BeginAddres;
			this.ConfigFileData.Top = (int)this.Top;
			this.ConfigFileData.Left = (int)this.Left;
			this.ConfigFileData.Width = (int)this.Width;
			this.ConfigFileData.Height = (int)this.Height;

			// Fresh jagged arrays with one slot per grid replace whatever was loaded. A tab
			// without column settings keeps null slots in the display-index, width and visibility
			// arrays.
			this.ConfigFileData.ColumnSettingID = new int[Global.DataGridCount][];
			this.ConfigFileData.ColumnSettingDisplayIndex = new int[Global.DataGridCount][];
			this.ConfigFileData.ColumnSettingWidth = new int[Global.DataGridCount][];
			this.ConfigFileData.ColumnSettingVisibility = new Visibility[Global.DataGridCount][];

			// When ColSettings was never built, the method returns before the file is written, so
			// config.xml keeps its earlier content.
			if (this.ColSettings == null)
			{
				return;
			}

			for (int i = 0; i < Global.DataGridCount; i++)
			{
				// 設定ファイルには、列をヘッダー名で引けるように、表示順のインデックスをデータとして保存する
				// データグリッドから順に調べたIDから、列設定したIDが見つかる場合は次のデータの代入を行う

				// 列幅
				for (int col = 0; col < this.DataGridArray[i].Columns.Count; col++)
				{
					// Before saving, each live column width is copied into the ColSettings entry
					// whose Index equals that column's DisplayIndex, so widths dragged by the user
					// since the last build are kept.
					if (this.ColSettings[i] != null && 0 < this.ColSettings[i].Count)
					{
						try
						{
							int index = this.ColSettings[i].FindIndex( d => d.Index == this.DataGridArray[i].Columns[col].DisplayIndex);
							// Width.Value is cast to int, so a column 120.6 wide is stored as 120.
							this.ColSettings[i][index].Width = (int)this.DataGridArray[i].Columns[col].Width.Value;
						}
						catch (Exception) { throw; }
					}
				}

				// Sized by the grid's column count, while the three arrays below are sized by the
				// settings count. The two counts agree when SetColumnHeader built one column per
				// setting.
				this.ConfigFileData.ColumnSettingID[i] = new int[this.DataGridArray[i].Columns.Count];

				if (this.ColSettings[i] != null && 0 < this.ColSettings[i].Count)
				{
					this.ConfigFileData.ColumnSettingDisplayIndex[i] = new int[this.ColSettings[i].Count];
					this.ConfigFileData.ColumnSettingWidth[i] = new int[this.ColSettings[i].Count];
					this.ConfigFileData.ColumnSettingVisibility[i] = new Visibility[this.ColSettings[i].Count];

					// Position j stores an ID next to its display Index, width and visibility. The
					// restore loop in InitializeDataGrid can then find each column by ID, whatever
					// order the list had when saved.
					for (int j = 0; j < this.ColSettings[i].Count; j++)
					{
						this.ConfigFileData.ColumnSettingID[i][j] = this.ColSettings[i][j].ID;
						this.ConfigFileData.ColumnSettingDisplayIndex[i][j] = this.ColSettings[i][j].Index;
						this.ConfigFileData.ColumnSettingWidth[i][j] = this.ColSettings[i][j].Width;
						this.ConfigFileData.ColumnSettingVisibility[i][j] = this.ColSettings[i][j].Visibility;
					}
				}
			}

			// Write errors are caught and ignored, so closing goes ahead even when config.xml
			// cannot be written. FileMode.Create replaces any earlier file completely.
			try
			{
				using (var stream = new FileStream(Directory.GetCurrentDirectory() + "\\config.xml", FileMode.Create))
				{
					var serializer = new XmlSerializer(typeof(Settings));
					serializer.Serialize(stream, this.ConfigFileData);
					stream.Close();
				}
			}
			catch (Exception) { }
		}

		/***************************************************************
		 * 初期化
		 ***************************************************************
		 */

		/// <summary>
		/// データグリッドをコンテキストメニューを含めて全タブ初期化する
		/// </summary>
		private void InitializeDataGrid()
		{
		#region コンテキストメニュー

			// Each call creates new ContextMenu objects and assigns them to the grids, so a
			// repeated call from GetData replaces the menus rather than adding entries to them.
			ContextMenu contextMenu;
			MenuItem item;

			// 武将FINAL データグリッドのコンテキストメニュー
			contextMenu = new ContextMenu();

			// MenuItem1_Click and MenuItem2_Click each open a dialog for the one selected row. The
			// other 武将 items act on every selected row.
			item = new MenuItem(){Header = "特性編集",};
			item.Click += new RoutedEventHandler(MenuItem1_Click);
			contextMenu.Items.Add(item);

			item = new MenuItem(){Header = "忠誠補正表示"};
			item.Click += new RoutedEventHandler(MenuItem2_Click);
			contextMenu.Items.Add(item);

			item = new MenuItem(){Header = "選択武将の経験(4種)を1999にする"};
			item.Click += new RoutedEventHandler(MenuItem5_Click);
			contextMenu.Items.Add(item);

			// Both sub-items share MenuItem6_Click, which tells ON from OFF by the header text.
			// The header strings and that switch must change together.
			item = new MenuItem(){Header = "選択武将のLL顔フラグ"};
			MenuItem subItem = new MenuItem(){Header = "ON",};
			subItem.Click += new RoutedEventHandler(MenuItem6_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = "OFF",};
			subItem.Click += new RoutedEventHandler(MenuItem6_Click);
			item.Items.Add(subItem);
			contextMenu.Items.Add(item);

			this.DataGridArray[0].ContextMenu = contextMenu;

			// 拠点FINAL データグリッドのコンテキストメニュー
			contextMenu = new ContextMenu();

			// All nine sub-items share KyotenMenuItem1_Click, which maps the exact header string,
			// leading space included, to a rank value. A header that matches no case in its switch
			// leaves the rank at 0.
			item = new MenuItem(){Header = "選択拠点の区画基礎ランク設定"};
			subItem = new MenuItem(){Header = "F1( 0/17)",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem1_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = "F3( 2/17)",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem1_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = " E( 3/17)",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem1_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = " D( 4/17)",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem1_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = " C( 5/17)",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem1_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = "B3( 8/17)",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem1_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = "A3(11/17)",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem1_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = "S3(14/17)",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem1_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = "S6(17/17)",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem1_Click);
			item.Items.Add(subItem);
			contextMenu.Items.Add(item);

			item = new MenuItem(){Header = "選択拠点の全区画を相互隣接にする",};
			item.Click += new RoutedEventHandler(KyotenMenuItem9_Click);
			contextMenu.Items.Add(item);

			// Each preset has its own handler. The handlers differ only in the short value they
			// write to TaikyuuMax and TaikyuuNow.
			item = new MenuItem(){Header = "選択拠点の耐久(最大&現在)設定",};
			subItem = new MenuItem(){Header = " 1000",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem2_1_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = " 3000",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem2_2_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = " 5000",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem2_3_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = " 7000",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem2_4_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = "10000",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem2_5_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = "15000",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem2_6_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = "20000",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem2_7_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = "25000",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem2_8_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = "30000",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem2_9_Click);
			item.Items.Add(subItem);
			contextMenu.Items.Add(item);

			item = new MenuItem(){Header = "選択拠点の直轄固定"};
			subItem = new MenuItem(){Header = "ON",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem3_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = "OFF",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem3_Click);
			item.Items.Add(subItem);
			contextMenu.Items.Add(item);

			item = new MenuItem(){Header = "選択拠点の配下固定"};
			subItem = new MenuItem(){Header = "ON",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem4_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = "OFF",};
			subItem.Click += new RoutedEventHandler(KyotenMenuItem4_Click);
			item.Items.Add(subItem);
			contextMenu.Items.Add(item);

			this.DataGridArray[1].ContextMenu = contextMenu;

			// 軍団データグリッドのコンテキストメニュー
			contextMenu = new ContextMenu();

			// GundanMenuItem1_Click writes the clicked header text itself into HoushinName, so
			// these six headers are also the values that get stored.
			item = new MenuItem(){Header = "選択軍団の方針"};
			subItem = new MenuItem(){Header = "標準",};
			subItem.Click += new RoutedEventHandler(GundanMenuItem1_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = "天下統一",};
			subItem.Click += new RoutedEventHandler(GundanMenuItem1_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = "上洛",};
			subItem.Click += new RoutedEventHandler(GundanMenuItem1_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = "暗愚",};
			subItem.Click += new RoutedEventHandler(GundanMenuItem1_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = "自滅",};
			subItem.Click += new RoutedEventHandler(GundanMenuItem1_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = "専守防衛",};
			subItem.Click += new RoutedEventHandler(GundanMenuItem1_Click);
			item.Items.Add(subItem);
			contextMenu.Items.Add(item);

			item = new MenuItem(){Header = "選択軍団の方針固定"};
			subItem = new MenuItem(){Header = "ON",};
			subItem.Click += new RoutedEventHandler(GundanMenuItem2_Click);
			item.Items.Add(subItem);
			subItem = new MenuItem(){Header = "OFF",};
			subItem.Click += new RoutedEventHandler(GundanMenuItem2_Click);
			item.Items.Add(subItem);
			contextMenu.Items.Add(item);

			this.DataGridArray[4].ContextMenu = contextMenu;

			// 部隊データグリッドのコンテキストメニュー
			contextMenu = new ContextMenu();

			item = new MenuItem(){Header = "選択部隊の兵最大&兵糧999",};
			item.Click += new RoutedEventHandler(ButaiMenuItem1_Click);
			contextMenu.Items.Add(item);

			this.DataGridArray[5].ContextMenu = contextMenu;

			// 街道データグリッドのコンテキストメニュー
			contextMenu = new ContextMenu();

			item = new MenuItem(){Header = "整備レベル最大化",};
			item.Click += new RoutedEventHandler(KaidouMenuItem1_Click);
			contextMenu.Items.Add(item);

			item = new MenuItem(){Header = "整備レベル最小化",};
			item.Click += new RoutedEventHandler(KaidouMenuItem2_Click);
			contextMenu.Items.Add(item);

			// The embedded newline makes the menu entry show as two lines. The same form is used
			// for the matching Yousyo entry below.
			item = new MenuItem(){Header = "発見済みにする\n(マップ上表示には要セーブ&ロード)",};
			item.Click += new RoutedEventHandler(KaidouMenuItem3_Click);
			contextMenu.Items.Add(item);

			this.DataGridArray[10].ContextMenu = contextMenu;

			// 要所データグリッドのコンテキストメニュー
			contextMenu = new ContextMenu();

			item = new MenuItem(){Header = "接続街道の整備レベル最大化",};
			item.Click += new RoutedEventHandler(YousyoMenuItem1_Click);
			contextMenu.Items.Add(item);

			item = new MenuItem(){Header = "接続街道の整備レベル最小化",};
			item.Click += new RoutedEventHandler(YousyoMenuItem2_Click);
			contextMenu.Items.Add(item);

			item = new MenuItem(){Header = "接続街道の未発見街道を発見済みにする\n(マップ上表示には要セーブ&ロード)",};
			item.Click += new RoutedEventHandler(YousyoMenuItem3_Click);
			contextMenu.Items.Add(item);

			// The handler writes Reference.SelectedSeiryokuAddress and does nothing while that
			// address is 0.
			item = new MenuItem(){Header = "選択要所に選択中勢力の陣を設営する",};
			item.Click += new RoutedEventHandler(YousyoMenuItem4_Click);
			contextMenu.Items.Add(item);

			this.DataGridArray[9].ContextMenu = contextMenu;

			// パラメーターデータグリッドのコンテキストメニュー
			contextMenu = new ContextMenu();

			item = new MenuItem(){Header = "選択項目をデフォルト値に戻す"};
			item.Click += new RoutedEventHandler(ParamMenuItem1_Click);
			contextMenu.Items.Add(item);

			this.DataGridArray[20].ContextMenu = contextMenu;
		#endregion

			// 前回起動時のカラム設定がない場合はリセットする
			if (this.ColSettings == null)
			{
				// When there are no settings yet, a new ColumnSettings supplies the defaults. A
				// tab then takes its saved display index, width and visibility only if the config
				// has an ID array for it whose length equals the default column count. A missing
				// config, a version change or a different count leaves that tab at the defaults.
				this.ColSettings = new ColumnSettings();

				// 列ヘッダーが違う場合も何とか既に開いていたシナリオに対応してみる

				// 本当の表示列数と設定ファイルの値が同じだった場合限定で、表示順などを設定ファイルの値にする
				for (int i = 0; i < this.DataGridArray.Length; i++)
				{
					if (this.ConfigFileData.ColumnSettingID != null &&
						i < this.ConfigFileData.ColumnSettingID.Length &&
						this.ConfigFileData.ColumnSettingID[i] != null &&
						this.ColSettings[i] != null &&
						this.ConfigFileData.ColumnSettingID[i].Length == this.ColSettings[i].Count)
					{
						for (int col = 0; col < this.ColSettings[i].Count; col++)
						{
							// Finds where column ID col sits in the saved arrays; position col of
							// the fresh list is taken as ID col. With saved IDs {2, 0, 1}, col 0
							// is found at position 1, and position 1 of the display-index, width
							// and visibility arrays is applied to it.
							int index = Array.FindIndex<int>(this.ConfigFileData.ColumnSettingID[i], d => d == col);
							this.ColSettings[i][col].Index = this.ConfigFileData.ColumnSettingDisplayIndex[i][index];
							this.ColSettings[i][col].Width = this.ConfigFileData.ColumnSettingWidth[i][index];
							this.ColSettings[i][col].Visibility = this.ConfigFileData.ColumnSettingVisibility[i][index];
						}
					}
				}
			}
			else
			{
				// データをまたいだ列項目修正用

				for (int i = 0; i < this.DataGridArray.Length; i++)
				{
					// Later calls keep the user's order, widths and visibility. They take only
					// combo lists and header texts from a freshly built ColumnSettings, which can
					// change when different data is read.
					ColumnSettings settings = new ColumnSettings();		// 比較用
					if (settings[i] != null)
					{
						for (int j = 0; j < this.ColSettings[i].Count; j++)
						{
							// Entries may have been re-sorted by display index in SetColumnHeader,
							// so position j is not the ID. The ID addresses the fresh list, where
							// position and ID are taken to be the same.
							int realID = this.ColSettings[i][j].ID;

							// コンボボックスは、数が増減するのでリストを置き換える

							// コンボボックス内が現在のシナリオと違ったら入れ替える
							if (settings[i][realID].ComboSource != null)
							{
								this.ColSettings[i][j].ComboSource = settings[i][realID].ComboSource;
							}

							// 列項目名が現在のシナリオと違ったら入れ替える
							if (this.ColSettings[i][j].Header != settings[i][realID].Header)
							{
								this.ColSettings[i][j].Header = settings[i][realID].Header;
							}
						}
					}
				}
			}

			// 列ヘッダの初期化と、コンテキストメニューなどの設定
			for (int i = 0; i < this.DataGridArray.Length; i++)
			{
				// Tabs whose settings are null get no columns, frozen count or header menu here.
				if (this.ColSettings[i] != null)
				{
					this.SetColumnHeader(this.DataGridArray[i], this.ColSettings[i]);
					// The frozen count has to be set before the header menu is built, because
					// SetColumnHeaderContextmenu disables the entries for the first
					// FrozenColumnCount display positions.
					this.DataGridArray[i].FrozenColumnCount = this.ColSettings.FrozenColumnCountArray[i];
					this.SetColumnHeaderContextmenu(this.DataGridArray[i], this.ColSettings[i]);
				}
			}
		}

		/// <summary>
		/// 列設定をリセットする
		/// </summary>
		private void ColumnSettingReset(object sender, RoutedEventArgs e)
		{
			// Acts on the current tab, since the reset entry lives in the header menu of the
			// visible grid. Reset restores that tab's defaults, and then the grid's columns and
			// header menu are rebuilt from them.
			int index = Global.SelectedTabIndex;	// カラム設定をリセットするタブのインデックスを割り出す

			for (int i = 0; i < this.DataGridArray.Length; i++)
			{
				// 呼び出して、データグリッドの列を設定する
				this.ColSettings.Reset(index);
				this.SetColumnHeader(this.DataGridArray[index], this.ColSettings[index]);
				this.SetColumnHeaderContextmenu(this.DataGridArray[index], this.ColSettings[index]);
			}
		}

		/// <summary>
		/// 全タブのコンテキストメニューなどを変更する
		/// </summary>
		private void SetColumnHeader(DataGrid grid, List<ColumnSettingItem> settingList)
		{
			// Columns are rebuilt from nothing on every call, so every column property has to come
			// from the setting list.
			if (grid.Columns.Count != 0)
			{
				grid.Columns.Clear();
			}

			// 列の表示順の設定情報で、Displayインデックス→IDで昇順ソートし、挿入していく
			settingList.Sort((d1, d2) => d1.Index - d2.Index);
			// The list has just been sorted in place by Index, so grid column i and settingList[i]
			// name the same setting, and the caller's list keeps this order. For Index values 2,
			// 0, 1, the columns are added as the entries with Index 0, 1, 2.
			for (int i = 0; i < settingList.Count; i++)
			{
				switch (settingList[i].ColType)
				{
				// Combo columns bind SelectedItem to the property, so a cell value shows as
				// selected only when it is one of the ComboSource items.
				case ColumnSettingItem.ColumnType.COMBO:
					DataGridComboBoxColumn col = new DataGridComboBoxColumn();
					col.ItemsSource = settingList[i].ComboSource;
					col.SelectedItemBinding = new Binding(settingList[i].Property);
					grid.Columns.Add(col);
					break;

				case ColumnSettingItem.ColumnType.CHECK:
					DataGridCheckBoxColumn col2 = new DataGridCheckBoxColumn();
					col2.Binding = new Binding(settingList[i].Property);
					grid.Columns.Add(col2);
					break;

				// NUMBER and any other type share the plain text column. Numbers are edited as
				// text and converted by the binding.
				case ColumnSettingItem.ColumnType.NUMBER:
				case ColumnSettingItem.ColumnType.TEXT:
				default:
					DataGridTextColumn col3 = new DataGridTextColumn();
					col3.Binding = new Binding(settingList[i].Property);
					grid.Columns.Add(col3);
					break;
				}
			}

			// Headers are made unique before assignment, because MenuItemHeader_Click and
			// dataGrid_ColumnDisplayIndexChanged find settings by header text. A header equal to
			// an earlier column's gets "2" appended, so a second column titled X becomes X2. The
			// change is written into the setting, so it is saved too.
			for (int i = 0; i < settingList.Count; i++)
			{
				for (int j = 0; j < i; j++)
				{
					if (((string)grid.Columns[j].Header) == settingList[i].Header)
					{
						settingList[i].Header += "2";
					}
				}

				grid.Columns[i].Header = settingList[i].Header;
				grid.Columns[i].IsReadOnly = settingList[i].IsReadOnly;
				grid.Columns[i].Visibility = settingList[i].Visibility;
				// Widths under 20 leave the column at its automatic width. This includes the 0 of
				// a setting that was never given a width.
				if (20 <= settingList[i].Width)		// 20は適当
				{
					grid.Columns[i].Width = settingList[i].Width;
				}
			}
		}

		/// <summary>
		/// 列ヘッダーのコンテキストメニューにイベントを適用する
		/// </summary>
		private void SetColumnHeaderContextmenu(DataGrid grid, List<ColumnSettingItem> settingList)
		{
			// With either argument null nothing is built, and the grid keeps its previous header
			// style.
			if (settingList == null || grid == null)
			{
				return;
			}

			ContextMenu contextMenu = new ContextMenu();

			// Entries are built in display order by finding the setting whose Index equals i, so
			// the menu lists columns as they appear. This expects the Index values to run from 0
			// to Count-1 without gaps.
			for (int i = 0; i < settingList.Count; i++)
			{
				ColumnSettingItem setting = settingList.Find(d => d.Index == i);

				MenuItem subItem = new MenuItem();
				subItem.Header = setting.Header;
				subItem.IsCheckable = true;
				subItem.IsChecked = setting.Visibility == Visibility.Visible ? true : false;
				subItem.Click += new RoutedEventHandler(MenuItemHeader_Click);
				// The first FrozenColumnCount display positions are the frozen columns. Their
				// entries are disabled and shown unchecked, whatever their Visibility setting
				// holds.
				if (i < grid.FrozenColumnCount)
				{
					subItem.IsEnabled = false;		// 凍結列は隠せない仕様なので
					subItem.IsChecked = false;		// 気持ちの問題で

				}
				contextMenu.Items.Add(subItem);
			}

			MenuItem item = new MenuItem(){Header = "列設定リセット"};
			item.Click += new RoutedEventHandler(ColumnSettingReset);
			// The reset entry is inserted at position 0 after the column entries, so it always
			// heads the menu.
			contextMenu.Items.Insert(0, item);

			// The menu reaches every column header of the grid through a header style. A new style
			// replaces the old one on each call, which is how a reorder updates the order of the
			// entries.
			Style style = new Style();
			style.Setters.Add(new Setter(FrameworkElement.ContextMenuProperty, contextMenu));
			grid.ColumnHeaderStyle = style;
		}

		/// <summary>
		/// データを再取得し、描画する
		/// </summary>
		private void button1_Click(object sender, RoutedEventArgs e)
		{
			this.GetData();
		}

		/// <summary>
		/// データを再取得し、描画する
		/// </summary>
		public void GetData()
		{
			// Live widths are copied into ColSettings before InitializeDataGrid rebuilds every
			// column from ColSettings. Without this step, widths dragged since the last build
			// would be lost. Nothing happens when the read fails.
			if (Global.SetData())
			{
				// データグリッドの列のリサイズに追従するようにする
				for (int i = 0; i < this.DataGridArray.Length; i++)
				{
					if (this.ColSettings != null && this.ColSettings[i] != null)
					{
						for (int col = 0; col < this.DataGridArray[i].Columns.Count; col++)
						{

							// The setting for a live column is the one whose Index equals the
							// column's DisplayIndex, the same rule Window_Closing uses.
							int index = this.ColSettings[i].FindIndex( d => d.Index == this.DataGridArray[i].Columns[col].DisplayIndex);
							int width = (int)this.DataGridArray[i].Columns[col].Width.Value;
							this.ColSettings[i][index].Width = width;
						}
					}
				}

				// 列項目が変わったら描画を変える
				this.InitializeDataGrid();

				this.RefreshView();
			}
		}

		/// <summary>
		/// 描画を変える
		/// </summary>
		private void RefreshView()
		{
			// The FilterdView is created once and stays the DataContext, so its selected index
			// survives a re-read. Only its views are replaced below.
			if (this.FilterdList == null)
			{
				this.FilterdList = new FilterdView();
				this.DataContext = this.FilterdList;
			}

			// Each table's DataArray gets a new ListCollectionView, so any earlier CustomSort is
			// dropped until the loop further down puts it back.
			this.FilterdList.ListCollectionViewBusyou	= new ListCollectionView(Reference.BusyouTbl.DataArray);
			this.FilterdList.ListCollectionViewKyoten	= new ListCollectionView(Reference.KyotenTbl.DataArray);
			this.FilterdList.ListCollectionViewKukaku	= new ListCollectionView(Reference.KukakuTbl.DataArray);
			this.FilterdList.ListCollectionViewSeiryoku	= new ListCollectionView(Reference.SeiryokuTbl.DataArray);
			this.FilterdList.ListCollectionViewGundan	= new ListCollectionView(Reference.GundanTbl.DataArray);
			this.FilterdList.ListCollectionViewButai	= new ListCollectionView(Reference.ButaiTbl.DataArray);
			this.FilterdList.ListCollectionViewTatemono	= new ListCollectionView(Reference.TatemonoTbl.DataArray);
			this.FilterdList.ListCollectionViewKahou	= new ListCollectionView(Reference.KahouTbl.DataArray);
			this.FilterdList.ListCollectionViewKokujin	= new ListCollectionView(Reference.KokujinTbl.DataArray);
			this.FilterdList.ListCollectionViewShisetsu	= new ListCollectionView(Reference.ShisetsuTbl.DataArray);
			this.FilterdList.ListCollectionViewSeisaku	= new ListCollectionView(Reference.SeisakuTbl.DataArray);
			this.FilterdList.ListCollectionViewSenpou	= new ListCollectionView(Reference.SenpouTbl.DataArray);
			this.FilterdList.ListCollectionViewTokusei	= new ListCollectionView(Reference.TokuseiTbl.DataArray);
			this.FilterdList.ListCollectionViewSeichouType	= new ListCollectionView(Reference.SeichouTypeTbl.DataArray);
			this.FilterdList.ListCollectionViewChihou	= new ListCollectionView(Reference.ChihouTbl.DataArray);
			this.FilterdList.ListCollectionViewKuni		= new ListCollectionView(Reference.KuniTbl.DataArray);
			this.FilterdList.ListCollectionViewYousyo	= new ListCollectionView(Reference.YousyoTbl.DataArray);
			this.FilterdList.ListCollectionViewKaidou	= new ListCollectionView(Reference.KaidouTbl.DataArray);
			this.FilterdList.ListCollectionViewKouka	= new ListCollectionView(Reference.KoukaTbl.DataArray);
			this.FilterdList.ListCollectionViewHoushin	= new ListCollectionView(Reference.HoushinTbl.DataArray);
			this.FilterdList.ListCollectionViewKukaku	= new ListCollectionView(Reference.KukakuTbl.DataArray);
			this.FilterdList.ListCollectionViewParam	= new ListCollectionView(Reference.ParamTbl.DataArray);

			this.FilterdList.SeiryokuNameList = Reference.SeiryokuTbl.SeiryokuAndTousyuNameList;
			// On the first read the index is -1, so the entry where SeiryokuIDList holds
			// SeiryokuTable.PlayerSeiryokuID is selected. Later, if the combo box lost its value
			// after the list was replaced, the name at the kept index is selected again.
			if (this.FilterdList.SelectedSeiryokuIndex == -1)		// 本番はないけれど、シナリオ切り替えとか
			{
				this.FilterdList.SelectedSeiryokuIndex = Reference.SeiryokuTbl.SeiryokuIDList.FindIndex(d => d == SeiryokuTable.PlayerSeiryokuID);
			}
			else if (this.ComboBoxSeiryoku.SelectedValue == null)		// 前回選んだ勢力を選択し直す
			{
				this.ComboBoxSeiryoku.SelectedValue = Reference.SeiryokuTbl.SeiryokuAndTousyuNameList[this.FilterdList.SelectedSeiryokuIndex];
			}

			// ソート条件が残っていた場合、それはそれで実行する
			int index;
			// Each tab with a stored sort gets its comparer back, and the arrow of history entry 0
			// goes on the column whose setting has that entry's ID. The list position is used as
			// the column position, which holds because SetColumnHeader added the columns in list
			// order.
			for (int i = 0; i < this.SortHistoryArray.Length; i++)
			{
				if (this.SortHistoryArray[i] != null && 0 < this.SortHistoryArray[i].Count)
				{
					this.FilterdList.ListCollectionViewArray[i].CustomSort = this.CompareObjectArray[i];
					index = this.ColSettings[i].FindIndex(d => d.ID == this.SortHistoryArray[i][0].ColmunID);
					this.DataGridArray[i].Columns[index].SortDirection = this.SortHistoryArray[i][0].Direction;
				}
			}

			Global.HoushinKoteiTbl.NeedHoushinKotei();		// メニューのだけは必ずこれ

			// The cast from the tab index to Reference.DataName ties the tab order to that enum's
			// order, as in tabControl_SelectionChanged.
			this.FilterdList.RefreshStatusBar((Reference.DataName)Global.SelectedTabIndex);
		}

	#region コンテキストメニュー中身

		private void MenuItemHeader_Click(object sender, RoutedEventArgs e)
		{
			// The clicked entry is matched to a setting by header text. This is why
			// SetColumnHeader makes every header in a grid unique.
			int index = Global.SelectedTabIndex;	// タブのインデックスを割り出す
			string headerName = ((MenuItem)(sender)).Header.ToString();
			int colIndex;

			// 呼び出されたボタンの名前で、表示するように値を変える => 列ヘッダーの表示数を変える
			colIndex = this.ColSettings[index].FindIndex(d => d.Header == headerName);
			// The setting's list position is also used as the grid column position. This holds
			// because SetColumnHeader added the columns in list order, and a drag changes only
			// DisplayIndex, not the order of Columns.
			this.ColSettings[index][colIndex].Visibility = ((MenuItem)(sender)).IsChecked ? Visibility.Visible : Visibility.Collapsed;
			this.DataGridArray[index].Columns[colIndex].Visibility = ((MenuItem)(sender)).IsChecked ? Visibility.Visible : Visibility.Collapsed;
			// もはや、列ヘッダーは見た目だけで他のファンクションには一切関わらないはずである
		}

		/// <summary>
		/// 武将Final 特性編集 [右クリックメニュー]
		/// </summary>
		private void MenuItem1_Click(object sender, RoutedEventArgs e)
		{
			// Passes the selected row to a modal dialog, so any editing there finishes before this
			// handler returns.
			WindowTokusei window = new WindowTokusei();
			window.BusyouData = (this.DataGridArray[0].SelectedValue as Busyou);
			window.Owner = this;
			window.ShowDialog();
		}

		/// <summary>
		/// 武将Final 忠誠補正表示 [右クリックメニュー]
		/// </summary>
		private void MenuItem2_Click(object sender, RoutedEventArgs e)
		{
			WindowChuuseiHosei window = new WindowChuuseiHosei();
			window.BusyouData = (this.DataGridArray[0].SelectedValue as Busyou);
			window.Owner = this;
			window.ShowDialog();
		}

		/// <summary>
		/// 武将Final 武将化 [右クリックメニュー]
		/// </summary>
		private void MenuItem3_Click(object sender, RoutedEventArgs e)
		{
			// Offered only by dataGrid_ContextMenuOpening for the rows it accepts. It sets MibunID
			// to 7 and asks FilterdList to refresh the 武将 tab alone.
			Busyou busyou = (this.DataGridArray[0].SelectedValue as Busyou);
			busyou.MibunID = 7;

			this.FilterdList.Refresh(Reference.DataName.武将);		// 武将タブだけ更新する
		}

		/// <summary>
		/// 武将Final 大名交代 [右クリックメニュー]
		/// </summary>
		private void MenuItem4_Click(object sender, RoutedEventArgs e)
		{
			// After MibunSyousaiID is set to 0, all data is read again through button1_Click
			// instead of refreshing a single tab.
			Busyou busyou = (this.DataGridArray[0].SelectedValue as Busyou);
			busyou.MibunSyousaiID = 0;

			this.button1_Click(sender, e);			// 取得しなおしをする
		}

		/// <summary>
		/// 武将Final 経験4種を1999にする [右クリックメニュー]
		/// </summary>
		private void MenuItem5_Click(object sender, RoutedEventArgs e)
		{
            // Only experience values below 2000 are raised: 150 becomes 1999, 1999 stays, and 2500
            // is left alone. Selected items that are not Busyou are skipped.
            foreach (object item in this.DataGridArray[0].SelectedItems)
            {
                var busyou = item as Busyou;
                if (busyou != null)
                {
                    if (busyou.TousotsuKeiken < 2000) busyou.TousotsuKeiken = 1999;
                    if (busyou.BuyuuKeiken < 2000) busyou.BuyuuKeiken = 1999;
                    if (busyou.ChiryakuKeiken < 2000) busyou.ChiryakuKeiken = 1999;
                    if (busyou.SeijiKeiken < 2000) busyou.SeijiKeiken = 1999;
                }
            }
		}

		/// <summary>
		/// 武将Final LL顔フラグ [右クリックメニュー]
		/// </summary>
		private void MenuItem6_Click(object sender, RoutedEventArgs e)
		{
			// The clicked header decides the value. It is read inside the loop, so with nothing
			// selected no row changes, and a header other than ON or OFF writes false.
			bool isLLKao = false;
            foreach (object item in this.DataGridArray[0].SelectedItems)
            {
				switch ((string)((MenuItem)sender).Header)
				{
				case "ON":
					isLLKao = true;
					break;
				case "OFF":
					isLLKao = false;
					break;
				}

                var busyou = item as Busyou;
                if (busyou != null)
                {
                    busyou.IsLLKao = isLLKao;
                }
			}
		}

		/// <summary>
		/// 拠点Final 選択拠点の直轄固定 [右クリックメニュー]
		/// </summary>
		private void KyotenMenuItem3_Click(object sender, RoutedEventArgs e)
		{
			// メニューから来たことを記録する
			Reference.FromMenu = true;

            foreach (object item in this.DataGridArray[1].SelectedItems)
            {
                var kyoten = item as Kyoten;
                if (kyoten != null)
                {
					switch ((string)((MenuItem)sender).Header)
					{
					case "ON":
						kyoten.IsChokkatsuKotei = true;
						break;
					case "OFF":
						kyoten.IsChokkatsuKotei = false;
						break;
					}
                }
			}

			Reference.FromMenu = false;

			// 直轄作戦固定データベースをリセット => ゲーム中はもう直前のテーブルは使えないので、初回行進から全行程のテーブル確定前に使えないようにしておけば大丈夫
			// ただし・・・、ゲーム中にメニューを使われたら機能しなくなる事象が出てしまう。まぁゲーム中は極力使うなとしておけばいいかな
			Global.ChokkatsuHaikaKoteiTbl.NeedChokkatsuHaikaKotei();
		}

		/// <summary>
		/// 拠点Final 選択拠点の配下固定 [右クリックメニュー]
		/// </summary>
		private void KyotenMenuItem4_Click(object sender, RoutedEventArgs e)
		{
			// メニューから来たことを記録する
			Reference.FromMenu = true;

            foreach (object item in this.DataGridArray[1].SelectedItems)
            {
                var kyoten = item as Kyoten;
                if (kyoten != null)
                {
					switch ((string)((MenuItem)sender).Header)
					{
					case "ON":
						kyoten.IsHaikaKotei = true;
						break;
					case "OFF":
						kyoten.IsHaikaKotei = false;
						break;
					}
                }
			}

			Reference.FromMenu = false;

			// 直轄作戦固定データベースをリセット => ゲーム中はもう直前のテーブルは使えないので、初回行進から全行程のテーブル確定前に使えないようにしておけば大丈夫
			// ただし・・・、ゲーム中にメニューを使われたら機能しなくなる事象が出てしまう。まぁゲーム中は極力使うなとしておけばいいかな
			Global.ChokkatsuHaikaKoteiTbl.NeedChokkatsuHaikaKotei();
		}

		/// <summary>
		/// 拠点Final 選択拠点の区画基礎ランク設定 [右クリックメニュー]
		/// </summary>
		private void KyotenMenuItem1_Click(object sender, RoutedEventArgs e)
		{
			// The exact header string picks the rank: "B3( 8/17)" gives 8 and "S6(17/17)" gives
			// 17. The leading space in the single-letter headers must stay, or the case no longer
			// matches and the rank stays 0.
			byte rank = 0;
			switch ((string)((MenuItem)sender).Header)
			{
				case "F1( 0/17)":
					rank = 0;
					break;
				case "F3( 2/17)":
					rank = 2;
					break;
				case " E( 3/17)":
					rank = 3;
					break;
				case " D( 4/17)":
					rank = 4;
					break;
				case " C( 5/17)":
					rank = 5;
					break;
				case "B3( 8/17)":
					rank = 8;
					break;
				case "A3(11/17)":
					rank = 11;
					break;
				case "S3(14/17)":
					rank = 14;
					break;
				case "S6(17/17)":
					rank = 17;
					break;
			}

            foreach (object item in this.DataGridArray[1].SelectedItems)
            {
                var kyoten = item as Kyoten;
                if (kyoten != null)
                {
					// Only sections whose KukakuBase is not 0 get the three base ranks. The
					// buildability flag below is checked for every section.
					for (int i = 0; i < kyoten.KukakuArray.Length; i++)
					{
						if (kyoten.KukakuArray[i].KukakuBase != 0)
						{
							kyoten.KukakuArray[i].KokudakaRankBase = rank;
							kyoten.KukakuArray[i].SyougyouRankBase = rank;
							kyoten.KukakuArray[i].HeisyaRankBase = rank;
						}

						// 城下町の10/17と、それ以外を開発可に変更
						if (kyoten.IsHonjou && kyoten.KukakuArray[i].b7_13F)
						{
							// Applies only when the Kyoten is IsHonjou and the section's b7_13F
							// flag is set. Otherwise IsKensetsuKanou is left as it was, never set
							// false here.
							kyoten.KukakuArray[i].IsKensetsuKanou = true;
						}
					}
                }
			}
		}

		/// <summary>
		/// 拠点Final 選択拠点の耐久(最大&現在)設定 [右クリックメニュー]
		/// </summary>
		private void KyotenMenuItem2_1_Click(object sender, RoutedEventArgs e)
		{
			// The nine handlers from here on differ only in this value. Each writes the same value
			// to both maximum and current, so current equals maximum afterwards.
			short taikyuu = 1000;
            foreach (object item in this.DataGridArray[1].SelectedItems)
            {
                var kyoten = item as Kyoten;
                if (kyoten != null)
                {
					kyoten.TaikyuuMax = taikyuu;
					kyoten.TaikyuuNow = taikyuu;
                }
			}
		}

		/// <summary>
		/// 拠点Final 選択拠点の耐久(最大&現在)設定 [右クリックメニュー]
		/// </summary>
		private void KyotenMenuItem2_2_Click(object sender, RoutedEventArgs e)
		{
			short taikyuu = 3000;
            foreach (object item in this.DataGridArray[1].SelectedItems)
            {
                var kyoten = item as Kyoten;
                if (kyoten != null)
                {
					kyoten.TaikyuuMax = taikyuu;
					kyoten.TaikyuuNow = taikyuu;
                }
			}
		}

		/// <summary>
		/// 拠点Final 選択拠点の耐久(最大&現在)設定 [右クリックメニュー]
		/// </summary>
		private void KyotenMenuItem2_3_Click(object sender, RoutedEventArgs e)
		{
			short taikyuu = 5000;
            foreach (object item in this.DataGridArray[1].SelectedItems)
            {
                var kyoten = item as Kyoten;
                if (kyoten != null)
                {
					kyoten.TaikyuuMax = taikyuu;
					kyoten.TaikyuuNow = taikyuu;
                }
			}
		}

		/// <summary>
		/// 拠点Final 選択拠点の耐久(最大&現在)設定 [右クリックメニュー]
		/// </summary>
		private void KyotenMenuItem2_4_Click(object sender, RoutedEventArgs e)
		{
			short taikyuu = 7000;
            foreach (object item in this.DataGridArray[1].SelectedItems)
            {
                var kyoten = item as Kyoten;
                if (kyoten != null)
                {
					kyoten.TaikyuuMax = taikyuu;
					kyoten.TaikyuuNow = taikyuu;
                }
			}
		}

		/// <summary>
		/// 拠点Final 選択拠点の耐久(最大&現在)設定 [右クリックメニュー]
		/// </summary>
		private void KyotenMenuItem2_5_Click(object sender, RoutedEventArgs e)
		{
			short taikyuu = 10000;
            foreach (object item in this.DataGridArray[1].SelectedItems)
            {
                var kyoten = item as Kyoten;
                if (kyoten != null)
                {
					kyoten.TaikyuuMax = taikyuu;
					kyoten.TaikyuuNow = taikyuu;
                }
			}
		}

		/// <summary>
		/// 拠点Final 選択拠点の耐久(最大&現在)設定 [右クリックメニュー]
		/// </summary>
		private void KyotenMenuItem2_6_Click(object sender, RoutedEventArgs e)
		{
			short taikyuu = 15000;
            foreach (object item in this.DataGridArray[1].SelectedItems)
            {
                var kyoten = item as Kyoten;
                if (kyoten != null)
                {
					kyoten.TaikyuuMax = taikyuu;
					kyoten.TaikyuuNow = taikyuu;
                }
			}
		}

		/// <summary>
		/// 拠点Final 選択拠点の耐久(最大&現在)設定 [右クリックメニュー]
		/// </summary>
		private void KyotenMenuItem2_7_Click(object sender, RoutedEventArgs e)
		{
			short taikyuu = 20000;
            foreach (object item in this.DataGridArray[1].SelectedItems)
            {
                var kyoten = item as Kyoten;
                if (kyoten != null)
                {
					kyoten.TaikyuuMax = taikyuu;
					kyoten.TaikyuuNow = taikyuu;
                }
			}
		}

		/// <summary>
		/// 拠点Final 選択拠点の耐久(最大&現在)設定 [右クリックメニュー]
		/// </summary>
		private void KyotenMenuItem2_8_Click(object sender, RoutedEventArgs e)
		{
			short taikyuu = 25000;
            foreach (object item in this.DataGridArray[1].SelectedItems)
            {
                var kyoten = item as Kyoten;
                if (kyoten != null)
                {
					kyoten.TaikyuuMax = taikyuu;
					kyoten.TaikyuuNow = taikyuu;
                }
			}
		}

		/// <summary>
		/// 拠点Final 選択拠点の耐久(最大&現在)設定 [右クリックメニュー]
		/// </summary>
		private void KyotenMenuItem2_9_Click(object sender, RoutedEventArgs e)
		{
			// The largest preset, 30000, still fits in a short, whose maximum is 32767.
			short taikyuu = 30000;
            foreach (object item in this.DataGridArray[1].SelectedItems)
            {
                var kyoten = item as Kyoten;
                if (kyoten != null)
                {
					kyoten.TaikyuuMax = taikyuu;
					kyoten.TaikyuuNow = taikyuu;
                }
			}
		}

		/// <summary>
		/// 拠点Final 選択拠点の全区画を相互隣接にする [右クリックメニュー]
		/// </summary>
		private void KyotenMenuItem9_Click(object sender, RoutedEventArgs e)
		{
            // For each selected Kyoten, every ordered pair of distinct sections i and j gets
            // section i's flag for j set, so every section ends up linked to every other one.
            foreach (object item in this.DataGridArray[1].SelectedItems)
            {
                var kyoten = item as Kyoten;
                if (kyoten != null)
                {
					for (int i = 0; i < kyoten.KukakuArray.Length; i++)
					{
						// A Kyoten that is IsShijou but not IsHonjou has only its first three
						// sections linked. Both loops stop at index 3, so sections 0, 1 and 2 link
						// to each other and later sections are untouched.
						if (!kyoten.IsHonjou && kyoten.IsShijou && 3 <= i)
						{
							break;
						}
						for (int j = 0; j < kyoten.KukakuArray.Length; j++)
						{
							if (!kyoten.IsHonjou && kyoten.IsShijou && 3 <= j)
							{
								break;
							}
							if (i == j)
							{
								continue;
							}
							// When RinsetsuArray[j] is already true the pair counts as linked, and
							// nothing is written for it.
							if (kyoten.KukakuArray[i].RinsetsuArray[j])
							{
								continue;
							}

							// The flag is written through property RinsetsuN with N = j + 1; for
							// example, j = 4 sets Rinsetsu5. Only j from 0 to 9 has a case, so
							// sections from index 10 on get no flag.
							switch (j)
							{
								case 0:
									if (kyoten.KukakuArray[i].Rinsetsu1)
									{
										// A continue inside the switch applies to the enclosing
										// for loop, so this moves straight on to the next j.
										continue;
									}
									kyoten.KukakuArray[i].Rinsetsu1 = true;
									break;
								case 1:
									if (kyoten.KukakuArray[i].Rinsetsu2)
									{
										continue;
									}
									kyoten.KukakuArray[i].Rinsetsu2 = true;
									break;
								case 2:
									if (kyoten.KukakuArray[i].Rinsetsu3)
									{
										continue;
									}
									kyoten.KukakuArray[i].Rinsetsu3 = true;
									break;
								case 3:
									if (kyoten.KukakuArray[i].Rinsetsu4)
									{
										continue;
									}
									kyoten.KukakuArray[i].Rinsetsu4 = true;
									break;
								case 4:
									if (kyoten.KukakuArray[i].Rinsetsu5)
									{
										continue;
									}
									kyoten.KukakuArray[i].Rinsetsu5 = true;
									break;
								case 5:
									if (kyoten.KukakuArray[i].Rinsetsu6)
									{
										continue;
									}
									kyoten.KukakuArray[i].Rinsetsu6 = true;
									break;
								case 6:
									if (kyoten.KukakuArray[i].Rinsetsu7)
									{
										continue;
									}
									kyoten.KukakuArray[i].Rinsetsu7 = true;
									break;
								case 7:
									if (kyoten.KukakuArray[i].Rinsetsu8)
									{
										continue;
									}
									kyoten.KukakuArray[i].Rinsetsu8 = true;
									break;
								case 8:
									if (kyoten.KukakuArray[i].Rinsetsu9)
									{
										continue;
									}
									kyoten.KukakuArray[i].Rinsetsu9 = true;
									break;
								case 9:
									if (kyoten.KukakuArray[i].Rinsetsu10)
									{
										continue;
									}
									kyoten.KukakuArray[i].Rinsetsu10 = true;
									break;
							}
						}
					}
				}
            }
		}

		/// <summary>
		/// 軍団 選択軍団の方針 [右クリックメニュー]
		/// </summary>
		private void GundanMenuItem1_Click(object sender, RoutedEventArgs e)
		{
			Reference.FromMenu = true;

			// The header text is the value written. Clicking 上洛 sets HoushinName to "上洛" on every
			// selected Gundan.
			string houshinName = (string)((MenuItem)sender).Header;

            foreach (object item in this.DataGridArray[4].SelectedItems)
            {
                var gundan = item as Gundan;
                if (gundan != null)
                {
					gundan.HoushinName = houshinName;
                }
			}

			Reference.FromMenu = false;

			// 方針のルールテーブルが新たに書き換わったのでリセット
			Global.HoushinKoteiTbl.NeedHoushinKotei();
		}

		/// <summary>
		/// 軍団 選択軍団の方針固定 [右クリックメニュー]
		/// </summary>
		private void GundanMenuItem2_Click(object sender, RoutedEventArgs e)
		{
			Reference.FromMenu = true;

			bool isHoushinKotei = false;
			// Only ON gives true. OFF, or any other header, leaves false and clears the flag on
			// every selected Gundan.
			switch ((string)((MenuItem)sender).Header)
			{
			case "ON":
				isHoushinKotei = true;
				break;
			case "OFF":
				isHoushinKotei = false;
				break;
			}

            foreach (object item in this.DataGridArray[4].SelectedItems)
            {
                var gundan = item as Gundan;
                if (gundan != null)
                {
					gundan.IsHoushinKotei = isHoushinKotei;
                }
			}

			Reference.FromMenu = false;

			// 方針のルールテーブルが新たに書き換わったのでリセット
			Global.HoushinKoteiTbl.NeedHoushinKotei();
		}

		/// <summary>
		/// 部隊Final 選択部隊の兵最大&兵糧999 [右クリックメニュー]
		/// </summary>
		private void ButaiMenuItem1_Click(object sender, RoutedEventArgs e)
		{
            foreach (object item in this.DataGridArray[5].SelectedItems)
            {
				Butai butai = item as Butai;
				if (butai != null)
				{
					// Heisuu is only raised to HeisuuMax, never lowered. HyourouNissuu below 999
					// becomes 999, and a higher value stays.
					if (butai.Heisuu < butai.HeisuuMax)
					{
						butai.Heisuu = butai.HeisuuMax;
					}
					if (butai.HyourouNissuu < 999)
					{
						butai.HyourouNissuu = 999;			// 0にするにはだめ。アイコンが消えない
					}
				}
            }
		}

		/// <summary>
		/// 街道Final 整備レベル最大化 [右クリックメニュー]
		/// </summary>
		private void KaidouMenuItem1_Click(object sender, RoutedEventArgs e)
		{
            foreach (object item in this.DataGridArray[10].SelectedItems)
            {
				Kaidou kaidou = item as Kaidou;
				if (kaidou != null)
				{
					// The maximum depends on the road's ChikeiID:
					// ChikeiNameTbl.GetMaxSeibiLevelByID gives it, so roads on different terrain
					// may end at different levels.
					var chikeiID = kaidou.ChikeiID;
					kaidou.SeibiLevel = Reference.ChikeiNameTbl.GetMaxSeibiLevelByID(chikeiID);
				}
            }
		}

		/// <summary>
		/// 街道Final 整備レベル最小化 [右クリックメニュー]
		/// </summary>
		private void KaidouMenuItem2_Click(object sender, RoutedEventArgs e)
		{
            foreach (object item in this.DataGridArray[10].SelectedItems)
            {
				Kaidou kaidou = item as Kaidou;
				if (kaidou != null)
				{
					// Sets 0 on every selected road, whatever its terrain or discovery flag.
					kaidou.SeibiLevel = 0;
				}
            }
		}

		/// <summary>
		/// 街道Final 発見済みにする [右クリックメニュー]
		/// </summary>
		private void KaidouMenuItem3_Click(object sender, RoutedEventArgs e)
		{
            foreach (object item in this.DataGridArray[10].SelectedItems)
            {
				Kaidou kaidou = item as Kaidou;
				// Only SByte_1C values above 1 are changed, to 1. A value of 3 becomes 1, while 1
				// and 0 stay as they are.
				if (kaidou != null && 1 < kaidou.SByte_1C)
				{
					kaidou.SByte_1C = 1;		// 非発見を表わすフラグで見つかっている設定化(正直よくわかってない)
				}
            }
		}

		/// <summary>
		/// 要所Final 接続街道の整備レベル最大化 [右クリックメニュー]
		/// </summary>
		private void YousyoMenuItem1_Click(object sender, RoutedEventArgs e)
		{
            foreach (object item in this.DataGridArray[9].SelectedItems)
            {
				Yousyo yousyo = item as Yousyo;
				if (yousyo != null)
				{
					// 全街道から、選択要所に接続している街道を探す
					for (int i = 0; i < Reference.KaidouTbl.DataArray.Length; i++)
					{
						// Every road in KaidouTbl is checked against each selected Yousyo at
						// either end address. A road joining two selected Yousyo is visited twice
						// with the same result.
						Kaidou kaidou = Reference.KaidouTbl.DataArray[i];
						if (yousyo.Address == kaidou.YousyoAddress1 || yousyo.Address == kaidou.YousyoAddress2)
						{
							// Roads with SByte_1C above 1 are skipped and keep their level.
							// YousyoMenuItem3_Click is the entry that changes that flag.
							if (kaidou.SByte_1C <= 1)	// 非発見にしていると、最大にしても見えないので。
							{
								kaidou.SeibiLevel = Reference.ChikeiNameTbl.GetMaxSeibiLevelByID(kaidou.ChikeiID);
							}
						}
					}
				}
            }
		}

		/// <summary>
		/// 要所Final 接続街道の整備レベル最小化 [右クリックメニュー]
		/// </summary>
		private void YousyoMenuItem2_Click(object sender, RoutedEventArgs e)
		{
            foreach (object item in this.DataGridArray[9].SelectedItems)
            {
				Yousyo yousyo = item as Yousyo;
				if (yousyo != null)
				{
					// 全街道から、選択要所に接続している街道を探す
					for (int i = 0; i < Reference.KaidouTbl.DataArray.Length; i++)
					{
						Kaidou kaidou = Reference.KaidouTbl.DataArray[i];
						if (yousyo.Address == kaidou.YousyoAddress1 || yousyo.Address == kaidou.YousyoAddress2)
						{
							// Uses the same end-address match and SByte_1C test as the maximising
							// handler, but writes 0 regardless of terrain.
							if (kaidou.SByte_1C <= 1)	// 非発見にしていると、最大にしても見えないので。
							{
								kaidou.SeibiLevel = 0;
							}
						}
					}
				}
            }
		}

		/// <summary>
		/// 要所Final 接続街道の未発見街道を発見済みにする [右クリックメニュー]
		/// </summary>
		private void YousyoMenuItem3_Click(object sender, RoutedEventArgs e)
		{
            foreach (object item in this.DataGridArray[9].SelectedItems)
            {
				Yousyo yousyo = item as Yousyo;
				if (yousyo != null)
				{
					// 全街道から、選択要所に接続している街道を探す
					for (int i = 0; i < Reference.KaidouTbl.DataArray.Length; i++)
					{
						Kaidou kaidou = Reference.KaidouTbl.DataArray[i];
						// Uses the same end-address match as the other Yousyo handlers. Only
						// SByte_1C changes here; SeibiLevel is left untouched.
						if (yousyo.Address == kaidou.YousyoAddress1 || yousyo.Address == kaidou.YousyoAddress2)
						{
							if (1 < kaidou.SByte_1C)	// 非発見を表わすフラグか確認して
							{
								kaidou.SByte_1C = 1;		// 非発見を表わすフラグで見つかっている設定化(正直よくわかってない)
							}
						}
					}
				}
            }
		}

		/// <summary>
		/// 要所Final 選択要所に陣設営 [右クリックメニュー]
		/// </summary>
		private void YousyoMenuItem4_Click(object sender, RoutedEventArgs e)
		{
            foreach (object item in this.DataGridArray[9].SelectedItems)
            {
				Yousyo yousyo = item as Yousyo;
				// Nothing is written while Reference.SelectedSeiryokuAddress is 0. Otherwise that
				// address is copied as it is, and JinLevel is set to 2 for every selected Yousyo.
				if (yousyo != null && Reference.SelectedSeiryokuAddress != 0)
				{
					yousyo.JinSetsueiSeiryokuAddress = Reference.SelectedSeiryokuAddress;
					yousyo.JinLevel = 2;		// 1は大輪番、2は小輪番らしい
				}
            }
		}

		/// <summary>
		/// パラメーター 選択項目をデフォルト値に戻す
		/// </summary>
		private void ParamMenuItem1_Click(object sender, RoutedEventArgs e)
		{
            foreach (object item in this.DataGridArray[20].SelectedItems)
            {
				Param param = item as Param;
				if (param != null)
				{
					// Writes DefaultValue back through the Value property for each selected Param.
					// Items that are not Param are skipped.
					param.Value = param.DefaultValue;
				}
			}
		}
	#endregion
		/// <summary>
		/// DataGridでのSortイベント
		/// </summary>
		private void dataGrid_Sorting(object sender, DataGridSortingEventArgs e)
		{
			// Sorting runs through the shared comparer and history of the current tab. Setting
			// Handled to true at the end stops the grid's own SortDescription sort.
			int tabIndex = Global.SelectedTabIndex;

			// ソートルールが未登録、もしくはデータがnullの場合はしない
			if (this.CompareObjectArray[tabIndex] == null || this.FilterdList.ListCollectionViewArray[tabIndex] == null)
			{
				// Leaving Handled false lets the DataGrid sort in its usual way when this tab has
				// no comparer or view.
				e.Handled = false;
				return;
			}

			// 両方向の実装
			int displayIndex = e.Column.DisplayIndex;
			string headerName = (string)e.Column.Header;
			// The comparer works with column IDs, so the clicked column's ID is found through the
			// setting whose Index equals its DisplayIndex.
			int colID = this.ColSettings[tabIndex].Find(d => d.Index == displayIndex).ID;

			// A column that already has a direction flips it. An unsorted column starts in the
			// direction of its IsAscending setting, so a column with IsAscending false first sorts
			// descending.
			ListSortDirection? direction = e.Column.SortDirection;
			if (direction != null)
			{
				direction = (direction == ListSortDirection.Ascending) ? ListSortDirection.Descending : ListSortDirection.Ascending;
			}
			else
			{
				direction = this.ColSettings[tabIndex][this.ColSettings[tabIndex].FindIndex(d => d.Index == displayIndex)].IsAscending ? ListSortDirection.Ascending : ListSortDirection.Descending;
			}

			// The entry is saved before CustomSort is assigned. Assigning CustomSort re-sorts the
			// view at once with the comparer that reads this history.
			this.SortHistoryArray[tabIndex].Save(new SortHistoryData() { ColmunID = colID, Direction = (ListSortDirection)direction });
			this.FilterdList.ListCollectionViewArray[tabIndex].CustomSort = this.CompareObjectArray[tabIndex];
			// IndexOf finds the clicked column's position in Columns, and the arrow is set on that
			// same column.
			this.DataGridArray[tabIndex].Columns[this.DataGridArray[tabIndex].Columns.IndexOf(e.Column)].SortDirection = (ListSortDirection)direction;

			e.Handled = true;
		}

		/// <summary>
		/// データグリッドの列の位置変更時(別名削除)
		/// </summary>
		private void dataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
		{
			int tabIndex = Global.SelectedTabIndex;
			// Runs for each column whose DisplayIndex changes, so a drag updates the moved column
			// and every neighbour it shifts. The new position is stored in the setting found by
			// header text.
			int displayIndex = e.Column.DisplayIndex;
			string headerName = e.Column.Header.ToString();

			int colID = this.ColSettings[tabIndex].Find(d => d.Header == headerName).ID;

			this.ColSettings[tabIndex].Find(d => d.Header == headerName).Index = displayIndex;
		}

		/// <summary>
		/// 列の位置をコンテキストメニューのボタンにも反映する
		/// </summary>
		private void dataGrid_ColumnReordered(object sender, DataGridColumnEventArgs e)
		{
			// Runs after a drag has finished. Rebuilding the header menu lists its entries in the
			// new display order that dataGrid_ColumnDisplayIndexChanged has just stored.
			int tabIndex = Global.SelectedTabIndex;

			if (this.ColSettings[tabIndex] != null)
			{
				this.SetColumnHeaderContextmenu(this.DataGridArray[tabIndex], this.ColSettings[tabIndex]);
			}
		}

		/// <summary>
		/// データグリッドの編集をできるか可否を行う
		/// </summary>
		private void dataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
		{
			// Wired only to the 武将 grid, so each row is taken as a Busyou. Editing is cancelled
			// only for the 所属 and 所属拠点 columns in the cases listed; every other cell stays
			// editable.
			Busyou busyou = e.Row.Item as Busyou;

			if ((string)e.Column.Header == "所属")
			{
				// 所属 is blocked for MibunID -1, 0, 2, 5, 8 or 9. It is also blocked for MibunID 6
				// with no GundanAddress or with a HaigusyaAddress, for SyozaiType 0 unless MibunID
				// is 6, for SyozaiType 4 unless MibunID is 4, and always for SyozaiType 5 or 15.
				if (-1 == busyou.MibunID || 0 == busyou.MibunID || 2 == busyou.MibunID || 5 == busyou.MibunID || 8 == busyou.MibunID || 9 == busyou.MibunID ||
					(6 == busyou.MibunID && (0 == busyou.GundanAddress || 0 != busyou.HaigusyaAddress)) ||
					(0 == busyou.SyozaiType && 6 != busyou.MibunID) || (4 == busyou.SyozaiType && 4 != busyou.MibunID) || (5 == busyou.SyozaiType || 15 == busyou.SyozaiType))
				{
					e.Cancel = true;
				}
			}
			// 所属拠点 uses the same list without MibunID 0 and without the MibunID 6 case, and here
			// SyozaiType 0 blocks editing for every MibunID.
			if ((string)e.Column.Header == "所属拠点")
			{
				// 街道とか犯罪者とかがあったら、いじれなくてもいいのでは？⇄→直した
				if (-1 == busyou.MibunID || 2 == busyou.MibunID || 5 == busyou.MibunID || 8 == busyou.MibunID || 9 == busyou.MibunID ||
					0 == busyou.SyozaiType || (4 == busyou.SyozaiType && 4 != busyou.MibunID) || (5 == busyou.SyozaiType || 15 == busyou.SyozaiType))
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// セルの編集準備時のイベント
		/// </summary>
		private void dataGrid1_PreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
		{
			if (e.EditingElement as ComboBox != null)
			{
				return;
			}
			if (e.EditingElement as TextBox != null)
			{
				return;
			}
			if (e.EditingElement as CheckBox != null)
			{
				return;
			}
		}

		/// <summary>
		/// 武将タブの右クリックメニューに、選択武将に応じて項目を追加・削除する
		/// </summary>
		private void dataGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			// Before the shared 武将 menu opens, the 大名交代 and 武将化 items are added or removed to
			// match the selected row, each present at most once.
			var dataGrid = e.Source as DataGrid;

			Busyou selectedItem = dataGrid.SelectedValue as Busyou;

			// With nothing selected, the menu opens with whatever items the last opening left in
			// it.
			if (selectedItem == null)
			{
				return;
			}

			// 武将FINALの右クリックにメニュー挿す用の奴
			ContextMenu contextMenu = dataGrid.ContextMenu;

			// 大名交代 1回の表示でいい
			if (selectedItem.MibunID == 7 && selectedItem.MibunSyousaiID != 10 &&
				Reference.SeiryokuTbl[Reference.GundanTbl[selectedItem.GundanAddress].SeiryokuAddress].TousyuAddress != selectedItem.Address)
			{
				// Reached when the row has MibunID 7 and MibunSyousaiID other than 10, and is not
				// the TousyuAddress of the Seiryoku found through its Gundan. The scan returns
				// early when the item is already present.
				foreach (MenuItem subItem in contextMenu.Items)
				{
					if ((string)subItem.Header == "大名交代")
					{
						return;
					}
				}

				MenuItem item = new MenuItem();
				item.Header = "大名交代";
				item.Click += new RoutedEventHandler(MenuItem4_Click);
				dataGrid.ContextMenu.Items.Add(item);
			}
			else
			{
				foreach (MenuItem subItem in contextMenu.Items)
				{
					if ((string)subItem.Header == "大名交代")
					{
						// The loop stops right after the removal, because changing Items during a
						// foreach would throw on the next step.
						dataGrid.ContextMenu.Items.Remove(subItem);
						break;
					}
				}
			}

			// 武将化
			if (selectedItem.MibunID == 6 && selectedItem.GundanAddress != 0 && selectedItem.HaigusyaAddress == 0)
			{
				// Reached for MibunID 6 with a GundanAddress and no HaigusyaAddress. As above, the
				// item is added only when it is not already in the menu.
				foreach (MenuItem subItem in contextMenu.Items)
				{
					if ((string)subItem.Header == "武将化")
					{
						return;
					}
				}

				MenuItem item = new MenuItem();
				item.Header = "武将化";
				item.Click += new RoutedEventHandler(MenuItem3_Click);
				dataGrid.ContextMenu.Items.Add(item);
			}
			else
			{
				foreach (MenuItem subItem in contextMenu.Items)
				{
					if ((string)subItem.Header == "武将化")
					{
						dataGrid.ContextMenu.Items.Remove(subItem);
						break;
					}
				}
			}
		}

		/// <summary>
		/// タブが切り替わったときのイベント
		/// </summary>
		private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// インデックスからタブのデータ種別を導出する
			int index = ((TabControl)sender).SelectedIndex;
			// The cast ties the tab order to the order of Reference.DataName; the status bar and
			// the enable rules below rely on that order.
			Reference.DataName dataName = (Reference.DataName)index;

			// SelectionChanged bubbles up from the combo box and the grids inside the tabs too.
			// Only events raised by a TabControl itself change Global.SelectedTabIndex.
			if (e.OriginalSource is TabControl == false)
			{
				return;
			}
			else
			{
				Global.SelectedTabIndex = index;
			}

			// FilterdList is null until the first successful read, so the status bar is left alone
			// before then.
			if (this.FilterdList != null)
			{
				this.FilterdList.RefreshStatusBar(dataName);
			}

			// 表示条件の勢力表示を操作する
			if (dataName == Reference.DataName.武将  ||
				dataName == Reference.DataName.拠点 || dataName == Reference.DataName.区画 || dataName == Reference.DataName.建物 ||
				dataName == Reference.DataName.部隊 || dataName == Reference.DataName.国人衆 ||
				dataName == Reference.DataName.要所 || dataName == Reference.DataName.街道)
			{
				// The Seiryoku combo box and its radio buttons are enabled only on these eight
				// tabs. On every other tab they are disabled and drawn in light grey.
				this.ComboBoxSeiryoku.IsEnabled = true;
				this.ComboBoxSeiryoku.Foreground = Brushes.Black;
			}
			else
			{
				this.ComboBoxSeiryoku.IsEnabled = false;
				this.ComboBoxSeiryoku.Foreground = Brushes.LightGray;
			}

			if (dataName == Reference.DataName.武将 || dataName == Reference.DataName.拠点 || dataName == Reference.DataName.区画 ||
				dataName == Reference.DataName.建物 || dataName == Reference.DataName.部隊 || dataName == Reference.DataName.国人衆 ||
				dataName == Reference.DataName.要所 || dataName == Reference.DataName.街道)
			{
				foreach (RadioButton button in this.RadioButtonSeiryokuArray)
				{
					button.IsEnabled = true;
					button.Foreground = Brushes.Black;
				}
			}
			else
			{
				foreach (RadioButton button in this.RadioButtonSeiryokuArray)
				{
					button.IsEnabled = false;
					button.Foreground = Brushes.LightGray;
				}
			}

			if (dataName == Reference.DataName.武将)
			{
				// The Mibun buttons are enabled only on the 武将 tab and are disabled and greyed
				// everywhere else.
				foreach (RadioButton button in this.RadioButtonMibunArray)
				{
					button.IsEnabled = true;
					button.Foreground = Brushes.Black;
				}
			}
			else
			{
				foreach (RadioButton button in this.RadioButtonMibunArray)
				{
					button.IsEnabled = false;
					button.Foreground = Brushes.LightGray;
				}
			}
		}
	}
}

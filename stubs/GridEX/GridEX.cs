// Stand-in for Janus.Windows.GridEX (a commercial grid control, not to be had here): the types
// RenvaVel.SearchForm names, on a WinForms DataGridView that binds DataSource and shows its rows
// in the order of the root table's sort keys. Style, grouping and layout settings are kept as set
// and otherwise not drawn.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    public enum AggregateFunction { Min, Max }
    public enum FormatMode { UseIndex }
    public enum GroupMode { Collapsed }
    public enum InheritableBoolean { True, False }
    public enum SortOrder { Ascending, Descending }
    public enum ColumnType { Link }
    public enum TriState { True }
    public enum TextAlignment { Center }
    public enum ColumnAutoSizeMode { DataSource }
    public enum EnterKeyBehavior { NextCell }
    public enum FilterMode { Automatic }
    public enum FilterRowButtonStyle { FormulaBuilderButton }
    public enum Appearance { Flat, File, AutomaticFlat }
    public enum GridLineStyle { Dotted }
    public enum NewRowPosition { BottomRow }
    public enum Office2007ColorScheme { Blue }
    public enum RowHeaderContent { RecordNumber }
    public enum SelectionMode { MultipleSelection }
    public enum TabKeyBehavior { NextCell }
    public enum TotalRowPosition { BottomFixed }
    public enum VisualStyle { Office2003 }

    public class GridEXFormatStyle
    {
        public Color BackColor { get; set; }
        public Color BackColorGradient { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public TriState FontBold { get; set; }
        public TriState FontUnderline { get; set; }
        public TriState FontStrikeout { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public TextAlignment LineAlignment { get; set; }
        public Appearance Appearance { get; set; }
    }

    public class GridEXLayout
    {
        public bool IsCurrentLayout { get; set; }
        public string Key { get; set; }
        public string LayoutString { get; set; }
    }

    public class GridEXLayoutCollection : List<GridEXLayout>
    {
        public void AddRange(GridEXLayout[] layouts) => base.AddRange(layouts);
    }

    public class GridEXColumn
    {
        public GridEXColumn(string key)
        {
            Key = key;
        }

        public string Key { get; }
        public GridEXFormatStyle CellStyle { get; set; }
        public AggregateFunction AggregateFunction { get; set; }
        public string FormatString { get; set; }
        public FormatMode FormatMode { get; set; }
        public string TotalFormatString { get; set; }
        public FormatMode TotalFormatMode { get; set; }
        public bool IncludeLiterals { get; set; }
        public ColumnType ColumnType { get; set; }
        public RightToLeft RightToLeft { get; set; }
    }

    public class GridEXColumnCollection : List<GridEXColumn>
    {
        /// <summary>The column with that key; null when there is none.</summary>
        public GridEXColumn this[string key] => Find(c => c.Key == key);
    }

    public class GridEXGroup
    {
        public GridEXGroup(string columnKey)
        {
            ColumnKey = columnKey;
        }

        public string ColumnKey { get; }
    }

    public class GridEXGroupCollection : List<GridEXGroup>
    {
        public GridEXGroup Add(string columnKey)
        {
            var group = new GridEXGroup(columnKey);
            base.Add(group);
            return group;
        }
    }

    public class GridEXGroupHeaderTotal
    {
        public AggregateFunction AggregateFunction { get; set; }
        public GridEXColumn Column { get; set; }
    }

    public class GridEXSortKeyCollection
    {
        private readonly GridEX grid;
        private readonly List<string> keys = new List<string>();

        internal GridEXSortKeyCollection(GridEX grid)
        {
            this.grid = grid;
        }

        /// <summary>Orders the bound rows by every sort key added so far.</summary>
        public void Add(GridEXColumn column, SortOrder order)
        {
            keys.Add("[" + column.Key + "]" + (order == SortOrder.Ascending ? " ASC" : " DESC"));
            var table = grid.DataSource as DataTable;
            if (table != null)
                table.DefaultView.Sort = string.Join(", ", keys);
        }
    }

    public class GridEXTable
    {
        internal GridEXTable(GridEX grid)
        {
            SortKeys = new GridEXSortKeyCollection(grid);
        }

        public GridEXColumnCollection Columns { get; } = new GridEXColumnCollection();
        public GridEXGroupCollection Groups { get; } = new GridEXGroupCollection();
        public List<GridEXGroupHeaderTotal> GroupHeaderTotals { get; } = new List<GridEXGroupHeaderTotal>();
        public GridEXSortKeyCollection SortKeys { get; }
        public GroupMode GroupMode { get; set; }
        public InheritableBoolean HideColumnsWhenGrouped { get; set; }
    }

    public class GridEX : DataGridView
    {
        public GridEX()
        {
            RootTable = new GridEXTable(this);
            ReadOnly = true;
            AllowUserToAddRows = false;
        }

        public GridEXTable RootTable { get; private set; }

        /// <summary>Builds the root table's columns from the bound DataTable.</summary>
        public void RetrieveStructure()
        {
            RootTable = new GridEXTable(this);
            var table = DataSource as DataTable;
            if (table != null)
            {
                foreach (DataColumn column in table.Columns)
                    RootTable.Columns.Add(new GridEXColumn(column.ColumnName));
            }
        }

        public GridEXColumn CurrentColumn => CurrentCell == null ? null : RootTable.Columns[CurrentCell.OwningColumn.DataPropertyName];

        public bool AlternatingColors { get; set; }
        public GridEXFormatStyle AlternatingRowFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXFormatStyle CardColumnHeaderFormatStyle { get; } = new GridEXFormatStyle();
        public bool ColumnAutoResize { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public EnterKeyBehavior EnterKeyBehavior { get; set; }
        public FilterMode FilterMode { get; set; }
        public FilterRowButtonStyle FilterRowButtonStyle { get; set; }
        public GridEXFormatStyle FilterRowFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXFormatStyle FocusCellFormatStyle { get; } = new GridEXFormatStyle();
        public GridLineStyle GridLineStyle { get; set; }
        public GridEXFormatStyle GroupByBoxInfoFormatStyle { get; } = new GridEXFormatStyle();
        public GroupMode GroupMode { get; set; }
        public GridEXFormatStyle GroupRowFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXFormatStyle HeaderFormatStyle { get; } = new GridEXFormatStyle();
        public bool Hierarchical { get; set; }
        public GridEXLayoutCollection Layouts { get; } = new GridEXLayoutCollection();
        public NewRowPosition NewRowPosition { get; set; }
        public Office2007ColorScheme Office2007ColorScheme { get; set; }
        public bool RecordNavigator { get; set; }
        public InheritableBoolean RepeatHeaders { get; set; }
        public RowHeaderContent RowHeaderContent { get; set; }
        public InheritableBoolean RowHeaders { get; set; }
        public GridEXFormatStyle RowWithErrorsFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXFormatStyle SelectedFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXFormatStyle SelectedInactiveFormatStyle { get; } = new GridEXFormatStyle();
        public new SelectionMode SelectionMode { get; set; }
        public TabKeyBehavior TabKeyBehavior { get; set; }
        public GridEXFormatStyle TableHeaderFormatStyle { get; } = new GridEXFormatStyle();
        public int TableSpacing { get; set; }
        public InheritableBoolean TotalRow { get; set; }
        public GridEXFormatStyle TotalRowFormatStyle { get; } = new GridEXFormatStyle();
        public TotalRowPosition TotalRowPosition { get; set; }
        public Color TreeLineColor { get; set; }
        public VisualStyle VisualStyle { get; set; }
    }
}

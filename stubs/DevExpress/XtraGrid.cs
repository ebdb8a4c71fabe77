// Stand-in for the DevExpress.XtraGrid types (grid control, grid view and its columns), written
// from the callers in this project: a read-only DataGridView whose columns come from the GridView.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
  public class GridControl : DataGridView
  {
    private readonly ViewRepositoryCollection m_viewCollection = new ViewRepositoryCollection();
    private BaseView m_mainView;

    public GridControl()
    {
      // The grid is read-only in this stub, while a DevExpress grid view lets cells be edited
      // unless its options turn editing off.
      ReadOnly = true;
      AutoGenerateColumns = false;
    }

    public ViewRepositoryCollection ViewCollection { get { return m_viewCollection; } }

    public BaseView MainView
    {
      get { return m_mainView; }
      set
      {
        m_mainView = value;
        ShowColumns();
      }
    }

    /// <summary>One text column per visible column of the main grid view, in VisibleIndex order.</summary>
    internal void ShowColumns()
    {
      var view = m_mainView as GridView;
      if( null == view )
        return;
      Columns.Clear();
      var visible = new List<GridColumn>();
      foreach( var column in view.Columns.All )
      {
        if( column.Visible )
          visible.Add( column );
      }
      visible.Sort( ( a, b ) => a.VisibleIndex.CompareTo( b.VisibleIndex ) );
      foreach( var column in visible )
        Columns.Add( new DataGridViewTextBoxColumn { Name = column.Name, DataPropertyName = column.FieldName, HeaderText = column.Caption } );
    }
  }

  public class ViewRepositoryCollection
  {
    private readonly List<BaseView> m_views = new List<BaseView>();

    public void AddRange( BaseView[] views )
    {
      m_views.AddRange( views );
    }
  }
}

namespace DevExpress.XtraGrid.Columns
{
  public class GridColumn
  {
    public string Caption { get; set; }
    public string FieldName { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// Visible and VisibleIndex are independent in this stub, so a visible column with index -1 is
    /// shown first; in DevExpress a VisibleIndex below zero hides the column and Visible follows
    /// it.
    /// </summary>
    public bool Visible { get; set; }
    public int VisibleIndex { get; set; }
  }

  public class GridColumnCollection
  {
    private readonly List<GridColumn> m_columns = new List<GridColumn>();

    internal IEnumerable<GridColumn> All { get { return m_columns; } }

    public void AddRange( GridColumn[] columns )
    {
      m_columns.AddRange( columns );
    }
  }
}

namespace DevExpress.XtraGrid.Views.Base
{
  public class BaseView : Component, ISupportInitialize
  {
    public string Name { get; set; }

    public virtual void BeginInit() { }
    public virtual void EndInit() { }
  }
}

namespace DevExpress.XtraGrid.Views.Grid
{
  /// <summary>Column layout of a GridControl; EndInit shows the columns in the grid.</summary>
  public class GridView : BaseView
  {
    private readonly GridColumnCollection m_columns = new GridColumnCollection();

    public GridColumnCollection Columns { get { return m_columns; } }
    public GridControl GridControl { get; set; }

    public override void EndInit()
    {
      if( null != GridControl )
        GridControl.ShowColumns();
    }
  }
}

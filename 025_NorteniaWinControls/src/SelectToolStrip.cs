/*
 * A ToolStrip that keeps one item selected, like a group of radio buttons. For items that
 * implement Checkable, each click unchecks the previous item and checks the clicked one.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Nortenia.WinControls
{
  public class SelectToolStrip :
    ToolStrip
  {
    #region Constructors
    public SelectToolStrip()
    {
      InitializeComponent();
    }
    #endregion
    #region Dispose

    protected override void Dispose( bool disposing )
    {
      if (disposing)
      {
        if (components != null)
          components.Dispose();
      }
      
      base.Dispose(disposing);
    }
    
    #endregion Dispose
    #region Private/Rcomponent Arch Vars
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;
    #endregion
    #region Private/Rcomponent Arch Methods
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
    #endregion
    #region Private Variables
    private ToolStripItem selected = null;
    #endregion
    
    #region Protected Members
    /// <summary>
    /// Items that are not Checkable are still recorded as selected, just without a visual change.
    /// Clicking the already selected item unchecks it and checks it again, so it stays checked.
    /// </summary>
    protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
    {
      // turn off old item
      setChecked( selected, false );

      // set new item
      ToolStripItem newItem = e.ClickedItem;
      setChecked( newItem, true );
      
      // record selection
      this.selected = newItem;
      
      base.OnItemClicked (e);
    }
    #endregion

    #region Members
    public ToolStripItem Selected
    {
      get
      {
        return this.selected;
      }
      set
      {
        // Setting the property goes through OnItemClicked, so it raises ItemClicked just as a user
        // click would. Setting null unchecks the old item and clears the selection.
        this.OnItemClicked( new ToolStripItemClickedEventArgs(value) );
      }
    }
    #endregion

    #region Private Methods
    private void setChecked( ToolStripItem item, bool isChecked )
    {
      if ( item != null )
      {
        Checkable obj = item as Checkable;
        if ( obj != null )
        {
          obj.Checked = isChecked;
        }
      }
    }
    #endregion

  }
}

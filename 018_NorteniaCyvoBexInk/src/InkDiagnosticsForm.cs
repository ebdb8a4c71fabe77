/*
 * Shows a grid with one row per stroke from an ink canvas host, for inspecting stroke ids, colors,
 * pen sizes, point counts and coordinates. The host constructor turns each stroke into a
 * StrokeDataView and binds the list to the grid; each column's FieldName names a StrokeDataView
 * property, so renaming either side empties that column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.CyvoBex.Ink;

namespace Nortenia.CyvoBex.Ink
{
  public class InkDiagnosticsForm : DevExpress.XtraEditors.XtraForm
  {
    private DevExpress.XtraGrid.GridControl gridControl1;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

    public InkDiagnosticsForm()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Chains to the parameterless constructor first so the grid exists before the rows are bound
    /// to it.
    /// </summary>
    public InkDiagnosticsForm( IInkCanvasHost inkCanvasHost ): this()
    {
      foreach( System.Windows.Ink.Stroke stroke in inkCanvasHost.Strokes )
      {
        m_strokes.Add( new StrokeDataView( stroke ) );
      }
      // The list is filled before binding and not changed afterwards, so the grid shows a snapshot
      // taken when the form is built.
      gridControl1.DataSource = m_strokes;
    }

    private readonly List<StrokeDataView> m_strokes = new List<StrokeDataView>();

    #region Simple designer junk

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.gridControl1 = new DevExpress.XtraGrid.GridControl();
      this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumnColor = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnSize = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnPointCount = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnFirstPoint = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnLastPoint = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnBounds = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnPoints = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnLocalId = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnGuid = new DevExpress.XtraGrid.Columns.GridColumn();
      ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
      this.SuspendLayout();
      // 
      // gridControl1
      // 
      this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridControl1.Location = new System.Drawing.Point(0, 0);
      this.gridControl1.MainView = this.gridView1;
      this.gridControl1.Name = "gridControl1";
      this.gridControl1.Size = new System.Drawing.Size(563, 555);
      this.gridControl1.TabIndex = 0;
      this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
      // 
      // gridView1
      // 
      this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnLocalId,
            this.gridColumnGuid,
            this.gridColumnColor,
            this.gridColumnSize,
            this.gridColumnPointCount,
            this.gridColumnFirstPoint,
            this.gridColumnLastPoint,
            this.gridColumnBounds,
            this.gridColumnPoints});
      this.gridView1.GridControl = this.gridControl1;
      this.gridView1.Name = "gridView1";
      // 
      // gridColumnLocalId
      // 
      this.gridColumnLocalId.Caption = "LocalId";
      this.gridColumnLocalId.FieldName = "LocalId";
      this.gridColumnLocalId.Name = "gridColumnLocalId";
      this.gridColumnLocalId.Visible = true;
      this.gridColumnLocalId.VisibleIndex = 0;
      // 
      // gridColumnColor
      // 
      this.gridColumnColor.Caption = "Color";
      this.gridColumnColor.FieldName = "Color";
      this.gridColumnColor.Name = "gridColumnColor";
      this.gridColumnColor.Visible = true;
      this.gridColumnColor.VisibleIndex = 2;
      // 
      // gridColumnSize
      // 
      this.gridColumnSize.Caption = "Pen Size";
      this.gridColumnSize.FieldName = "PenSize";
      this.gridColumnSize.Name = "gridColumnSize";
      this.gridColumnSize.Visible = true;
      this.gridColumnSize.VisibleIndex = 3;
      // 
      // gridColumnPointCount
      // 
      this.gridColumnPointCount.Caption = "Point Count";
      this.gridColumnPointCount.FieldName = "PointCount";
      this.gridColumnPointCount.Name = "gridColumnPointCount";
      this.gridColumnPointCount.Visible = true;
      this.gridColumnPointCount.VisibleIndex = 4;
      // 
      // gridColumnFirstPoint
      // 
      this.gridColumnFirstPoint.Caption = "First Point";
      this.gridColumnFirstPoint.FieldName = "FirstPoint";
      this.gridColumnFirstPoint.Name = "gridColumnFirstPoint";
      this.gridColumnFirstPoint.Visible = true;
      this.gridColumnFirstPoint.VisibleIndex = 5;
      // 
      // gridColumnLastPoint
      // 
      this.gridColumnLastPoint.Caption = "LastPoint";
      this.gridColumnLastPoint.FieldName = "LastPoint";
      this.gridColumnLastPoint.Name = "gridColumnLastPoint";
      this.gridColumnLastPoint.Visible = true;
      this.gridColumnLastPoint.VisibleIndex = 6;
      // 
      // gridColumnBounds
      // 
      this.gridColumnBounds.Caption = "Bounds";
      this.gridColumnBounds.FieldName = "Bounds";
      this.gridColumnBounds.Name = "gridColumnBounds";
      this.gridColumnBounds.Visible = true;
      this.gridColumnBounds.VisibleIndex = 7;
      // 
      // gridColumnPoints
      // 
      this.gridColumnPoints.Caption = "Points";
      this.gridColumnPoints.FieldName = "Points";
      this.gridColumnPoints.Name = "gridColumnPoints";
      this.gridColumnPoints.Visible = true;
      this.gridColumnPoints.VisibleIndex = 8;
      // 
      // gridColumnGuid
      // 
      this.gridColumnGuid.Caption = "Guid";
      this.gridColumnGuid.FieldName = "Guid";
      this.gridColumnGuid.Name = "gridColumnGuid";
      this.gridColumnGuid.Visible = true;
      this.gridColumnGuid.VisibleIndex = 1;
      // 
      // InkDiagnosticsForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(563, 555);
      this.Controls.Add(this.gridControl1);
      this.Name = "InkDiagnosticsForm";
      this.Text = "InkDiagnosticsForm";
      ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnColor;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnSize;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnPointCount;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnFirstPoint;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnLastPoint;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnBounds;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnPoints;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalId;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnGuid;
  }
}

namespace Nortenia.CyvoBex.DiceUX {
    partial class DiceRollEditForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DiceRollEditForm ) );
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnRoll = new DevExpress.XtraEditors.SimpleButton();
            this.diceRollEdit1 = new DiceRollEdit();
            ( (System.ComponentModel.ISupportInitialize)( this.panelControl1 ) ).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add( this.btnSave );
            this.panelControl1.Controls.Add( this.btnCancel );
            this.panelControl1.Controls.Add( this.btnRoll );
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point( 0, 516 );
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size( 530, 39 );
            this.panelControl1.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point( 336, 8 );
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size( 75, 23 );
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler( this.btnSave_Click );
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point( 430, 8 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            // 
            // btnRoll
            // 
            this.btnRoll.Location = new System.Drawing.Point( 12, 8 );
            this.btnRoll.Name = "btnRoll";
            this.btnRoll.Size = new System.Drawing.Size( 73, 23 );
            this.btnRoll.TabIndex = 0;
            this.btnRoll.Text = "Roll";
            this.btnRoll.Click += new System.EventHandler( this.btnRoll_Click );
            // 
            // diceRollEdit1
            // 
            this.diceRollEdit1.Appearance.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 247 ) ) ) ), ( (int)( ( (byte)( 245 ) ) ) ), ( (int)( ( (byte)( 241 ) ) ) ) );
            this.diceRollEdit1.Appearance.Font = new System.Drawing.Font( "Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.diceRollEdit1.Appearance.Options.UseBackColor = true;
            this.diceRollEdit1.Appearance.Options.UseFont = true;
            this.diceRollEdit1.AutoSize = true;
            this.diceRollEdit1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.diceRollEdit1.Location = new System.Drawing.Point( 0, 0 );
            this.diceRollEdit1.MinimumSize = new System.Drawing.Size( 500, 450 );
            this.diceRollEdit1.Name = "diceRollEdit1";
            this.diceRollEdit1.Size = new System.Drawing.Size( 538, 500 );
            this.diceRollEdit1.TabIndex = 0;
            // 
            // DiceRollEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size( 530, 555 );
            this.Controls.Add( this.panelControl1 );
            this.Controls.Add( this.diceRollEdit1 );
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size( 546, 594 );
            this.Name = "DiceRollEditForm";
            this.ShowIcon = false;
            this.Text = "Dice Roll Editor";
            ( (System.ComponentModel.ISupportInitialize)( this.panelControl1 ) ).EndInit();
            this.panelControl1.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private DiceRollEdit diceRollEdit1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnRoll;
        private DevExpress.XtraEditors.SimpleButton btnSave;
    }
}

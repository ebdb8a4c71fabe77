namespace Nortenia.CyvoBex.DiceUX {
    partial class DiceRollTextEdit {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.m_ctrlDiceRollButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            ( (System.ComponentModel.ISupportInitialize)( this.m_ctrlDiceRollButtonEdit.Properties ) ).BeginInit();
            this.SuspendLayout();
            // 
            // m_ctrlDiceRollButtonEdit
            // 
            this.m_ctrlDiceRollButtonEdit.Location = new System.Drawing.Point( 3, 3 );
            this.m_ctrlDiceRollButtonEdit.Name = "m_ctrlDiceRollButtonEdit";
            this.m_ctrlDiceRollButtonEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Roll", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut( System.Windows.Forms.Keys.None ), serializableAppearanceObject1, "", null, null, true ),
                new DevExpress.XtraEditors.Controls.EditorButton() } );
            this.m_ctrlDiceRollButtonEdit.Properties.ValidateOnEnterKey = true;
            this.m_ctrlDiceRollButtonEdit.Size = new System.Drawing.Size( 144, 20 );
            this.m_ctrlDiceRollButtonEdit.TabIndex = 0;
            this.m_ctrlDiceRollButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler( this.m_ctrlDiceRollButtonEdit_ButtonClick );
            // 
            // DiceRollTextEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.m_ctrlDiceRollButtonEdit );
            this.Name = "DiceRollTextEdit";
            this.Size = new System.Drawing.Size( 150, 27 );
            ( (System.ComponentModel.ISupportInitialize)( this.m_ctrlDiceRollButtonEdit.Properties ) ).EndInit();
            this.ResumeLayout( false );
        }

        private DevExpress.XtraEditors.ButtonEdit m_ctrlDiceRollButtonEdit;
    }
}

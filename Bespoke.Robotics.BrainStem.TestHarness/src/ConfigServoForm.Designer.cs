namespace Bespoke.Robotics.BrainStem.TestHarness
{
   partial class ConfigServoForm
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.offsetLabel = new System.Windows.Forms.Label();
         this.offsetTrackBar = new System.Windows.Forms.TrackBar();
         this.enabledCheckBox = new System.Windows.Forms.CheckBox();
         this.reverseCheckBox = new System.Windows.Forms.CheckBox();
         this.speedComboBox = new System.Windows.Forms.ComboBox();
         this.speedLabel = new System.Windows.Forms.Label();
         this.okButton = new System.Windows.Forms.Button();
         this.rangeTrackBar = new System.Windows.Forms.TrackBar();
         this.rangeLabel = new System.Windows.Forms.Label();
         ((System.ComponentModel.ISupportInitialize)(this.offsetTrackBar)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.rangeTrackBar)).BeginInit();
         this.SuspendLayout();
         // 
         // offsetLabel
         // 
         this.offsetLabel.AutoSize = true;
         this.offsetLabel.Location = new System.Drawing.Point(12, 64);
         this.offsetLabel.Name = "offsetLabel";
         this.offsetLabel.Size = new System.Drawing.Size(35, 13);
         this.offsetLabel.TabIndex = 4;
         this.offsetLabel.Text = "O&ffset";
         // 
         // offsetTrackBar
         // 
         this.offsetTrackBar.Location = new System.Drawing.Point(12, 80);
         this.offsetTrackBar.Maximum = 70;
         this.offsetTrackBar.Name = "offsetTrackBar";
         this.offsetTrackBar.Size = new System.Drawing.Size(243, 45);
         this.offsetTrackBar.TabIndex = 5;
         this.offsetTrackBar.TickFrequency = 2;
         this.offsetTrackBar.Scroll += new System.EventHandler(this.configTrackBar_Scroll);
         // 
         // enabledCheckBox
         // 
         this.enabledCheckBox.AutoSize = true;
         this.enabledCheckBox.Checked = true;
         this.enabledCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
         this.enabledCheckBox.Location = new System.Drawing.Point(12, 12);
         this.enabledCheckBox.Name = "enabledCheckBox";
         this.enabledCheckBox.Size = new System.Drawing.Size(65, 17);
         this.enabledCheckBox.TabIndex = 0;
         this.enabledCheckBox.Text = "&Enabled";
         this.enabledCheckBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
         // 
         // reverseCheckBox
         // 
         this.reverseCheckBox.AutoSize = true;
         this.reverseCheckBox.Location = new System.Drawing.Point(12, 35);
         this.reverseCheckBox.Name = "reverseCheckBox";
         this.reverseCheckBox.Size = new System.Drawing.Size(66, 17);
         this.reverseCheckBox.TabIndex = 1;
         this.reverseCheckBox.Text = "&Reverse";
         this.reverseCheckBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
         // 
         // speedComboBox
         // 
         this.speedComboBox.FormattingEnabled = true;
         this.speedComboBox.Location = new System.Drawing.Point(134, 9);
         this.speedComboBox.Name = "speedComboBox";
         this.speedComboBox.Size = new System.Drawing.Size(121, 21);
         this.speedComboBox.TabIndex = 3;
         this.speedComboBox.SelectedIndexChanged += new System.EventHandler(this.checkBox_CheckedChanged);
         // 
         // speedLabel
         // 
         this.speedLabel.AutoSize = true;
         this.speedLabel.Location = new System.Drawing.Point(90, 13);
         this.speedLabel.Name = "speedLabel";
         this.speedLabel.Size = new System.Drawing.Size(38, 13);
         this.speedLabel.TabIndex = 2;
         this.speedLabel.Text = "&Speed";
         // 
         // okButton
         // 
         this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.okButton.Location = new System.Drawing.Point(180, 188);
         this.okButton.Name = "okButton";
         this.okButton.Size = new System.Drawing.Size(75, 23);
         this.okButton.TabIndex = 8;
         this.okButton.Text = "&Ok";
         // 
         // rangeTrackBar
         // 
         this.rangeTrackBar.Location = new System.Drawing.Point(12, 141);
         this.rangeTrackBar.Maximum = 70;
         this.rangeTrackBar.Minimum = 1;
         this.rangeTrackBar.Name = "rangeTrackBar";
         this.rangeTrackBar.Size = new System.Drawing.Size(243, 45);
         this.rangeTrackBar.TabIndex = 7;
         this.rangeTrackBar.TickFrequency = 2;
         this.rangeTrackBar.Value = 1;
         this.rangeTrackBar.Scroll += new System.EventHandler(this.configTrackBar_Scroll);
         // 
         // rangeLabel
         // 
         this.rangeLabel.AutoSize = true;
         this.rangeLabel.Location = new System.Drawing.Point(12, 125);
         this.rangeLabel.Name = "rangeLabel";
         this.rangeLabel.Size = new System.Drawing.Size(39, 13);
         this.rangeLabel.TabIndex = 6;
         this.rangeLabel.Text = "R&ange";
         // 
         // ConfigServoForm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.okButton;
         this.ClientSize = new System.Drawing.Size(259, 217);
         this.Controls.Add(this.rangeTrackBar);
         this.Controls.Add(this.rangeLabel);
         this.Controls.Add(this.okButton);
         this.Controls.Add(this.speedLabel);
         this.Controls.Add(this.speedComboBox);
         this.Controls.Add(this.reverseCheckBox);
         this.Controls.Add(this.enabledCheckBox);
         this.Controls.Add(this.offsetTrackBar);
         this.Controls.Add(this.offsetLabel);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "ConfigServoForm";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Configure Servo";
         this.Load += new System.EventHandler(this.ConfigServoForm_Load);
         ((System.ComponentModel.ISupportInitialize)(this.offsetTrackBar)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.rangeTrackBar)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

      private System.Windows.Forms.Label offsetLabel;
      private System.Windows.Forms.TrackBar offsetTrackBar;
      private System.Windows.Forms.CheckBox enabledCheckBox;
      private System.Windows.Forms.CheckBox reverseCheckBox;
      private System.Windows.Forms.ComboBox speedComboBox;
      private System.Windows.Forms.Label speedLabel;
      private System.Windows.Forms.Button okButton;
      private System.Windows.Forms.TrackBar rangeTrackBar;
      private System.Windows.Forms.Label rangeLabel;
   }
}

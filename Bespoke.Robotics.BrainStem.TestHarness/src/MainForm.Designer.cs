namespace Bespoke.Robotics.BrainStem.TestHarness
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.closeButton = new System.Windows.Forms.Button();
            this.heartbeatRadioButton = new System.Windows.Forms.RadioButton();
            this.resetButton = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.debugTabPage = new System.Windows.Forms.TabPage();
            this.outputTextBox = new System.Windows.Forms.TextBox();
            this.debugOutputLabel = new System.Windows.Forms.Label();
            this.debugButton = new System.Windows.Forms.Button();
            this.debugTextBox = new System.Windows.Forms.TextBox();
            this.debugBytesLabel = new System.Windows.Forms.Label();
            this.systemParamsTabPage = new System.Windows.Forms.TabPage();
            this.systemParamValueLabel = new System.Windows.Forms.Label();
            this.systemParamGetValueButton = new System.Windows.Forms.Button();
            this.systemParamComboBox = new System.Windows.Forms.ComboBox();
            this.systemParamLabel = new System.Windows.Forms.Label();
            this.servoTabPage = new System.Windows.Forms.TabPage();
            this.servo3UpDown = new System.Windows.Forms.NumericUpDown();
            this.servo2UpDown = new System.Windows.Forms.NumericUpDown();
            this.servo1UpDown = new System.Windows.Forms.NumericUpDown();
            this.servo0UpDown = new System.Windows.Forms.NumericUpDown();
            this.commitServoSettingsButton = new System.Windows.Forms.Button();
            this.servo3ConfigButton = new System.Windows.Forms.Button();
            this.servo2ConfigButton = new System.Windows.Forms.Button();
            this.servo1ConfigButton = new System.Windows.Forms.Button();
            this.servo0ConfigButton = new System.Windows.Forms.Button();
            this.servo3Label = new System.Windows.Forms.Label();
            this.servo3TrackBar = new System.Windows.Forms.TrackBar();
            this.servo2Label = new System.Windows.Forms.Label();
            this.servo2TrackBar = new System.Windows.Forms.TrackBar();
            this.servo1Label = new System.Windows.Forms.Label();
            this.servo1TrackBar = new System.Windows.Forms.TrackBar();
            this.servo0Label = new System.Windows.Forms.Label();
            this.servo0TrackBar = new System.Windows.Forms.TrackBar();
            this.analogTabPage = new System.Windows.Forms.TabPage();
            this.analog4ProgressBar = new System.Windows.Forms.ProgressBar();
            this.analog4Label = new System.Windows.Forms.Label();
            this.analog3ProgressBar = new System.Windows.Forms.ProgressBar();
            this.analog3Label = new System.Windows.Forms.Label();
            this.analog2ProgressBar = new System.Windows.Forms.ProgressBar();
            this.analog2Label = new System.Windows.Forms.Label();
            this.analog1ProgressBar = new System.Windows.Forms.ProgressBar();
            this.analog1Label = new System.Windows.Forms.Label();
            this.analog0ProgressBar = new System.Windows.Forms.ProgressBar();
            this.analog0Label = new System.Windows.Forms.Label();
            this.heartbeatModeButton = new System.Windows.Forms.Button();
            this.analogTimer = new System.Windows.Forms.Timer( this.components );
            this.systemParamValueTextBox = new System.Windows.Forms.TextBox();
            this.tabControl.SuspendLayout();
            this.debugTabPage.SuspendLayout();
            this.systemParamsTabPage.SuspendLayout();
            this.servoTabPage.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize) ( this.servo3UpDown ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.servo2UpDown ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.servo1UpDown ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.servo0UpDown ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.servo3TrackBar ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.servo2TrackBar ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.servo1TrackBar ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.servo0TrackBar ) ).BeginInit();
            this.analogTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.closeButton.Location = new System.Drawing.Point( 300, 371 );
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size( 75, 23 );
            this.closeButton.TabIndex = 4;
            this.closeButton.Text = "&Close";
            this.closeButton.Click += new System.EventHandler( this.closeButton_Click );
            // 
            // heartbeatRadioButton
            // 
            this.heartbeatRadioButton.AutoSize = true;
            this.heartbeatRadioButton.Location = new System.Drawing.Point( 12, 10 );
            this.heartbeatRadioButton.Name = "heartbeatRadioButton";
            this.heartbeatRadioButton.Size = new System.Drawing.Size( 72, 17 );
            this.heartbeatRadioButton.TabIndex = 0;
            this.heartbeatRadioButton.Text = "Heartbeat";
            // 
            // resetButton
            // 
            this.resetButton.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.resetButton.Location = new System.Drawing.Point( 300, 7 );
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size( 75, 23 );
            this.resetButton.TabIndex = 2;
            this.resetButton.Text = "&Reset";
            this.resetButton.Click += new System.EventHandler( this.resetButton_Click );
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.tabControl.Controls.Add( this.debugTabPage );
            this.tabControl.Controls.Add( this.systemParamsTabPage );
            this.tabControl.Controls.Add( this.servoTabPage );
            this.tabControl.Controls.Add( this.analogTabPage );
            this.tabControl.Location = new System.Drawing.Point( 12, 40 );
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size( 363, 329 );
            this.tabControl.TabIndex = 3;
            this.tabControl.Tag = "";
            this.tabControl.SelectedIndexChanged += new System.EventHandler( this.tabControl_SelectedIndexChanged );
            // 
            // debugTabPage
            // 
            this.debugTabPage.Controls.Add( this.outputTextBox );
            this.debugTabPage.Controls.Add( this.debugOutputLabel );
            this.debugTabPage.Controls.Add( this.debugButton );
            this.debugTabPage.Controls.Add( this.debugTextBox );
            this.debugTabPage.Controls.Add( this.debugBytesLabel );
            this.debugTabPage.Location = new System.Drawing.Point( 4, 22 );
            this.debugTabPage.Name = "debugTabPage";
            this.debugTabPage.Padding = new System.Windows.Forms.Padding( 3 );
            this.debugTabPage.Size = new System.Drawing.Size( 355, 303 );
            this.debugTabPage.TabIndex = 0;
            this.debugTabPage.Tag = "Debug";
            this.debugTabPage.Text = "Debug";
            this.debugTabPage.UseVisualStyleBackColor = true;
            // 
            // outputTextBox
            // 
            this.outputTextBox.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.outputTextBox.BackColor = System.Drawing.Color.White;
            this.outputTextBox.Location = new System.Drawing.Point( 6, 67 );
            this.outputTextBox.Multiline = true;
            this.outputTextBox.Name = "outputTextBox";
            this.outputTextBox.ReadOnly = true;
            this.outputTextBox.Size = new System.Drawing.Size( 343, 230 );
            this.outputTextBox.TabIndex = 4;
            // 
            // debugOutputLabel
            // 
            this.debugOutputLabel.AutoSize = true;
            this.debugOutputLabel.Location = new System.Drawing.Point( 6, 51 );
            this.debugOutputLabel.Name = "debugOutputLabel";
            this.debugOutputLabel.Size = new System.Drawing.Size( 39, 13 );
            this.debugOutputLabel.TabIndex = 3;
            this.debugOutputLabel.Text = "&Output";
            // 
            // debugButton
            // 
            this.debugButton.Location = new System.Drawing.Point( 274, 28 );
            this.debugButton.Name = "debugButton";
            this.debugButton.Size = new System.Drawing.Size( 75, 23 );
            this.debugButton.TabIndex = 2;
            this.debugButton.Text = "&Send Debug";
            this.debugButton.Click += new System.EventHandler( this.debugButton_Click );
            // 
            // debugTextBox
            // 
            this.debugTextBox.Location = new System.Drawing.Point( 7, 28 );
            this.debugTextBox.MaxLength = 30;
            this.debugTextBox.Name = "debugTextBox";
            this.debugTextBox.Size = new System.Drawing.Size( 261, 20 );
            this.debugTextBox.TabIndex = 1;
            // 
            // debugBytesLabel
            // 
            this.debugBytesLabel.AutoSize = true;
            this.debugBytesLabel.Location = new System.Drawing.Point( 6, 12 );
            this.debugBytesLabel.Name = "debugBytesLabel";
            this.debugBytesLabel.Size = new System.Drawing.Size( 68, 13 );
            this.debugBytesLabel.TabIndex = 0;
            this.debugBytesLabel.Text = "&Debug Bytes";
            // 
            // systemParamsTabPage
            // 
            this.systemParamsTabPage.BackColor = System.Drawing.Color.Transparent;
            this.systemParamsTabPage.Controls.Add( this.systemParamValueTextBox );
            this.systemParamsTabPage.Controls.Add( this.systemParamValueLabel );
            this.systemParamsTabPage.Controls.Add( this.systemParamGetValueButton );
            this.systemParamsTabPage.Controls.Add( this.systemParamComboBox );
            this.systemParamsTabPage.Controls.Add( this.systemParamLabel );
            this.systemParamsTabPage.Location = new System.Drawing.Point( 4, 22 );
            this.systemParamsTabPage.Name = "systemParamsTabPage";
            this.systemParamsTabPage.Padding = new System.Windows.Forms.Padding( 3 );
            this.systemParamsTabPage.Size = new System.Drawing.Size( 355, 303 );
            this.systemParamsTabPage.TabIndex = 2;
            this.systemParamsTabPage.Tag = "SystemParams";
            this.systemParamsTabPage.Text = "System Parameters";
            this.systemParamsTabPage.UseVisualStyleBackColor = true;
            // 
            // systemParamValueLabel
            // 
            this.systemParamValueLabel.AutoSize = true;
            this.systemParamValueLabel.Location = new System.Drawing.Point( 6, 53 );
            this.systemParamValueLabel.Name = "systemParamValueLabel";
            this.systemParamValueLabel.Size = new System.Drawing.Size( 34, 13 );
            this.systemParamValueLabel.TabIndex = 2;
            this.systemParamValueLabel.Text = "&Value";
            // 
            // systemParamGetValueButton
            // 
            this.systemParamGetValueButton.Location = new System.Drawing.Point( 7, 95 );
            this.systemParamGetValueButton.Name = "systemParamGetValueButton";
            this.systemParamGetValueButton.Size = new System.Drawing.Size( 75, 23 );
            this.systemParamGetValueButton.TabIndex = 4;
            this.systemParamGetValueButton.Text = "&Get Value";
            this.systemParamGetValueButton.Click += new System.EventHandler( this.systemParamGetValueButton_Click );
            // 
            // systemParamComboBox
            // 
            this.systemParamComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.systemParamComboBox.FormattingEnabled = true;
            this.systemParamComboBox.Location = new System.Drawing.Point( 7, 29 );
            this.systemParamComboBox.Name = "systemParamComboBox";
            this.systemParamComboBox.Size = new System.Drawing.Size( 207, 21 );
            this.systemParamComboBox.TabIndex = 1;
            this.systemParamComboBox.SelectedIndexChanged += new System.EventHandler( this.systemParamComboBox_SelectedIndexChanged );
            // 
            // systemParamLabel
            // 
            this.systemParamLabel.AutoSize = true;
            this.systemParamLabel.Location = new System.Drawing.Point( 6, 13 );
            this.systemParamLabel.Name = "systemParamLabel";
            this.systemParamLabel.Size = new System.Drawing.Size( 92, 13 );
            this.systemParamLabel.TabIndex = 0;
            this.systemParamLabel.Text = "System &Parameter";
            // 
            // servoTabPage
            // 
            this.servoTabPage.Controls.Add( this.servo3UpDown );
            this.servoTabPage.Controls.Add( this.servo2UpDown );
            this.servoTabPage.Controls.Add( this.servo1UpDown );
            this.servoTabPage.Controls.Add( this.servo0UpDown );
            this.servoTabPage.Controls.Add( this.commitServoSettingsButton );
            this.servoTabPage.Controls.Add( this.servo3ConfigButton );
            this.servoTabPage.Controls.Add( this.servo2ConfigButton );
            this.servoTabPage.Controls.Add( this.servo1ConfigButton );
            this.servoTabPage.Controls.Add( this.servo0ConfigButton );
            this.servoTabPage.Controls.Add( this.servo3Label );
            this.servoTabPage.Controls.Add( this.servo3TrackBar );
            this.servoTabPage.Controls.Add( this.servo2Label );
            this.servoTabPage.Controls.Add( this.servo2TrackBar );
            this.servoTabPage.Controls.Add( this.servo1Label );
            this.servoTabPage.Controls.Add( this.servo1TrackBar );
            this.servoTabPage.Controls.Add( this.servo0Label );
            this.servoTabPage.Controls.Add( this.servo0TrackBar );
            this.servoTabPage.Location = new System.Drawing.Point( 4, 22 );
            this.servoTabPage.Name = "servoTabPage";
            this.servoTabPage.Padding = new System.Windows.Forms.Padding( 3 );
            this.servoTabPage.Size = new System.Drawing.Size( 355, 303 );
            this.servoTabPage.TabIndex = 1;
            this.servoTabPage.Tag = "Servo";
            this.servoTabPage.Text = "Servo";
            this.servoTabPage.UseVisualStyleBackColor = true;
            // 
            // servo3UpDown
            // 
            this.servo3UpDown.Location = new System.Drawing.Point( 304, 220 );
            this.servo3UpDown.Maximum = new decimal( new int[] { 255, 0, 0, 0 } );
            this.servo3UpDown.Name = "servo3UpDown";
            this.servo3UpDown.Size = new System.Drawing.Size( 46, 20 );
            this.servo3UpDown.TabIndex = 20;
            this.servo3UpDown.Tag = "Servo3";
            this.servo3UpDown.ValueChanged += new System.EventHandler( this.servoUpDown_ValueChanged );
            // 
            // servo2UpDown
            // 
            this.servo2UpDown.Location = new System.Drawing.Point( 304, 156 );
            this.servo2UpDown.Maximum = new decimal( new int[] { 255, 0, 0, 0 } );
            this.servo2UpDown.Name = "servo2UpDown";
            this.servo2UpDown.Size = new System.Drawing.Size( 46, 20 );
            this.servo2UpDown.TabIndex = 19;
            this.servo2UpDown.Tag = "Servo2";
            this.servo2UpDown.ValueChanged += new System.EventHandler( this.servoUpDown_ValueChanged );
            // 
            // servo1UpDown
            // 
            this.servo1UpDown.Location = new System.Drawing.Point( 304, 92 );
            this.servo1UpDown.Maximum = new decimal( new int[] { 255, 0, 0, 0 } );
            this.servo1UpDown.Name = "servo1UpDown";
            this.servo1UpDown.Size = new System.Drawing.Size( 46, 20 );
            this.servo1UpDown.TabIndex = 18;
            this.servo1UpDown.Tag = "Servo1";
            this.servo1UpDown.ValueChanged += new System.EventHandler( this.servoUpDown_ValueChanged );
            // 
            // servo0UpDown
            // 
            this.servo0UpDown.Location = new System.Drawing.Point( 304, 28 );
            this.servo0UpDown.Maximum = new decimal( new int[] { 255, 0, 0, 0 } );
            this.servo0UpDown.Name = "servo0UpDown";
            this.servo0UpDown.Size = new System.Drawing.Size( 46, 20 );
            this.servo0UpDown.TabIndex = 17;
            this.servo0UpDown.Tag = "Servo0";
            this.servo0UpDown.ValueChanged += new System.EventHandler( this.servoUpDown_ValueChanged );
            // 
            // commitServoSettingsButton
            // 
            this.commitServoSettingsButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.commitServoSettingsButton.Location = new System.Drawing.Point( 69, 271 );
            this.commitServoSettingsButton.Name = "commitServoSettingsButton";
            this.commitServoSettingsButton.Size = new System.Drawing.Size( 217, 23 );
            this.commitServoSettingsButton.TabIndex = 12;
            this.commitServoSettingsButton.Text = "&Commit Servo Settings to EEPROM";
            this.commitServoSettingsButton.Click += new System.EventHandler( this.commitServoSettingsButton_Click );
            // 
            // servo3ConfigButton
            // 
            this.servo3ConfigButton.Location = new System.Drawing.Point( 231, 195 );
            this.servo3ConfigButton.Name = "servo3ConfigButton";
            this.servo3ConfigButton.Size = new System.Drawing.Size( 55, 23 );
            this.servo3ConfigButton.TabIndex = 11;
            this.servo3ConfigButton.Tag = "Servo3";
            this.servo3ConfigButton.Text = "Config";
            this.servo3ConfigButton.Click += new System.EventHandler( this.servoConfigButton_Click );
            // 
            // servo2ConfigButton
            // 
            this.servo2ConfigButton.Location = new System.Drawing.Point( 231, 132 );
            this.servo2ConfigButton.Name = "servo2ConfigButton";
            this.servo2ConfigButton.Size = new System.Drawing.Size( 55, 23 );
            this.servo2ConfigButton.TabIndex = 8;
            this.servo2ConfigButton.Tag = "Servo2";
            this.servo2ConfigButton.Text = "Config";
            this.servo2ConfigButton.Click += new System.EventHandler( this.servoConfigButton_Click );
            // 
            // servo1ConfigButton
            // 
            this.servo1ConfigButton.Location = new System.Drawing.Point( 231, 70 );
            this.servo1ConfigButton.Name = "servo1ConfigButton";
            this.servo1ConfigButton.Size = new System.Drawing.Size( 55, 23 );
            this.servo1ConfigButton.TabIndex = 5;
            this.servo1ConfigButton.Tag = "Servo1";
            this.servo1ConfigButton.Text = "Config";
            this.servo1ConfigButton.Click += new System.EventHandler( this.servoConfigButton_Click );
            // 
            // servo0ConfigButton
            // 
            this.servo0ConfigButton.Location = new System.Drawing.Point( 231, 6 );
            this.servo0ConfigButton.Name = "servo0ConfigButton";
            this.servo0ConfigButton.Size = new System.Drawing.Size( 55, 23 );
            this.servo0ConfigButton.TabIndex = 2;
            this.servo0ConfigButton.Tag = "Servo0";
            this.servo0ConfigButton.Text = "Config";
            this.servo0ConfigButton.Click += new System.EventHandler( this.servoConfigButton_Click );
            // 
            // servo3Label
            // 
            this.servo3Label.AutoSize = true;
            this.servo3Label.Location = new System.Drawing.Point( 6, 204 );
            this.servo3Label.Name = "servo3Label";
            this.servo3Label.Size = new System.Drawing.Size( 44, 13 );
            this.servo3Label.TabIndex = 9;
            this.servo3Label.Text = "Servo &3";
            // 
            // servo3TrackBar
            // 
            this.servo3TrackBar.BackColor = System.Drawing.Color.Snow;
            this.servo3TrackBar.Location = new System.Drawing.Point( 7, 220 );
            this.servo3TrackBar.Maximum = 255;
            this.servo3TrackBar.Name = "servo3TrackBar";
            this.servo3TrackBar.Size = new System.Drawing.Size( 291, 45 );
            this.servo3TrackBar.TabIndex = 10;
            this.servo3TrackBar.Tag = "Servo3";
            this.servo3TrackBar.TickFrequency = 15;
            this.servo3TrackBar.Value = 128;
            this.servo3TrackBar.ValueChanged += new System.EventHandler( this.servoTrackBar_ValueChanged );
            // 
            // servo2Label
            // 
            this.servo2Label.AutoSize = true;
            this.servo2Label.Location = new System.Drawing.Point( 6, 140 );
            this.servo2Label.Name = "servo2Label";
            this.servo2Label.Size = new System.Drawing.Size( 44, 13 );
            this.servo2Label.TabIndex = 6;
            this.servo2Label.Text = "Servo &2";
            // 
            // servo2TrackBar
            // 
            this.servo2TrackBar.BackColor = System.Drawing.Color.Snow;
            this.servo2TrackBar.Location = new System.Drawing.Point( 7, 156 );
            this.servo2TrackBar.Maximum = 255;
            this.servo2TrackBar.Name = "servo2TrackBar";
            this.servo2TrackBar.Size = new System.Drawing.Size( 291, 45 );
            this.servo2TrackBar.TabIndex = 7;
            this.servo2TrackBar.Tag = "Servo2";
            this.servo2TrackBar.TickFrequency = 15;
            this.servo2TrackBar.Value = 128;
            this.servo2TrackBar.ValueChanged += new System.EventHandler( this.servoTrackBar_ValueChanged );
            // 
            // servo1Label
            // 
            this.servo1Label.AutoSize = true;
            this.servo1Label.Location = new System.Drawing.Point( 6, 76 );
            this.servo1Label.Name = "servo1Label";
            this.servo1Label.Size = new System.Drawing.Size( 44, 13 );
            this.servo1Label.TabIndex = 3;
            this.servo1Label.Text = "Servo &1";
            // 
            // servo1TrackBar
            // 
            this.servo1TrackBar.BackColor = System.Drawing.Color.Snow;
            this.servo1TrackBar.Location = new System.Drawing.Point( 7, 92 );
            this.servo1TrackBar.Maximum = 255;
            this.servo1TrackBar.Name = "servo1TrackBar";
            this.servo1TrackBar.Size = new System.Drawing.Size( 291, 45 );
            this.servo1TrackBar.TabIndex = 4;
            this.servo1TrackBar.Tag = "Servo1";
            this.servo1TrackBar.TickFrequency = 15;
            this.servo1TrackBar.Value = 128;
            this.servo1TrackBar.ValueChanged += new System.EventHandler( this.servoTrackBar_ValueChanged );
            // 
            // servo0Label
            // 
            this.servo0Label.AutoSize = true;
            this.servo0Label.Location = new System.Drawing.Point( 6, 12 );
            this.servo0Label.Name = "servo0Label";
            this.servo0Label.Size = new System.Drawing.Size( 44, 13 );
            this.servo0Label.TabIndex = 0;
            this.servo0Label.Text = "Servo &0";
            // 
            // servo0TrackBar
            // 
            this.servo0TrackBar.BackColor = System.Drawing.Color.Snow;
            this.servo0TrackBar.Location = new System.Drawing.Point( 7, 28 );
            this.servo0TrackBar.Maximum = 255;
            this.servo0TrackBar.Name = "servo0TrackBar";
            this.servo0TrackBar.Size = new System.Drawing.Size( 291, 45 );
            this.servo0TrackBar.TabIndex = 1;
            this.servo0TrackBar.Tag = "Servo0";
            this.servo0TrackBar.TickFrequency = 15;
            this.servo0TrackBar.Value = 128;
            this.servo0TrackBar.ValueChanged += new System.EventHandler( this.servoTrackBar_ValueChanged );
            // 
            // analogTabPage
            // 
            this.analogTabPage.Controls.Add( this.analog4ProgressBar );
            this.analogTabPage.Controls.Add( this.analog4Label );
            this.analogTabPage.Controls.Add( this.analog3ProgressBar );
            this.analogTabPage.Controls.Add( this.analog3Label );
            this.analogTabPage.Controls.Add( this.analog2ProgressBar );
            this.analogTabPage.Controls.Add( this.analog2Label );
            this.analogTabPage.Controls.Add( this.analog1ProgressBar );
            this.analogTabPage.Controls.Add( this.analog1Label );
            this.analogTabPage.Controls.Add( this.analog0ProgressBar );
            this.analogTabPage.Controls.Add( this.analog0Label );
            this.analogTabPage.Location = new System.Drawing.Point( 4, 22 );
            this.analogTabPage.Name = "analogTabPage";
            this.analogTabPage.Padding = new System.Windows.Forms.Padding( 3 );
            this.analogTabPage.Size = new System.Drawing.Size( 355, 303 );
            this.analogTabPage.TabIndex = 3;
            this.analogTabPage.Tag = "Analog";
            this.analogTabPage.Text = "Analog";
            this.analogTabPage.UseVisualStyleBackColor = true;
            // 
            // analog4ProgressBar
            // 
            this.analog4ProgressBar.Location = new System.Drawing.Point( 6, 256 );
            this.analog4ProgressBar.MarqueeAnimationSpeed = 10;
            this.analog4ProgressBar.Maximum = 1023;
            this.analog4ProgressBar.Name = "analog4ProgressBar";
            this.analog4ProgressBar.Size = new System.Drawing.Size( 343, 23 );
            this.analog4ProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.analog4ProgressBar.TabIndex = 10;
            this.analog4ProgressBar.Tag = "Pin4";
            // 
            // analog4Label
            // 
            this.analog4Label.AutoSize = true;
            this.analog4Label.Location = new System.Drawing.Point( 6, 240 );
            this.analog4Label.Name = "analog4Label";
            this.analog4Label.Size = new System.Drawing.Size( 36, 13 );
            this.analog4Label.TabIndex = 9;
            this.analog4Label.Text = "A/D &4";
            // 
            // analog3ProgressBar
            // 
            this.analog3ProgressBar.Location = new System.Drawing.Point( 6, 199 );
            this.analog3ProgressBar.Maximum = 1023;
            this.analog3ProgressBar.Name = "analog3ProgressBar";
            this.analog3ProgressBar.Size = new System.Drawing.Size( 343, 23 );
            this.analog3ProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.analog3ProgressBar.TabIndex = 8;
            this.analog3ProgressBar.Tag = "Pin3";
            // 
            // analog3Label
            // 
            this.analog3Label.AutoSize = true;
            this.analog3Label.Location = new System.Drawing.Point( 6, 183 );
            this.analog3Label.Name = "analog3Label";
            this.analog3Label.Size = new System.Drawing.Size( 36, 13 );
            this.analog3Label.TabIndex = 7;
            this.analog3Label.Text = "A/D &3";
            // 
            // analog2ProgressBar
            // 
            this.analog2ProgressBar.Location = new System.Drawing.Point( 6, 142 );
            this.analog2ProgressBar.Maximum = 1023;
            this.analog2ProgressBar.Name = "analog2ProgressBar";
            this.analog2ProgressBar.Size = new System.Drawing.Size( 343, 23 );
            this.analog2ProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.analog2ProgressBar.TabIndex = 6;
            this.analog2ProgressBar.Tag = "Pin2";
            // 
            // analog2Label
            // 
            this.analog2Label.AutoSize = true;
            this.analog2Label.Location = new System.Drawing.Point( 6, 126 );
            this.analog2Label.Name = "analog2Label";
            this.analog2Label.Size = new System.Drawing.Size( 36, 13 );
            this.analog2Label.TabIndex = 5;
            this.analog2Label.Text = "A/D &2";
            // 
            // analog1ProgressBar
            // 
            this.analog1ProgressBar.Location = new System.Drawing.Point( 5, 85 );
            this.analog1ProgressBar.Maximum = 1023;
            this.analog1ProgressBar.Name = "analog1ProgressBar";
            this.analog1ProgressBar.Size = new System.Drawing.Size( 343, 23 );
            this.analog1ProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.analog1ProgressBar.TabIndex = 4;
            this.analog1ProgressBar.Tag = "Pin1";
            // 
            // analog1Label
            // 
            this.analog1Label.AutoSize = true;
            this.analog1Label.Location = new System.Drawing.Point( 6, 69 );
            this.analog1Label.Name = "analog1Label";
            this.analog1Label.Size = new System.Drawing.Size( 36, 13 );
            this.analog1Label.TabIndex = 3;
            this.analog1Label.Text = "A/D &1";
            // 
            // analog0ProgressBar
            // 
            this.analog0ProgressBar.Location = new System.Drawing.Point( 6, 28 );
            this.analog0ProgressBar.Maximum = 1023;
            this.analog0ProgressBar.Name = "analog0ProgressBar";
            this.analog0ProgressBar.Size = new System.Drawing.Size( 343, 23 );
            this.analog0ProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.analog0ProgressBar.TabIndex = 2;
            this.analog0ProgressBar.Tag = "Pin0";
            // 
            // analog0Label
            // 
            this.analog0Label.AutoSize = true;
            this.analog0Label.Location = new System.Drawing.Point( 6, 12 );
            this.analog0Label.Name = "analog0Label";
            this.analog0Label.Size = new System.Drawing.Size( 36, 13 );
            this.analog0Label.TabIndex = 1;
            this.analog0Label.Text = "A/D &0";
            // 
            // heartbeatModeButton
            // 
            this.heartbeatModeButton.Location = new System.Drawing.Point( 87, 7 );
            this.heartbeatModeButton.Name = "heartbeatModeButton";
            this.heartbeatModeButton.Size = new System.Drawing.Size( 159, 23 );
            this.heartbeatModeButton.TabIndex = 1;
            this.heartbeatModeButton.Text = INTERNAL_HEARTBEAT_TEXT;
            this.heartbeatModeButton.Click += new System.EventHandler( this.heartbeatModeButton_Click );
            // 
            // analogTimer
            // 
            this.analogTimer.Tick += new System.EventHandler( this.analogTimer_Tick );
            // 
            // systemParamValueTextBox
            // 
            this.systemParamValueTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.systemParamValueTextBox.Location = new System.Drawing.Point( 7, 69 );
            this.systemParamValueTextBox.MaxLength = 30;
            this.systemParamValueTextBox.Name = "systemParamValueTextBox";
            this.systemParamValueTextBox.Size = new System.Drawing.Size( 207, 20 );
            this.systemParamValueTextBox.TabIndex = 3;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 381, 400 );
            this.Controls.Add( this.heartbeatModeButton );
            this.Controls.Add( this.tabControl );
            this.Controls.Add( this.resetButton );
            this.Controls.Add( this.heartbeatRadioButton );
            this.Controls.Add( this.closeButton );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "BrainStem GP Test Harness";
            this.Load += new System.EventHandler( this.MainForm_Load );
            this.tabControl.ResumeLayout( false );
            this.debugTabPage.ResumeLayout( false );
            this.debugTabPage.PerformLayout();
            this.systemParamsTabPage.ResumeLayout( false );
            this.systemParamsTabPage.PerformLayout();
            this.servoTabPage.ResumeLayout( false );
            this.servoTabPage.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize) ( this.servo3UpDown ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.servo2UpDown ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.servo1UpDown ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.servo0UpDown ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.servo3TrackBar ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.servo2TrackBar ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.servo1TrackBar ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.servo0TrackBar ) ).EndInit();
            this.analogTabPage.ResumeLayout( false );
            this.analogTabPage.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.RadioButton heartbeatRadioButton;
        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage debugTabPage;
        private System.Windows.Forms.TextBox outputTextBox;
        private System.Windows.Forms.Label debugOutputLabel;
        private System.Windows.Forms.Button debugButton;
        private System.Windows.Forms.TextBox debugTextBox;
        private System.Windows.Forms.Label debugBytesLabel;
        private System.Windows.Forms.TabPage servoTabPage;
        private System.Windows.Forms.Label servo0Label;
        private System.Windows.Forms.TrackBar servo0TrackBar;
        private System.Windows.Forms.Label servo1Label;
        private System.Windows.Forms.TrackBar servo1TrackBar;
        private System.Windows.Forms.Label servo3Label;
        private System.Windows.Forms.TrackBar servo3TrackBar;
        private System.Windows.Forms.Label servo2Label;
        private System.Windows.Forms.TrackBar servo2TrackBar;
        private System.Windows.Forms.Button servo0ConfigButton;
        private System.Windows.Forms.Button servo1ConfigButton;
        private System.Windows.Forms.Button servo3ConfigButton;
        private System.Windows.Forms.Button servo2ConfigButton;
        private System.Windows.Forms.Button commitServoSettingsButton;
        private System.Windows.Forms.Button heartbeatModeButton;
        private System.Windows.Forms.TabPage systemParamsTabPage;
        private System.Windows.Forms.Label systemParamLabel;
        private System.Windows.Forms.Button systemParamGetValueButton;
        private System.Windows.Forms.ComboBox systemParamComboBox;
        private System.Windows.Forms.Label systemParamValueLabel;
        private System.Windows.Forms.NumericUpDown servo0UpDown;
        private System.Windows.Forms.NumericUpDown servo3UpDown;
        private System.Windows.Forms.NumericUpDown servo2UpDown;
        private System.Windows.Forms.NumericUpDown servo1UpDown;
        private System.Windows.Forms.TabPage analogTabPage;
        private System.Windows.Forms.Label analog0Label;
        private System.Windows.Forms.ProgressBar analog0ProgressBar;
        private System.Windows.Forms.Timer analogTimer;
        private System.Windows.Forms.ProgressBar analog4ProgressBar;
        private System.Windows.Forms.Label analog4Label;
        private System.Windows.Forms.ProgressBar analog3ProgressBar;
        private System.Windows.Forms.Label analog3Label;
        private System.Windows.Forms.ProgressBar analog2ProgressBar;
        private System.Windows.Forms.Label analog2Label;
        private System.Windows.Forms.ProgressBar analog1ProgressBar;
        private System.Windows.Forms.Label analog1Label;
        private System.Windows.Forms.TextBox systemParamValueTextBox;
    }
}

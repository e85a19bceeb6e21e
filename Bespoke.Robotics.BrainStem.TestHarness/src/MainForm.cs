/*
 * Drives a module through a Stream and the static CommandManager. The constructor opens the stream
 * and hands it to CommandManager.Init, and each button, slider and timer handler then issues
 * commands addressed to mModuleAddress. Most handlers send nothing until MainForm_Load sets
 * mSendCommands. Tab pages are told apart by their Tag strings, parsed into TabPageTags. Switching
 * tabs either reloads servo positions or starts a timer that polls five A/D pins. Each servo's
 * trackbar and up-down box mirror each other, and only the trackbar handler sends positions.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace Bespoke.Robotics.BrainStem.TestHarness
{
    public partial class MainForm : Form
    {
        #region Constants

        /// <summary>
        /// Has the same signature as SetHeartBeatButton, so that method can post itself to the UI
        /// thread through BeginInvoke.
        /// </summary>
        private delegate void SetHeartbeatButtonHandler(bool up);
        /// <summary>
        /// The designer uses this as the button's starting text. heartbeatModeButton_Click compares
        /// the button text with these two constants to pick the next mode, so the text is the
        /// form's only record of that mode.
        /// </summary>
        private const string INTERNAL_HEARTBEAT_TEXT 
            = "Use Internal Heartbeat";
        private const string EXTERNAL_HEARTBEAT_TEXT
            = "Use Link-Dependent Heartbeat";

        #endregion
        #region Fields

        /// <summary>
        /// Read from configuration in the constructor, and passed to every CommandManager call.
        /// </summary>
        private byte mModuleAddress;
        /// <summary>
        /// Opened in the constructor and closed only by closeButton_Click.
        /// </summary>
        private Stream mStream;

        /// <summary>
        /// Stays false until MainForm_Load has filled the parameter list. The handlers that check
        /// it do nothing while it is false, including for the rest of the session if loading
        /// failed.
        /// </summary>
        private bool mSendCommands;

        /// <summary>
        /// Each name must match a tab page's Tag string exactly ("Debug", "SystemParams", "Servo",
        /// "Analog"), because tabControl_SelectedIndexChanged converts the tag with Enum.Parse,
        /// which is case-sensitive by default.
        /// </summary>
        private enum TabPageTags
        {
            Debug, SystemParams, Servo, Analog
        }

        #endregion
        #region Constructors

        public MainForm()
        {
            InitializeComponent();

            // Any failure here (configuration, stream creation, opening or Init) is only shown in
            // a message box, and the form still opens.
            try
            {
                mModuleAddress = Configuration.Configuration.BrainStem.ModuleAddress;

                mStream = new Stream();

                mStream.HeartbeatReceived += new HeartbeatReceivedEventHandler( 
                    mStream_HeartbeatReceived );

                mStream.Open();
                // Later CommandManager calls pass no stream, so they depend on this Init having
                // run with the opened stream and the configured reply timeout.
                CommandManager.Init( mStream, Configuration.Configuration.BrainStem.CommandReplyTimeout );
            }
            catch ( Exception e )
            {
                MessageBox.Show( e.Message );
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Fills the combo box by reflection on the enum; systemParamGetValueButton_Click later
        /// turns the chosen name back into a value with Enum.Parse.
        /// </summary>
        private void InitSystemParamComboBox()
        {
            systemParamComboBox.Items.Clear();

            foreach ( FieldInfo fieldInfo in typeof( SystemParameterType ).GetFields() )
            {
                // GetFields on an enum also returns its instance backing field, named value__,
                // which is not a member and would fail Enum.Parse.
                if ( fieldInfo.Name != "value__" )
                {
                    systemParamComboBox.Items.Add( fieldInfo.Name );
                }
            }

            systemParamValueTextBox.Clear();
        }

        /// <summary>
        /// Each assignment fires servoUpDown_ValueChanged, which moves the matching trackbar when
        /// the value differs. Once mSendCommands is true, the trackbar handler then sends that
        /// position to the module.
        /// </summary>
        private void InitServoPositions()
        {
            servo0UpDown.Value = CommandManager.GetServoPosition( mModuleAddress,
                ServoIdType.Servo0 );
            servo1UpDown.Value = CommandManager.GetServoPosition( mModuleAddress,
                ServoIdType.Servo1 );
            servo2UpDown.Value = CommandManager.GetServoPosition( mModuleAddress,
                ServoIdType.Servo2 );
            servo3UpDown.Value = CommandManager.GetServoPosition( mModuleAddress,
                ServoIdType.Servo3 );
        }

        /// <summary>
        /// Each progress bar has Maximum 1023, so a reading outside 0 to 1023 makes the Value
        /// setter throw, and that lands in the catch below.
        /// </summary>
        private void InitA2DValues()
        {
            try
            {
                analog0ProgressBar.Value = CommandManager.ReadA2DInput(
                    mModuleAddress, AnalogToDigitalIoPinType.Pin0, true, false);

                analog1ProgressBar.Value = CommandManager.ReadA2DInput(
                    mModuleAddress, AnalogToDigitalIoPinType.Pin1, true, false);

                analog2ProgressBar.Value = CommandManager.ReadA2DInput(
                    mModuleAddress, AnalogToDigitalIoPinType.Pin2, true, false);

                analog3ProgressBar.Value = CommandManager.ReadA2DInput(
                    mModuleAddress, AnalogToDigitalIoPinType.Pin3, true, false);

                analog4ProgressBar.Value = CommandManager.ReadA2DInput(
                    mModuleAddress, AnalogToDigitalIoPinType.Pin4, true, false);
            }
            catch ( Exception e )
            {
                // The timer is stopped before the message box, which pumps messages, so further
                // ticks cannot raise the same error again while it is open.
                analogTimer.Enabled = false;
                MessageBox.Show( e.Message, "Error Reading A2D Input" );
            }
        }

        #endregion
        #region Event Managers

        /// <summary>
        /// Checks the radio button when the module's heartbeat is up and clears it otherwise. It is
        /// safe to call from any thread.
        /// </summary>
        private void SetHeartBeatButton( bool up )
        {
            try
            {
                if (heartbeatRadioButton.InvokeRequired)
                {
                    // BeginInvoke queues the call on the UI thread without waiting. There
                    // InvokeRequired is false, so this method sets the button directly. A failure
                    // to post, such as when the window handle doesn't exist yet, only goes to
                    // debug output.
                    SetHeartbeatButtonHandler handler = new SetHeartbeatButtonHandler(SetHeartBeatButton);
                    this.BeginInvoke(handler, up);
                }
                else
                {
                    heartbeatRadioButton.Checked = up;
                }
            }
            catch ( Exception e )
            {
                Debug.WriteLine( e.Message );
            }
        }

        #endregion
        #region Form Events

        private void MainForm_Load( object sender, EventArgs e )
        {
            try
            {
                InitSystemParamComboBox();
                
                // Set only after the list is filled. If that throws, the flag stays false and the
                // tab control is disabled.
                mSendCommands = true;
            }
            catch ( Exception exception )
            {
                MessageBox.Show( exception.Message, "Error Loading Test Harness" );
                tabControl.Enabled = false;
            }
        }

        private void tabControl_SelectedIndexChanged( object sender, EventArgs e )
        {
            // A Tag that is not a TabPageTags name throws here, outside the try block, so no
            // message box reports it.
            TabPageTags tag = (TabPageTags) Enum.Parse( typeof( TabPageTags ),
                tabControl.SelectedTab.Tag as string );

            // Stopped on every tab change and restarted only for the Analog page, so polling runs
            // only while that page is selected.
            analogTimer.Enabled = false;

            try
            {
                switch ( tag )
                {
                    case TabPageTags.Servo:
                        InitServoPositions();
                        break;
                    case TabPageTags.Analog:
                        analogTimer.Enabled = true;
                        break;
                }
            }
            catch ( Exception exception )
            {
                MessageBox.Show( exception.Message,
                    string.Format( "Error Initializing Tab Page: {0}", tag.ToString() ) );
            }
        }

        #endregion
        #region BrainStem Stream Events

        private void mStream_HeartbeatReceived( object sender, HeartbeatEventsArgs e )
        {
            // Only an up heartbeat from the module checks the button.
            bool up = (e.HeartbeatType == HeartbeatType.StemToHostUp);
            SetHeartBeatButton( up );
        }

        #endregion
        #region Button Events

        private void resetButton_Click( object sender, EventArgs e )
        {
            // The cursor is restored after the try/catch, and the catch swallows errors, so the
            // default cursor returns whether or not the reset succeeded.
            Cursor = Cursors.WaitCursor;

            try
            {
                if ( mSendCommands )
                {
                    CommandManager.SoftwareReset( mModuleAddress );
                    // Blocks the UI thread for one second before the calls below query the module
                    // again.
                    Thread.Sleep( 1000 );

                    // Restores the startup text so that the next heartbeat-mode click sends
                    // Internal.
                    heartbeatModeButton.Text = INTERNAL_HEARTBEAT_TEXT;
                    debugTextBox.Text = string.Empty;
                    outputTextBox.Text = string.Empty;

                    InitSystemParamComboBox();
                    InitServoPositions();

                }
            }
            catch ( Exception exception )
            {
                MessageBox.Show( exception.Message, "Error Performing Software Reset" );

            }
            Cursor = Cursors.Default;
        }

        private void closeButton_Click( object sender, EventArgs e )
        {
            // The stream is closed before the form, so no later command or heartbeat uses it.
            mStream.Close();
            Close();
        }

        private void debugButton_Click( object sender, EventArgs e )
        {
            try
            {
                if ( mSendCommands )
                {
                    byte[] data = null;

                    // Empty text sends null data. Otherwise the text is split on spaces, empty
                    // entries are dropped, and each token is parsed as a decimal byte. Only the
                    // first Packet.MAX_DATA_BYTES tokens are used. For example, "10 20  300" gives
                    // three tokens, and "300" throws OverflowException, so nothing is sent.
                    if ( debugTextBox.Text != string.Empty )
                    {
                        string[] dataStr = debugTextBox.Text.Split(" ".ToCharArray(),
                            StringSplitOptions.RemoveEmptyEntries);

                        int count = (dataStr.Length > Packet.MAX_DATA_BYTES
                            ? Packet.MAX_DATA_BYTES : dataStr.Length);

                        data = new byte[count];

                        for ( int index = 0; index < count; index++ )
                        {
                            data[index] = Convert.ToByte( dataStr[index] );
                        }
                    }

                    byte[] reply = CommandManager.Debug( mModuleAddress, data );

                    if ( reply != null )
                    {
                        StringBuilder builder = new StringBuilder();

                        foreach ( byte b in reply )
                        {
                            builder.Append( b.ToString() );
                            builder.Append( " " );
                        }
                        
                        // The newest reply goes on top. A reply of {1, 2} adds the line "1 2 "
                        // above the earlier output.
                        outputTextBox.Text = builder.ToString() + Environment.NewLine + outputTextBox.Text;
                    }
                }
            }
            catch ( Exception exception )
            {
                MessageBox.Show( exception.Message, "Error Sending Debug Command" );
            }
        }

        #endregion
        #region Servo Events

        private void servoTrackBar_ValueChanged( object sender, EventArgs e )
        {
            try
            {
                TrackBar trackBar = sender as TrackBar;

                // The Tag ("Servo0" to "Servo3") selects both the servo ID and the up-down box to
                // sync.
                ServoIdType servo = (ServoIdType)Enum.Parse( typeof( ServoIdType ),
                    trackBar.Tag as string );

                if ( mSendCommands )
                {
                    // The cast cannot truncate, since the trackbar range is 0 to 255.
                    CommandManager.SetServoPositionAbsolute( mModuleAddress, servo,
                        (byte) trackBar.Value );
                }

                NumericUpDown upDown = null;

                switch ( servo )
                {
                    case ServoIdType.Servo0:
                        upDown = servo0UpDown;
                        break;
                    case ServoIdType.Servo1:
                        upDown = servo1UpDown;
                        break;
                    case ServoIdType.Servo2:
                        upDown = servo2UpDown;
                        break;
                    case ServoIdType.Servo3:
                        upDown = servo3UpDown;
                        break;
                    default:
                        throw new Exception( "Unknown Servo ID" );
                }

                // The up-down handler then finds the trackbar already at this value and leaves it
                // alone, which ends the sync loop.
                upDown.Value = trackBar.Value;
            }
            catch ( Exception exception )
            {
                MessageBox.Show( exception.Message, "Error Setting Servo Position" );
            }
        }

        /// <summary>
        /// Sends nothing itself. It moves the trackbar, and the trackbar handler sends the
        /// position. Unlike that handler, it has no try block, so a bad Tag throws out of the
        /// event.
        /// </summary>
        private void servoUpDown_ValueChanged( object sender, EventArgs e )
        {
            NumericUpDown upDown = sender as NumericUpDown;

            ServoIdType servo = (ServoIdType)Enum.Parse( typeof( ServoIdType ),
                upDown.Tag as string );

            TrackBar trackBar = null;

            switch ( servo )
            {
                case ServoIdType.Servo0:
                    trackBar = servo0TrackBar;
                    break;
                case ServoIdType.Servo1:
                    trackBar = servo1TrackBar;
                    break;
                case ServoIdType.Servo2:
                    trackBar = servo2TrackBar;
                    break;
                case ServoIdType.Servo3:
                    trackBar = servo3TrackBar;
                    break;
                default:
                    throw new Exception( "Unknown Servo ID" );
            }

            // This check stops the trackbar and the up-down box from updating each other
            // endlessly.
            if ( trackBar.Value != (int) upDown.Value )
            {
                trackBar.Value = (int)upDown.Value;
            }
        }

        private void servoConfigButton_Click( object sender, EventArgs e )
        {
            Button button = sender as Button;

            ServoIdType servo = (ServoIdType)Enum.Parse( typeof( ServoIdType ),
                button.Tag as string );

            // ShowDialog blocks until the configuration form is closed, which hides the form
            // without disposing of it, so the using block does.
            using ( ConfigServoForm configServoForm = new ConfigServoForm( mModuleAddress, servo ) )
            {
                configServoForm.ShowDialog();
            }
        }

        private void commitServoSettingsButton_Click( object sender, EventArgs e )
        {
            try
            {
                if ( mSendCommands )
                {
                    CommandManager.SaveServoParameters( mModuleAddress );
                }
            }
            catch ( Exception exception )
            {
                MessageBox.Show( exception.Message, "Error Committing Servo Settings" );
            }
        }
        #endregion
        #region System Params

        private void heartbeatModeButton_Click( object sender, EventArgs e )
        {
            try
            {
                if (mSendCommands)
                {
                    // The mode comes from the current text. "Use Internal Heartbeat" sends
                    // Internal and the text then flips to "Use Link-Dependent Heartbeat". If
                    // SetSystemParameter throws, the text stays unchanged.
                    HeartbeatModeType type = (heartbeatModeButton.Text == INTERNAL_HEARTBEAT_TEXT 
                        ? HeartbeatModeType.Internal : HeartbeatModeType.LinkDependent);

                    CommandManager.SetSystemParameter( mModuleAddress, SystemParameterType.HeartbeatMode,
                        type );

                    heartbeatModeButton.Text = (type == HeartbeatModeType.Internal
                        ? EXTERNAL_HEARTBEAT_TEXT : INTERNAL_HEARTBEAT_TEXT );
                }
            }
            catch ( Exception exception )
            {
                MessageBox.Show( exception.Message, "Error Setting Heartbeat Mode" );
            }
        }

        private void systemParamComboBox_SelectedIndexChanged( object sender, EventArgs e )
        {
            systemParamValueTextBox.Clear();
        }

        private void systemParamGetValueButton_Click( object sender, EventArgs e )
        {
            try
            {
                if ( mSendCommands )
                {
                    // With nothing selected, SelectedItem is null and Enum.Parse throws, which the
                    // catch shows as an error.
                    SystemParameterType type = (SystemParameterType) Enum.Parse( typeof( SystemParameterType ),
                        systemParamComboBox.SelectedItem as string );

                    string value = CommandManager.GetSystemParameter( mModuleAddress, type );

                    systemParamValueTextBox.Text = value;
                }
            }
            catch ( Exception exception )
            {
                MessageBox.Show( exception.Message, "Error Retrieving System Parameters" );
            }
        }

        #endregion
        #region Analog Events

        /// <summary>
        /// The designer sets no Interval, so the Forms timer ticks at its default of 100 ms. Each
        /// tick runs on the UI thread and performs five blocking reads.
        /// </summary>
        private void analogTimer_Tick( object sender, EventArgs e )
        {
            InitA2DValues();
        }

        #endregion
    }
}

/*
 * A window that, when built, connects to a BrainStem module through a Stream, resets the module,
 * and reads the position of servo 0 and the value of analog pin 0. The results go into a multiline
 * text box, as do heartbeat reports. The module address and reply timeout come from configuration.
 * Heartbeat events may fire off the UI thread, so both text-appending methods hand their work to
 * the UI thread with BeginInvoke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

using Bespoke.Robotics.BrainStem;
using Bespoke.Robotics.BrainStem.Configuration;

namespace Bespoke.Robotics.BrainStem.Example
{
    public class MainForm : Form
    {
        /// <summary>
        /// Read once from configuration. Every command this form sends targets this module.
        /// </summary>
        byte mModuleAddress;
        /// <summary>
        /// Shared with CommandManager. Its heartbeat events drive SetHeartBeatText, and Dispose
        /// releases it.
        /// </summary>
        Stream mStream;
        
        public MainForm()
        {
            InitializeComponent();

            try
            {
                mModuleAddress = Configuration.Configuration.BrainStem.ModuleAddress;
                mStream = new Stream();
                // The handler is attached before Open, so heartbeats that arrive as soon as the
                // stream opens are not missed.
                mStream.HeartbeatReceived += new HeartbeatReceivedEventHandler(mStream_HeartbeatReceived);
                mStream.Open();

                // CommandManager gets the stream and reply timeout here, before the reset and
                // reads below send any command.
                CommandManager.Init(mStream, Configuration.Configuration.BrainStem.CommandReplyTimeout);
                CommandManager.SoftwareReset(mModuleAddress);

                // wait until module has restarted
                Thread.Sleep(1000);

                // retrieve servo 0 position
                byte servoPosition = CommandManager.GetServoPosition(mModuleAddress, ServoIdType.Servo0);
                SetOutputText("Servo Position: " + servoPosition + Environment.NewLine);

                // retrieve analog pin 0 value
                int analogValue = CommandManager.ReadA2DInput(this.mModuleAddress, AnalogToDigitalIoPinType.Pin0, true, false);
                SetOutputText("Analog Value: " + analogValue + Environment.NewLine);
            }
            catch(Exception ex)
            {
                // Any failure in opening, reset or reads skips the remaining steps, but the form
                // is still shown.
                MessageBox.Show(ex.Message);
            }
        }
        
        void mStream_HeartbeatReceived(object sender, HeartbeatEventsArgs e)
        {
            // Any heartbeat type other than StemToHostUp is shown as Down.
            bool up = (e.HeartbeatType == HeartbeatType.StemToHostUp);
            SetHeartBeatText(up);
        }

        delegate void SetOutputTextHandler(string output);
        private void SetOutputText(string output)
        {
            try
            {
                // Off the UI thread, the call is posted back to this method without waiting. The
                // repeated call then runs on the UI thread and takes the else branch.
                if (this.mOutputTextBox.InvokeRequired)
                {
                    SetOutputTextHandler d = new SetOutputTextHandler(SetOutputText);
                    this.BeginInvoke(d, output);
                }
                else
                {
                    this.mOutputTextBox.Text += output;
                    // Puts the caret at the end of the text and scrolls there, so the newest line
                    // stays visible.
                    this.mOutputTextBox.SelectionStart = this.mOutputTextBox.Text.Length;
                    this.mOutputTextBox.ScrollToCaret();
                }
            }
            catch (Exception ex)
            {
                // Errors go only to debug output, so a lost line never stops the caller.
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
        }

        delegate void SetHeartbeatTextHandler(bool up);
        private void SetHeartBeatText(bool up)
        {
            try
            {
                // Uses the same marshaling pattern as SetOutputText.
                if (this.mOutputTextBox.InvokeRequired)
                {
                    SetHeartbeatTextHandler d = new SetHeartbeatTextHandler(SetHeartBeatText);
                    this.BeginInvoke(d, up);
                }
                else
                {
                    this.mOutputTextBox.Text += string.Format("Heartbeat: {0}{1}", up ? "Up" : "Down", Environment.NewLine);
                    this.mOutputTextBox.SelectionStart = this.mOutputTextBox.Text.Length;
                    this.mOutputTextBox.ScrollToCaret();
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Closes the serial port that the constructor opened.
            if (disposing && (mStream != null))
            {
                mStream.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mOutputTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mOutputTextBox
            // 
            this.mOutputTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mOutputTextBox.Location = new System.Drawing.Point(0, 0);
            this.mOutputTextBox.Multiline = true;
            this.mOutputTextBox.Name = "mOutputTextBox";
            this.mOutputTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.mOutputTextBox.Size = new System.Drawing.Size(292, 266);
            this.mOutputTextBox.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.mOutputTextBox);
            this.Name = "MainForm";
            this.Text = "BrainStem.NET Example";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// The only control on the form. It fills the window and collects all output.
        /// </summary>
        private System.Windows.Forms.TextBox mOutputTextBox;
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}

/*
 * Reads one servo's configuration and motion settings from the module through CommandManager,
 * shows them in the dialog's controls, then sends every later control change straight back to the
 * module. Commands are sent only after loading succeeds, which mSendCommands tracks. If loading
 * fails, the error is shown and every input control is disabled.
 */
using System;
using System.Windows.Forms;

namespace Bespoke.Robotics.BrainStem.TestHarness
{
   public partial class ConfigServoForm : Form
   {
      private const int MIN_SPEED = ServoConfiguration.MIN_SERVO_SPEED;
      private const int MAX_SPEED = ServoConfiguration.MAX_SERVO_SPEED;

      /// <summary>
      /// Stays false while Load fills the controls, because setting Checked and SelectedIndex there
      /// raises the change handlers, which would otherwise echo the values back to the module.
      /// </summary>
      private bool mSendCommands;
      private byte mModuleAddress;
      private ServoIdType mServoId;
      private ServoConfiguration mServoConfiguration;

      public ConfigServoForm(byte iicAddress, ServoIdType servoId)
      {
         InitializeComponent();

         mModuleAddress = iicAddress;
         mServoId = servoId;
      }

      private void ConfigServoForm_Load(object sender, EventArgs e)
      {
         byte offset, range;

         try
         {
            mServoConfiguration = CommandManager.GetServoConfiguration(mModuleAddress, mServoId);
            CommandManager.GetServoMotion(mModuleAddress, mServoId, out offset, out range);

            // Items are boxed ints in ascending order, which the SelectedSpeed getter unboxes.
            for (int i = MIN_SPEED; i <= MAX_SPEED; i++)
            {
               speedComboBox.Items.Add(i);
            }

            this.Text = String.Format("Configure Servo {0}", (byte)mServoId);
            SelectedSpeed = mServoConfiguration.Speed;
            enabledCheckBox.Checked = mServoConfiguration.Enabled;
            reverseCheckBox.Checked = mServoConfiguration.Inverted;
            // TrackBar throws ArgumentOutOfRangeException for values outside Minimum..Maximum
            // (0–70 for offset, 1–70 for range), so such a value lands in the catch below.
            offsetTrackBar.Value = offset;
            rangeTrackBar.Value = range;

            mSendCommands = true;
         }
         catch (Exception ex)
         {
            MessageBox.Show(ex.Message, "Error Loading Servo Configuration");
            enabledCheckBox.Enabled = false;
            reverseCheckBox.Enabled = false;
            speedComboBox.Enabled = false;
            offsetTrackBar.Enabled = false;
            rangeTrackBar.Enabled = false;
            okButton.Enabled = false;
         }
      }

      public int SelectedSpeed
      {
         // With nothing selected, SelectedItem is null and unboxing it throws.
         get { return (int)speedComboBox.SelectedItem; }
         set
         {
            if ((value < MIN_SPEED) || (value > MAX_SPEED))
            {
               throw new ArgumentOutOfRangeException("value", value, String.Format("Valid range between {0}-{1}", MIN_SPEED, MAX_SPEED));
            }
            speedComboBox.SelectedIndex = value;
         }
      }

      private void configTrackBar_Scroll(object sender, EventArgs e)
      {
         try
         {
            if (mSendCommands)
            {
               // Both track bars stop at 70, so these casts to byte never wrap.
               byte offset = (byte)offsetTrackBar.Value;
               byte range = (byte)rangeTrackBar.Value;
               CommandManager.ConfigureServoMotion(mModuleAddress, mServoId, offset, range);
            }
         }
         catch (Exception ex)
         {
            MessageBox.Show(ex.Message, "Error Setting Servo Motion");
         }
      }

      private void checkBox_CheckedChanged(object sender, EventArgs e)
      {
         try
         {
            if (mSendCommands)
            {
               // Shared by both check boxes and the speed combo box, so every change resends the
               // whole configuration.
               CommandManager.ConfigureServo(mModuleAddress, new ServoConfiguration(mServoId, enabledCheckBox.Checked, reverseCheckBox.Checked, (byte)SelectedSpeed));
            }
         }
         catch (Exception ex)
         {
            MessageBox.Show(ex.Message, "Error Setting Servo Configuration");
         }
      }
   }
}

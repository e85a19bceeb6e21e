/*
 * Builds MainForm, which queries the module in its constructor, then runs it.
 */
using System;
using System.Windows.Forms;

namespace Bespoke.Robotics.BrainStem.Example
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}

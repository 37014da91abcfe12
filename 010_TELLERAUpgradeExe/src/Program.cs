/*
 * Runs the TELLERAUpgrade form on an STA thread until it closes, which ends the process.
 */
using System;
using System.Windows.Forms;

namespace TELLERAUpgradeExe {
  class Program {
    [STAThread]
    static void Main() {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new TELLERAUpgrade());
    }
  }
}

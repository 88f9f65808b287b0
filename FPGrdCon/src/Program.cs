/*
 * Starts the accounting grade registration application: names it, selects the accounting module
 * and runs MainForm.
 */
using System;
using System.Windows.Forms;
using WK.Radar;
using WK.Radar.Windows;

namespace FPGrdCon
{
    public sealed class EntryPoint
    {
        [STAThread]
        public static void Main()
        {
            RadarWinApp app = new RadarWinApp();
            app.Nome = "Cadastro de Grades Contábeis";
            RadarInstance.Modulo = Modulo.Contabilidade;
            app.Run(typeof(MainForm));
        }
    }
}

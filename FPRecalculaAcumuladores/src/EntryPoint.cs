/*
 * Names the application, selects Modulo.Folha as the current module and runs MainForm through
 * RadarWinApp.
 */
using System;
using WK.Radar;
using WK.Radar.Windows;

namespace FPRecalculaAcumuladores
{
    public sealed class EntryPoint
    {
        [STAThread]
        public static void Main()
        {
            RadarWinApp app = new RadarWinApp();
            app.Nome = "Recálculo de Acumuladores";
            RadarInstance.Modulo = Modulo.Folha;
            app.Run(typeof(MainForm));
        }
    }
}

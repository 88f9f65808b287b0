/*
 * Starts the desktop application: it sets the RadarWinApp title and name, marks the running module
 * as FPE, and then runs MainForm.
 */
using System;
using System.Windows.Forms;

using WK.Windows;
using WK.Radar;
using WK.Radar.Windows;

namespace FPEProg
{ 
	public class EntryPoint
	{ 
	    [STAThread]
		public static void Main() 
		{ 
			RadarWinApp w = new RadarWinApp();
			
			w.Titulo = "Cadastro de Eventos Programados Individuais";
			w.Nome = "Eventos Programados Individuais";

            RadarInstance.Modulo = Modulo.FPE;

			w.Run(typeof(MainForm));
			
		}
	}
}

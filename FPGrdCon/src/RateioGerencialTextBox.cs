/*
 * A management-account text box whose own extended-button click does nothing, leaving the action
 * to its host.
 */
using System;
using WK.Radar.Windows;
using System.Windows.Forms;

namespace FPGrdCon
{
    internal class RateioGerencialTextBox: ContaGerencialTextBox
    {
        protected override void BotaoEstendido_Click(object sender, EventArgs e)
        {
        }
    }
}

/*
 * Hosts two docked text boxes in one user control: a decimal box for plain values, percentages and
 * days, and a masked box for days, hours and minutes, with only one visible at a time. The To*
 * methods pick a mode, show the matching box, reset the other and record the mode in
 * tipoValorRegra. They then refresh the optional description label. The Valor property reads and
 * writes through whichever box that mode selects, and entering or left-clicking the control moves
 * focus to the visible box.
 */
using ELDETEC = WK;
namespace FPEProg.WinControls
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ELDETEC.Windows.Forms;
    using ELDETEC.Radar.Folha.Objetos;

    public class ValorRegraControl : ELDETEC.Windows.Forms.WKUserControl
    {
        /// <summary>
        /// Holds every non-hour mode (Valor, Percentual, Dias, Nenhum); its decimal places and
        /// value type are changed by each To* call except ToHoras.
        /// </summary>
        private ELDETEC.Windows.Forms.WKValorTextBox wkValorTextBox;
        /// <summary>
        /// Masked as "000:00"; it is used only in Horas mode and reset to Hora.MinValue whenever
        /// another mode is chosen.
        /// </summary>
        private ELDETEC.Windows.Forms.HoraTextBox horaTextBox;
        private System.ComponentModel.Container components = null;

        #region smart text
        Label descricaoLabel = null;

        /// <summary>
        /// Read-only; it changes only through the To* methods, so the caller must pick a mode
        /// before Valor means anything specific.
        /// </summary>
        public ELDETEC.Radar.Folha.Objetos.TipoValorRegra TipoValor
        {
            get
            {
                return this.tipoValorRegra;
            }
        }

        /// <summary>
        /// Routes through GetValor and SetValor, which choose the hour box or the decimal box by
        /// the current mode, not by which box is visible.
        /// </summary>
        public decimal Valor
        {
            get
            {
                return GetValor();
            }
            set
            {
                SetValor( value );
            }
        }

        [DefaultValue(null), Description( "O Label que fica à direita do ValorRegraControl, mostrando o tipo d valor q eh mostrado nele" )]
        public Label DescricaoLabel
        {
            get
            {
                return descricaoLabel;
            }
            // Assigning the label does not refresh its text; it is only updated on the next To*
            // call, so set it before choosing a mode.
            set
            {
                descricaoLabel = value;
            }
        }
        #endregion

        #region properties
        /// <summary>
        /// Starts as Nenhum, matching the constructor, which leaves the decimal box visible with
        /// the hour box hidden.
        /// </summary>
        ELDETEC.Radar.Folha.Objetos.TipoValorRegra tipoValorRegra = ELDETEC.Radar.Folha.Objetos.TipoValorRegra.Nenhum;
        #endregion

        public ValorRegraControl()
        {
            // If DesignMode were true here, InitializeComponent would not run and both text box
            // fields would stay null, so any later To* call would throw.
            if ( !this.DesignMode )
            {
                // On the next line, the inner assignment evaluates to true, so the decimal box is
                // shown and the hour box hidden in one statement.
                InitializeComponent();

                // Esconde o TextBox de hora
                this.horaTextBox.Visible = !( this.wkValorTextBox.Visible = true );
                this.wkValorTextBox.TipoValor = ELDETEC.TipoValor.Valor;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );

            GC.Collect( GC.MaxGeneration );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValorRegraControl));
            this.wkValorTextBox = new ELDETEC.Windows.Forms.WKValorTextBox();
            this.horaTextBox = new ELDETEC.Windows.Forms.HoraTextBox();
            this.SuspendLayout();
            // 
            // wkValorTextBox
            //
            this.wkValorTextBox.CasasDecimais = ((System.Byte)(2));
            this.wkValorTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wkValorTextBox.Location = new System.Drawing.Point(0, 0);
            this.wkValorTextBox.MaximoInteiros = 14;
            this.wkValorTextBox.MaxLength = 28;
            this.wkValorTextBox.Name = "wkValorTextBox";
            this.wkValorTextBox.Size = new System.Drawing.Size(110, 20);
            this.wkValorTextBox.TabIndex = 0;
            this.wkValorTextBox.Text = "0,00";
            this.wkValorTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.wkValorTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.wkValorTextBox_MouseDown);
            // 
            // horaTextBox
            // 
            this.horaTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.horaTextBox.Location = new System.Drawing.Point(0, 0);
            this.horaTextBox.Mask = "000:00";
            this.horaTextBox.Name = "horaTextBox";
            this.horaTextBox.PromptChar = '0';
            this.horaTextBox.Size = new System.Drawing.Size(110, 20);
            this.horaTextBox.TabIndex = 1;
            this.horaTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.horaTextBox.Tipo = ELDETEC.Windows.Forms.TipoHoraTextBox.DiasHorasMinutos;
            // 
            // ValorRegraControl
            // 
            this.Controls.Add(this.horaTextBox);
            this.Controls.Add(this.wkValorTextBox);
            this.Name = "ValorRegraControl";
            this.Size = new System.Drawing.Size(110, 23);
            this.Enter += new System.EventHandler(this.ValorRegraControl_Enter);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region métodos
        public void ToHoras()
        {
            // Each ToHoras overload funnels into the Hora overload: no argument gives
            // Hora.MinValue, and a decimal goes through Conversao.ParaHora first.
            ToHoras( ELDETEC.Hora.MinValue );
        }

        public void ToHoras( decimal hora )
        {
            ToHoras( ELDETEC.Conversao.ParaHora( hora ) );
        }

        public void ToHoras( ELDETEC.Hora hora )
        {
            // Only the text is reset, so the decimal box keeps whatever TipoValor and
            // CasasDecimais the previous mode set; after ToDias it still has 0 decimals. The
            // statement after the next comment shows the hour box and hides the decimal box,
            // because the inner assignment yields false.
            this.wkValorTextBox.Text = "0,00";

            // Mostra o TextBox d Hora, esconde o q contém valores
            this.horaTextBox.Visible = !( this.wkValorTextBox.Visible = false );

            // Seta o valor default do controle d Hora
            this.horaTextBox.HoraValue = hora;

            this.tipoValorRegra = ELDETEC.Radar.Folha.Objetos.TipoValorRegra.Horas;

            UpdateLabelText();
        }

        public void ToDias()
        {
            ToDias( 0m );
        }

        public void ToDias( decimal dias )
        {
            // The same chained assignment as in the constructor: the decimal box becomes visible
            // and the hour box hidden.
            this.horaTextBox.Visible = !( this.wkValorTextBox.Visible = true );

            this.wkValorTextBox.TipoValor = ELDETEC.TipoValor.Valor;
            // Days are whole numbers; decimals are set before Valor so the value is written under
            // the new settings.
            this.wkValorTextBox.CasasDecimais = 0;
            this.wkValorTextBox.Valor = dias;
            // Clears the hidden hour box so no stale time remains from an earlier Horas mode.
            this.horaTextBox.HoraValue = ELDETEC.Hora.MinValue;

            this.tipoValorRegra = ELDETEC.Radar.Folha.Objetos.TipoValorRegra.Dias;

            UpdateLabelText();
        }

        public void ToPercentual()
        {
            ToPercentual( 0 );
        }

        public void ToPercentual( decimal percentual )
        {
            this.horaTextBox.Visible = !( this.wkValorTextBox.Visible = true );

            this.wkValorTextBox.TipoValor = ELDETEC.TipoValor.Percentual;
            this.wkValorTextBox.CasasDecimais = 2;
            this.wkValorTextBox.Valor = percentual;
            this.horaTextBox.HoraValue = ELDETEC.Hora.MinValue;

            this.tipoValorRegra = ELDETEC.Radar.Folha.Objetos.TipoValorRegra.Percentual;

            UpdateLabelText();
        }

        public void ToValor()
        {
            ToValor( 0 );
        }

        public void ToValor( decimal valor )
        {
            this.horaTextBox.Visible = !( this.wkValorTextBox.Visible = true );

            this.wkValorTextBox.TipoValor = ELDETEC.TipoValor.Valor;
            this.wkValorTextBox.CasasDecimais = 2;
            this.wkValorTextBox.Valor = valor;
            this.horaTextBox.HoraValue = ELDETEC.Hora.MinValue;

            this.tipoValorRegra = ELDETEC.Radar.Folha.Objetos.TipoValorRegra.Valor;

            UpdateLabelText();
        }

        public void ToNenhum()
        {
            this.horaTextBox.Visible = !( this.wkValorTextBox.Visible = true );

            this.wkValorTextBox.TipoValor = ELDETEC.TipoValor.Valor;
            this.wkValorTextBox.CasasDecimais = 2;
            this.wkValorTextBox.Valor = 0;
            this.horaTextBox.HoraValue = ELDETEC.Hora.MinValue;

            this.tipoValorRegra = ELDETEC.Radar.Folha.Objetos.TipoValorRegra.Nenhum;

            UpdateLabelText();
        }

        private void SetValor( decimal valor )
        {
            // In Horas mode a decimal is converted with Conversao.ParaHora; every other mode,
            // including Nenhum, writes straight into the decimal box.
            if ( this.tipoValorRegra == ELDETEC.Radar.Folha.Objetos.TipoValorRegra.Horas )
                this.horaTextBox.HoraValue = ELDETEC.Conversao.ParaHora( valor );
            else
                this.wkValorTextBox.Valor = valor;
        }

        private decimal GetValor()
        {
            // Mirrors SetValor, converting the hour box back with Conversao.ParaDecimal so callers
            // always see a decimal whatever the mode.
            if ( this.tipoValorRegra == ELDETEC.Radar.Folha.Objetos.TipoValorRegra.Horas )
                return ELDETEC.Conversao.ParaDecimal( this.horaTextBox.HoraValue );
            else
                return this.wkValorTextBox.Valor;
        }
        #endregion

        private void ValorRegraControl_Enter( object sender, System.EventArgs e )
        {
            // Redirects focus from the container to whichever box is visible, using a new DataForm
            // instance only to call SetFocusIn.
            if ( this.horaTextBox.Visible )
                new ELDETEC.Windows.Forms.DataForm().SetFocusIn( this.horaTextBox );
            else
                new ELDETEC.Windows.Forms.DataForm().SetFocusIn( this.wkValorTextBox );
        }

        private void wkValorTextBox_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
        {
            // Only the left button redirects focus; other buttons leave focus handling to the text
            // box itself.
            if ( e.Button == System.Windows.Forms.MouseButtons.Left )
            {
                if ( this.horaTextBox.Visible )
                    new ELDETEC.Windows.Forms.DataForm().SetFocusIn( this.horaTextBox );
                else
                    new ELDETEC.Windows.Forms.DataForm().SetFocusIn( this.wkValorTextBox );
            }
        }

        /// <summary>
        /// Atualiza o Label, indicando o tipo de Valor pode ser colocado no controle.
        /// </summary>
        protected virtual void UpdateLabelText()
        {
            // Without a label nothing happens; any unlisted mode, such as Nenhum, blanks the text.
            if ( this.descricaoLabel != null )
            {
                if ( this.tipoValorRegra == ELDETEC.Radar.Folha.Objetos.TipoValorRegra.Valor )
                    descricaoLabel.Text = "valor";
                else if ( this.tipoValorRegra == ELDETEC.Radar.Folha.Objetos.TipoValorRegra.Horas )
                    descricaoLabel.Text = "horas";
                else if( this.tipoValorRegra == ELDETEC.Radar.Folha.Objetos.TipoValorRegra.Percentual )
                    descricaoLabel.Text = "percentual";
                else if( this.tipoValorRegra == ELDETEC.Radar.Folha.Objetos.TipoValorRegra.Dias )
                    descricaoLabel.Text = "dias";
                else
                    descricaoLabel.Text = "";
            }
        }
    }
}

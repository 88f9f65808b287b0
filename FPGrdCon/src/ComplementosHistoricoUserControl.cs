/*
 * Shows up to three selectors for the complement types of a history entry and turns their choices
 * into an array. AtualizaCombos must run first: it decides how many selectors are enabled, one per
 * entry of the array it gets, and what kind of value each one offers. Setting Complementos copies
 * the array into the enabled selectors. Reading Complementos rebuilds the array from the enabled
 * selectors, so the field only caches the last read or write.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WK.Radar;
using WK.Radar.Folha.Biz;
using WK.Radar.Folha.Objetos;
using WK.Radar.Folha.Windows;
using WK.Windows;
using WK.Windows.Forms;
using WK.Radar.Objetos;
using WK.Radar.Biz;

namespace FPGrdCon
{
	[ToolboxBitmap(typeof(UserControl))]
	internal sealed class ComplementosHistoricoUserControl : WK.Windows.Forms.DataUserControl
	{
		#region Membros
		private WK.Radar.Objetos.Historico historico;

        private WK.Radar.Folha.Windows.TipoComplementoContabilizacaoComboBox tipoComplementoContabilizacaoComboBox3;
        private WK.Radar.Folha.Windows.TipoComplementoContabilizacaoComboBox tipoComplementoContabilizacaoComboBox2;
        private WK.Radar.Folha.Windows.TipoComplementoContabilizacaoComboBox tipoComplementoContabilizacaoComboBox1;
        /// <summary>
        /// Last array set or read; AtualizaCombos resets it to null so the next assignment counts
        /// as a change.
        /// </summary>
        private TipoComplementoContabilizacao[] complementos;
        private System.ComponentModel.Container components = null;
		#endregion

		#region Propriedades
		[Description("Gets or Sets the object Historico in this control")]
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WK.Radar.Objetos.Historico Historico
		{
            get 
            {
                return this.historico; 
            }
            set
            {
                this.historico = value;
            }
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Description("Gets or Sets the TipoComplementoContabilizacao[] in this control")]
        public TipoComplementoContabilizacao[] Complementos
        {
            get
            {
                // The value is rebuilt from the selectors on every read, so changes the user made
                // in the selectors since the last set are included.
                this.RecuperarRegistro();
                return this.complementos;
            }
            set
            {
                // Compares references only: assigning the same array instance again does not
                // refresh the selectors, but a new array with equal contents does.
                if (value != this.complementos)
                {
                    this.complementos = value;
                    this.MostrarRegistro();
                }
            }
        }

		#endregion

		#region Construtores
		public ComplementosHistoricoUserControl() : base()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
        }
		#endregion

        #region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tipoComplementoContabilizacaoComboBox3 = new WK.Radar.Folha.Windows.TipoComplementoContabilizacaoComboBox();
            this.tipoComplementoContabilizacaoComboBox2 = new WK.Radar.Folha.Windows.TipoComplementoContabilizacaoComboBox();
            this.tipoComplementoContabilizacaoComboBox1 = new WK.Radar.Folha.Windows.TipoComplementoContabilizacaoComboBox();
            this.SuspendLayout();
            // 
            // tipoComplementoContabilizacaoComboBox3
            // 
            this.tipoComplementoContabilizacaoComboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tipoComplementoContabilizacaoComboBox3.Enabled = false;
            this.tipoComplementoContabilizacaoComboBox3.Filtro = new string[0];
            this.tipoComplementoContabilizacaoComboBox3.Location = new System.Drawing.Point(303, 0);
            this.tipoComplementoContabilizacaoComboBox3.Name = "tipoComplementoContabilizacaoComboBox3";
            this.tipoComplementoContabilizacaoComboBox3.Size = new System.Drawing.Size(147, 21);
            this.tipoComplementoContabilizacaoComboBox3.TabIndex = 2;
            // 
            // tipoComplementoContabilizacaoComboBox2
            // 
            this.tipoComplementoContabilizacaoComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tipoComplementoContabilizacaoComboBox2.Enabled = false;
            this.tipoComplementoContabilizacaoComboBox2.Filtro = new string[0];
            this.tipoComplementoContabilizacaoComboBox2.Location = new System.Drawing.Point(150, 0);
            this.tipoComplementoContabilizacaoComboBox2.Name = "tipoComplementoContabilizacaoComboBox2";
            this.tipoComplementoContabilizacaoComboBox2.Size = new System.Drawing.Size(148, 21);
            this.tipoComplementoContabilizacaoComboBox2.TabIndex = 1;
            // 
            // tipoComplementoContabilizacaoComboBox1
            // 
            this.tipoComplementoContabilizacaoComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tipoComplementoContabilizacaoComboBox1.Enabled = false;
            this.tipoComplementoContabilizacaoComboBox1.Filtro = new string[0];
            this.tipoComplementoContabilizacaoComboBox1.Name = "tipoComplementoContabilizacaoComboBox1";
            this.tipoComplementoContabilizacaoComboBox1.Size = new System.Drawing.Size(145, 21);
            this.tipoComplementoContabilizacaoComboBox1.TabIndex = 0;
            // 
            // ComplementosHistoricoUserControl
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tipoComplementoContabilizacaoComboBox3,
            this.tipoComplementoContabilizacaoComboBox2,
            this.tipoComplementoContabilizacaoComboBox1});
            this.Name = "ComplementosHistoricoUserControl";
            this.Size = new System.Drawing.Size(450, 21);
            this.ResumeLayout(false);

		}
		#endregion

        public void AtualizaCombos()
        {
            this.AtualizaCombos(null);
        }

        /// <summary>
        /// Enables one selector per element of tiposComplementos, in order, up to three; extra
        /// elements are ignored. A null or empty array disables all three and sets each to
        /// TipoComplementoHistorico.Nao.
        /// </summary>
        public void AtualizaCombos(TipoComplementoHistorico[] tiposComplementos)
        {
            // Clearing the cache here means an assignment that follows always reaches
            // MostrarRegistro, even with the array set earlier.
            this.complementos = null;

            // Example: an array of two types enables selectors 1 and 2 with those types, and
            // selector 3 is disabled with Nao.
            if ((tiposComplementos != null) && (tiposComplementos.Length > 0))
            {
                this.tipoComplementoContabilizacaoComboBox1.Enabled = true;
                this.tipoComplementoContabilizacaoComboBox1.TipoDeValorParaMostrar = tiposComplementos[0];
            }
            else
            {
                this.tipoComplementoContabilizacaoComboBox1.Enabled = false;
                this.tipoComplementoContabilizacaoComboBox1.TipoDeValorParaMostrar = TipoComplementoHistorico.Nao;
            }

            if ((tiposComplementos != null) && (tiposComplementos.Length > 1))
            {
                this.tipoComplementoContabilizacaoComboBox2.Enabled = true;
                this.tipoComplementoContabilizacaoComboBox2.TipoDeValorParaMostrar = tiposComplementos[1];
            }
            else
            {
                this.tipoComplementoContabilizacaoComboBox2.Enabled = false;
                this.tipoComplementoContabilizacaoComboBox2.TipoDeValorParaMostrar = TipoComplementoHistorico.Nao;
            }

            if ((tiposComplementos != null) && (tiposComplementos.Length > 2))
            {
                this.tipoComplementoContabilizacaoComboBox3.Enabled = true;
                this.tipoComplementoContabilizacaoComboBox3.TipoDeValorParaMostrar = tiposComplementos[2];
            }
            else
            {
                this.tipoComplementoContabilizacaoComboBox3.Enabled = false;
                this.tipoComplementoContabilizacaoComboBox3.TipoDeValorParaMostrar = TipoComplementoHistorico.Nao;
            }
        }

        /// <summary>
        /// Takes selections only from enabled selectors that have a value, packing them without
        /// gaps. If selector 1 is empty and selector 2 holds X, the result is [X], so X moves to
        /// index 0.
        /// </summary>
        private void RecuperarRegistro()
        {
            ArrayList lista = new ArrayList(3);

            if (this.tipoComplementoContabilizacaoComboBox1.Enabled && this.tipoComplementoContabilizacaoComboBox1.SelectedEnumValue != null)
                lista.Add(this.tipoComplementoContabilizacaoComboBox1.SelectedEnumValue);

            if (this.tipoComplementoContabilizacaoComboBox2.Enabled && this.tipoComplementoContabilizacaoComboBox2.SelectedEnumValue != null)
                lista.Add(this.tipoComplementoContabilizacaoComboBox2.SelectedEnumValue);

            if (this.tipoComplementoContabilizacaoComboBox3.Enabled && this.tipoComplementoContabilizacaoComboBox3.SelectedEnumValue != null)
                lista.Add(this.tipoComplementoContabilizacaoComboBox3.SelectedEnumValue);

            // No selection at all gives null, not an empty array.
            if (lista.Count > 0)
                this.complementos = (TipoComplementoContabilizacao[])lista.ToArray(typeof(TipoComplementoContabilizacao));
            else
                this.complementos = null;
        }

        private void MostrarRegistro()
        {
            // With a null or empty array the selectors are left as they were, so a later read can
            // still return their old choices.
            if ((this.complementos == null) || (this.complementos.Length == 0))
                return;

            // Disabled selectors are skipped. With two enabled selectors and an array [A, B, C],
            // only A and B are shown, and C is dropped on the next read.
            if (this.tipoComplementoContabilizacaoComboBox1.Enabled && (this.complementos.Length > 0))
                this.tipoComplementoContabilizacaoComboBox1.SelectedEnumValue = this.complementos[0];

            if (this.tipoComplementoContabilizacaoComboBox2.Enabled && (this.complementos.Length > 1))
                this.tipoComplementoContabilizacaoComboBox2.SelectedEnumValue = this.complementos[1];

            if (this.tipoComplementoContabilizacaoComboBox3.Enabled && (this.complementos.Length > 2))
                this.tipoComplementoContabilizacaoComboBox3.SelectedEnumValue = this.complementos[2];
        }
    }
}

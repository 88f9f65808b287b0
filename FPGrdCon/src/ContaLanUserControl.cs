/*
 * Lets the user pick an accounting account and the management accounts it is split across, then
 * returns both as one ContaLancamentoGradeContabil. Choosing an account, or changing the branch,
 * looks up the account's accounting-to-management relationships by classification and clears the
 * current splits. OnRateiosChanged then syncs the management text box with the relationships and
 * splits. The extended button opens a dialog for editing several splits at once, and this control
 * attaches that handler itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using WK.Radar.Objetos;
using WK.Radar.Biz;
using WK.Windows.Forms;
using WK.Radar.Folha.Objetos;

namespace FPGrdCon
{
	[ToolboxBitmap(typeof(UserControl))]
	internal sealed class ContaLanUserControl : DataUserControl
	{
        #region Membros
        private TipoRateioContabil tipoRateio;
        /// <summary>
        /// Relationships for the current account classification and branch; null when no account is
        /// selected.
        /// </summary>
        private RelacionamentoContabilGerencialCollection relacionamentos;
        private ushort idFilial;
        #endregion

        #region Controles
        private System.Windows.Forms.Label descContaLabel;
        private WK.Radar.Windows.PlanoContabilTextBox contaTextBox;
        private System.Windows.Forms.Label descGerencialLabel;
        private System.Windows.Forms.Label label1;
        private FPGrdCon.RateioGerencialTextBox gerencialTextBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.ComponentModel.Container components = null;
        #endregion

        #region Propriedades
        public TipoRateioContabil TipoRateio
        {
            get { return tipoRateio; }
            set 
            { 
                // Only stored here and passed to the split dialog.
                tipoRateio = value;
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ushort IdFilial
        {
            get { return idFilial; }
            set
            {
                if (value != idFilial)
                {
                    idFilial = value;

                    // Relationships depend on the branch, so the lookup is forced even if the
                    // account classification has not changed.
                    UpdateRelacionamentos(true);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WK.Radar.Biz.PlanoContabilBiz PlanoContabilBiz
        {
            get { return contaTextBox.PlanoContabilBiz; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContaLancamentoGradeContabil Conta
        {
            get
            {
                ContaLancamentoGradeContabil c = new ContaLancamentoGradeContabil();
                c.Id = contaTextBox.IdConta;

                // A management id typed in the box wins: it becomes a single 100% split, and any
                // list of splits is ignored. If the id is 0, the splits from the dialog or from
                // the last assignment are used.
                if (gerencialTextBox.IdContaGerencial != 0)
                {
                    RateioGerencial r = new RateioGerencial();
                    r.IdContaGerencial = gerencialTextBox.IdContaGerencial;
                    r.Relacionamento = (ushort)TipoRelacionamentoContabilGerencial.UmPara100;
                    r.Percentual = 100;

                    c.AdicionaRateio(r);
                }
                else
                    c.AdicionaRateios(this.rateiosGerenciais.ToArray());

                return c;
            }
            set
            {
                if (null == value)
                {
                    // Null clears the account and forces a refresh, which empties the split list.
                    contaTextBox.IdConta = 0;
                    UpdateRelacionamentos(true);
                }
                else
                {
                    contaTextBox.IdConta = value.Id;

                    // Must run before the splits are loaded: UpdateRelacionamentos clears
                    // rateiosGerenciais whenever the classification changes, and it would wipe the
                    // splits just copied in.
                    UpdateRelacionamentos(false);

                    rateiosGerenciais.Clear();
                    rateiosGerenciais.AddRange(value.GetRateios());                    
                    OnRateiosChanged();
                }
            }
        }
        #endregion

        #region Campos
        private List<RateioGerencial> rateiosGerenciais = new List<RateioGerencial>();
        /// <summary>
        /// Starts empty, so while no account is chosen an unforced update returns early without a
        /// lookup.
        /// </summary>
        private string classificacaoContaAnterior = "";
        #endregion

		#region Construtores
		public ContaLanUserControl() : base()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

            // The text box's own click handler does nothing, so this subscription is what makes
            // the button open the split dialog.
            if (gerencialTextBox.BotaoEstendido != null)
                gerencialTextBox.BotaoEstendido.Click += new EventHandler(gerencialTextBox_BotaoEstendido_Click);
        }
		#endregion

        #region Dispose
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
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.descContaLabel = new System.Windows.Forms.Label();
            this.contaTextBox = new WK.Radar.Windows.PlanoContabilTextBox();
            this.descGerencialLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gerencialTextBox = new FPGrdCon.RateioGerencialTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // descContaLabel
            // 
            this.descContaLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.descContaLabel.Location = new System.Drawing.Point(77, 3);
            this.descContaLabel.Name = "descContaLabel";
            this.descContaLabel.Size = new System.Drawing.Size(265, 13);
            this.descContaLabel.TabIndex = 1;
            // 
            // contaTextBox
            // 
            this.contaTextBox.DescricaoLabel = this.descContaLabel;
            this.contaTextBox.GeneroMasculino = true;
            this.contaTextBox.Location = new System.Drawing.Point(0, 0);
            this.contaTextBox.Name = "contaTextBox";
            this.contaTextBox.ObjetosSelecionados = null;
            this.contaTextBox.Size = new System.Drawing.Size(71, 20);
            this.contaTextBox.TabIndex = 0;
            this.contaTextBox.RegistroChanged += new System.EventHandler(this.contaTextBox_RegistroChanged);
            // 
            // descGerencialLabel
            // 
            this.descGerencialLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.descGerencialLabel.Location = new System.Drawing.Point(156, 3);
            this.descGerencialLabel.Name = "descGerencialLabel";
            this.descGerencialLabel.Size = new System.Drawing.Size(186, 13);
            this.descGerencialLabel.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Gerencial:";
            // 
            // gerencialTextBox
            // 
            this.gerencialTextBox.DescricaoLabel = this.descGerencialLabel;
            this.gerencialTextBox.GeneroMasculino = true;
            this.gerencialTextBox.Location = new System.Drawing.Point(64, 0);
            this.gerencialTextBox.Name = "gerencialTextBox";
            this.gerencialTextBox.ObjetosSelecionados = null;
            this.gerencialTextBox.Size = new System.Drawing.Size(71, 20);
            this.gerencialTextBox.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(684, 20);
            this.tableLayoutPanel1.TabIndex = 27;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.contaTextBox);
            this.panel1.Controls.Add(this.descContaLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(342, 20);
            this.panel1.TabIndex = 28;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.gerencialTextBox);
            this.panel2.Controls.Add(this.descGerencialLabel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(342, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(342, 20);
            this.panel2.TabIndex = 29;
            // 
            // ContaLanUserControl
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ContaLanUserControl";
            this.Size = new System.Drawing.Size(684, 20);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        private void contaTextBox_RegistroChanged(object sender, EventArgs e)
        {
            UpdateRelacionamentos(false);
        }

        /// <summary>
        /// Skips the lookup when the classification matches the last one, unless forced. The
        /// relationships are queried with DateTime.MinValue as the date, and the splits are always
        /// reset after a lookup.
        /// </summary>
        private void UpdateRelacionamentos(bool forcarAtualizacao)
        {
            string classificacao = "";
            if (contaTextBox.ContaSelecionada != null)
                classificacao = contaTextBox.ContaSelecionada.Classificacao;

            if (!forcarAtualizacao && classificacao == classificacaoContaAnterior)
                return;

            classificacaoContaAnterior = classificacao;

            if (String.IsNullOrEmpty(classificacao))
                relacionamentos = null;
            else
                relacionamentos = PlanoContabilBiz.BuscaRelacionamentosContabeisGerenciais(classificacao, this.IdFilial, DateTime.MinValue);

            rateiosGerenciais.Clear();
            OnRateiosChanged();
        }

        private void OnRateiosChanged()
        {
            // The box can be edited only when exactly one relationship exists and at most one
            // split is set. Example: 3 relationships and 2 splits give a read-only box, an enabled
            // button, id 0 and the label "Vários".
            gerencialTextBox.ReadOnly = ((relacionamentos == null || relacionamentos.Count != 1) || rateiosGerenciais.Count > 1);
            gerencialTextBox.BotaoEstendido.Enabled = relacionamentos != null && relacionamentos.Count > 0;
            gerencialTextBox.IdContaGerencial = (rateiosGerenciais.Count == 1 ? rateiosGerenciais[0].IdContaGerencial : 0);

            if (rateiosGerenciais.Count > 1)
            {
                if(gerencialTextBox.DescricaoLabel != null)
                    gerencialTextBox.DescricaoLabel.Text = "Vários";
            }
        }
        private void gerencialTextBox_BotaoEstendido_Click(object sender, EventArgs e)
        {
            // The split is sent as a value of 100 so the dialog works in percentages. The dialog
            // is disposed whether or not OK is chosen.
            WK.Radar.Windows.LancamentoGerencialForm f = new WK.Radar.Windows.LancamentoGerencialForm(WK.Radar.RadarInstance.EmpresaAtual);

            RateioContabil r = new RateioContabil();
            r.IdConta = contaTextBox.IdConta;
            r.IdFilial = IdFilial;
            r.Data = DateTime.MinValue;
            r.TipoRateio = tipoRateio;
            r.Valor = 100;
            r.AdicionaRateioGerencial(rateiosGerenciais.ToArray());

            if (f.MostraGerenciais(this, r) == DialogResult.OK)
            {
                rateiosGerenciais.Clear();
                rateiosGerenciais.AddRange(f.GerenciaisRateio);

                OnRateiosChanged();
            }
            f.Dispose();
        }
    }
}

/*
 * Runs one of three recalculations (acumuladores, folha info or centro de custo) over a range of
 * competências for each company checked in the tree, or for the current company when none is
 * checked. The radio buttons choose the branch, SelecionouTipo turns on the inputs that branch
 * reads, and MainForm_Load limits the acumulador kinds offered. RecalculaButton_Click reads the
 * competências and folha type from the controls at each use, calls the matching data service per
 * company, and shows one success message at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WK.Radar;
using WK.Radar.Folha.Objetos;
using WK.Radar.Folha.Data;

namespace FPRecalculaAcumuladores
{
    public class MainForm : WK.Radar.Windows.RadarDataForm
    {
        private Button RecalculaButton;
        private Label label1;
        private Label label2;
        private Label label3;
        private WK.Radar.Folha.Windows.TipoFolhaComboBox tipoFolhaComboBox;
        private WK.Radar.Folha.Windows.CompetenciaTextBox competenciaInicialTextBox;
        private WK.Radar.Folha.Windows.CompetenciaTextBox competenciaFinalTextBox;
        private WK.Windows.Forms.Validators.FormValidator formValidator;
        private RadioButton acumuladoresRadioButton;
        private RadioButton folhaInfoRadioButton;
        private Label label4;
        /// <summary>
        /// Holds the TipoAcumulador values the user checks; only the acumuladores branch reads its
        /// SelectedEnumValues.
        /// </summary>
        private WK.Windows.Forms.BaseCheckableTextBox acumuladoresCheckable;
        /// <summary>
        /// Supplies the checked companies; if none is checked, the click handler uses the current
        /// company.
        /// </summary>
        private WK.Radar.Windows.EmpresasFiliaisTreeView empresasFiliaisTreeView;
        private RadioButton centroCustoRadioButton;
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public MainForm()
        {
            // Esta chamada é necessária para o Designer do Windows Form
            InitializeComponent();

            // Set after InitializeComponent, because the control does not exist before that call.
            acumuladoresCheckable.EnumType = typeof(TipoAcumulador);
        }

        /// <summary>
        /// These three properties read their control at each access, so every service call in the
        /// loop re-reads the current input.
        /// </summary>
        private Competencia CompetenciaInicial
        {
            get { return competenciaInicialTextBox.Competencia; }
        }

        private Competencia CompetenciaFinal
        {
            get { return competenciaFinalTextBox.Competencia; }
        }

        private TipoFolha TipoFolhaSelecionado
        {
            get { return tipoFolhaComboBox.TipoFolhaSelecionado; }
        }

        /// <summary>
        /// Any exception from a service stops the loop for the remaining companies and reaches the
        /// caller; the finally block restores the cursor either way.
        /// </summary>
        private void RecalculaButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                AbreEmpresaResult[] empresas = empresasFiliaisTreeView.GetEmpresasMarcadas();
                // An empty selection falls back to one company, so the loop always runs at least
                // once.
                if (empresas.Length == 0)
                    empresas = new AbreEmpresaResult[] { RadarInstance.EmpresaAtual };

                // Stays false only if no branch records work; for example, the acumuladores branch
                // with no kinds checked.
                bool efetuouAlgumRecalculo = false;

                foreach (AbreEmpresaResult empresa in empresas)
                {
                    // Only one branch runs per company. With 2 companies and 3 kinds checked,
                    // RecalculaAcumuladores is called 6 times.
                    if (acumuladoresRadioButton.Checked)
                    {
                        AcumuladoresDataService dataService = new AcumuladoresDataService();

                        // This makes one call per checked kind, per company. With no kinds checked
                        // it makes no call and no success is reported.
                        foreach (TipoAcumulador tipoAcumulador in acumuladoresCheckable.SelectedEnumValues)
                        {
                            dataService.RecalculaAcumuladores(empresa, CompetenciaInicial, CompetenciaFinal, tipoAcumulador);

                            efetuouAlgumRecalculo = true;
                        }
                    }
                    else if (folhaInfoRadioButton.Checked)
                    {
                        // A new service is built for each company, because this service takes the
                        // company in its constructor rather than in the call.
                        FolhaInfoDataService dataService = new FolhaInfoDataService(empresa);
                        dataService.RecalculaFolhaInfo(CompetenciaInicial, CompetenciaFinal, TipoFolhaSelecionado);

                        efetuouAlgumRecalculo = true;
                    }
                    else if (centroCustoRadioButton.Checked)
                    {
                        CentroCustoDataService dataService = new CentroCustoDataService();
                        // The folha type is always Mensal here, whatever the combo shows. Because
                        // of |=, one true result from any company is enough for the message, and a
                        // later false cannot clear it.
                        efetuouAlgumRecalculo |= dataService.RecalculaCentroCusto(empresa, CompetenciaInicial, CompetenciaFinal, TipoFolha.Mensal);
                    }
                }
                if (efetuouAlgumRecalculo)
                    MessageBox("Recalculo efetuado com sucesso!");
            }
            finally
            {
                // Resets the cursor even when a recalculation throws.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Keeps each input enabled only when its branch is selected; choosing centro de custo
        /// disables both.
        /// </summary>
        private void SelecionouTipo(object sender, EventArgs e)
        {
            acumuladoresCheckable.Enabled = acumuladoresRadioButton.Checked;
            tipoFolhaComboBox.Enabled = folhaInfoRadioButton.Checked;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Builds the list passed to Filtro: every TipoAcumulador name except the four in
            // filtroPadrao.
            List<string> listaEnum = new List<string>(Enum.GetNames(typeof(TipoAcumulador)));
            List<string> filtro = new List<string>();
            List<string> filtroPadrao = new List<string>(new string[] {TipoAcumulador.FaltaAFD.ToString(),
                                                                       TipoAcumulador.SomaMaiorHoraNormalExameAdmissionalIniciaEstagio.ToString(),
                                                                       TipoAcumulador.SomaMaiorHoraNormalExameAdmissionalFinalContratoEstagio.ToString(),
                                                                       TipoAcumulador.SomaMaiorHoraNormalExameAdmissionalPeriodicoEstagio.ToString()});

            foreach (string tipoAcumulador in listaEnum)
            {
                // Names are compared as strings, so filtroPadrao must hold the exact enum names
                // produced by ToString.
                if (!filtroPadrao.Contains(tipoAcumulador))
                    filtro.Add(tipoAcumulador);
            }
            acumuladoresCheckable.Filtro = filtro.ToArray();
            // Sets the placeholder text before any kind is checked.
            acumuladoresCheckable.Text = "(Nenhum)";
        }

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Código gerado pelo Windows Form Designer"

        /// <summary>
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.RecalculaButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tipoFolhaComboBox = new WK.Radar.Folha.Windows.TipoFolhaComboBox();
            this.competenciaInicialTextBox = new WK.Radar.Folha.Windows.CompetenciaTextBox();
            this.competenciaFinalTextBox = new WK.Radar.Folha.Windows.CompetenciaTextBox();
            this.formValidator = new WK.Windows.Forms.Validators.FormValidator();
            this.acumuladoresRadioButton = new System.Windows.Forms.RadioButton();
            this.folhaInfoRadioButton = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.acumuladoresCheckable = new WK.Windows.Forms.BaseCheckableTextBox();
            this.empresasFiliaisTreeView = new WK.Radar.Windows.EmpresasFiliaisTreeView();
            this.centroCustoRadioButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // RecalculaButton
            // 
            this.RecalculaButton.Location = new System.Drawing.Point(118, 314);
            this.RecalculaButton.Name = "RecalculaButton";
            this.RecalculaButton.Size = new System.Drawing.Size(120, 23);
            this.RecalculaButton.TabIndex = 12;
            this.RecalculaButton.Text = "Recalcula";
            this.RecalculaButton.UseVisualStyleBackColor = true;
            this.RecalculaButton.Click += new System.EventHandler(this.RecalculaButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Tipo acumulador:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 93);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Competência inicial:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 117);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Competência final:";
            // 
            // tipoFolhaComboBox
            // 
            this.tipoFolhaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tipoFolhaComboBox.Enabled = false;
            this.tipoFolhaComboBox.ExibirApenasDefiniveis = false;
            this.tipoFolhaComboBox.Filtro = new string[0];
            this.tipoFolhaComboBox.Location = new System.Drawing.Point(139, 63);
            this.tipoFolhaComboBox.Name = "tipoFolhaComboBox";
            this.tipoFolhaComboBox.Size = new System.Drawing.Size(204, 21);
            this.tipoFolhaComboBox.TabIndex = 6;
            // 
            // competenciaInicialTextBox
            // 
            this.competenciaInicialTextBox.Location = new System.Drawing.Point(139, 86);
            this.competenciaInicialTextBox.Name = "competenciaInicialTextBox";
            this.competenciaInicialTextBox.Size = new System.Drawing.Size(70, 20);
            this.competenciaInicialTextBox.TabIndex = 8;
            this.competenciaInicialTextBox.Text = "00/0000";
            // 
            // competenciaFinalTextBox
            // 
            this.competenciaFinalTextBox.Location = new System.Drawing.Point(139, 110);
            this.competenciaFinalTextBox.Name = "competenciaFinalTextBox";
            this.competenciaFinalTextBox.Size = new System.Drawing.Size(70, 20);
            this.competenciaFinalTextBox.TabIndex = 10;
            this.competenciaFinalTextBox.Text = "00/0000";
            // 
            // acumuladoresRadioButton
            // 
            this.acumuladoresRadioButton.AutoSize = true;
            this.acumuladoresRadioButton.Checked = true;
            this.acumuladoresRadioButton.Location = new System.Drawing.Point(13, 12);
            this.acumuladoresRadioButton.Name = "acumuladoresRadioButton";
            this.acumuladoresRadioButton.Size = new System.Drawing.Size(92, 17);
            this.acumuladoresRadioButton.TabIndex = 0;
            this.acumuladoresRadioButton.Text = "Acumuladores";
            this.acumuladoresRadioButton.UseVisualStyleBackColor = true;
            this.acumuladoresRadioButton.Click += new System.EventHandler(this.SelecionouTipo);
            // 
            // folhaInfoRadioButton
            // 
            this.folhaInfoRadioButton.AutoSize = true;
            this.folhaInfoRadioButton.Enabled = false;
            this.folhaInfoRadioButton.Location = new System.Drawing.Point(120, 12);
            this.folhaInfoRadioButton.Name = "folhaInfoRadioButton";
            this.folhaInfoRadioButton.Size = new System.Drawing.Size(112, 17);
            this.folhaInfoRadioButton.TabIndex = 1;
            this.folhaInfoRadioButton.Text = "Informações Folha";
            this.folhaInfoRadioButton.UseVisualStyleBackColor = true;
            this.folhaInfoRadioButton.Click += new System.EventHandler(this.SelecionouTipo);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Tipo folha:";
            // 
            // acumuladoresCheckable
            // 
            this.acumuladoresCheckable.BackColor = System.Drawing.SystemColors.Window;
            this.acumuladoresCheckable.Location = new System.Drawing.Point(139, 40);
            this.acumuladoresCheckable.Name = "acumuladoresCheckable";
            this.acumuladoresCheckable.ReadOnly = true;
            this.acumuladoresCheckable.Size = new System.Drawing.Size(204, 20);
            this.acumuladoresCheckable.TabIndex = 4;
            // 
            // empresasFiliaisTreeView
            // 
            this.empresasFiliaisTreeView.CheckBoxes = true;
            this.empresasFiliaisTreeView.EmpresaSelecionada = null;
            this.empresasFiliaisTreeView.EmpresasEspecificas = null;
            this.empresasFiliaisTreeView.ExibirContextMenuDemitidos = false;
            this.empresasFiliaisTreeView.FilialSelecionada = null;
            this.empresasFiliaisTreeView.HideSelection = false;
            this.empresasFiliaisTreeView.ImageIndex = 0;
            this.empresasFiliaisTreeView.Location = new System.Drawing.Point(12, 149);
            this.empresasFiliaisTreeView.MostrarSomenteFiliaisEmpresasEspecificas = false;
            this.empresasFiliaisTreeView.Name = "empresasFiliaisTreeView";
            this.empresasFiliaisTreeView.OcultarFiliais = true;
            this.empresasFiliaisTreeView.SelectedImageIndex = 0;
            this.empresasFiliaisTreeView.Size = new System.Drawing.Size(331, 159);
            this.empresasFiliaisTreeView.TabIndex = 11;
            this.empresasFiliaisTreeView.Text = "Empresa";
            // 
            // centroCustoRadioButton
            // 
            this.centroCustoRadioButton.AutoSize = true;
            this.centroCustoRadioButton.Location = new System.Drawing.Point(238, 12);
            this.centroCustoRadioButton.Name = "centroCustoRadioButton";
            this.centroCustoRadioButton.Size = new System.Drawing.Size(106, 17);
            this.centroCustoRadioButton.TabIndex = 2;
            this.centroCustoRadioButton.Text = "Centros de Custo";
            this.centroCustoRadioButton.UseVisualStyleBackColor = true;
            this.centroCustoRadioButton.CheckedChanged += new System.EventHandler(this.SelecionouTipo);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(357, 349);
            this.Controls.Add(this.centroCustoRadioButton);
            this.Controls.Add(this.empresasFiliaisTreeView);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.folhaInfoRadioButton);
            this.Controls.Add(this.acumuladoresRadioButton);
            this.Controls.Add(this.competenciaFinalTextBox);
            this.Controls.Add(this.competenciaInicialTextBox);
            this.Controls.Add(this.tipoFolhaComboBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.RecalculaButton);
            this.Controls.Add(this.acumuladoresCheckable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(363, 154);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

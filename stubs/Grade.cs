// Stand-in for the grid library (Syncfusion.Windows.Forms.Grid) and the framework's grids (WK.*),
// written for this project over WinForms' DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using WK.Radar;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridControl : DataGridView
    {
        public GridRangeInfoList Selections { get { return new GridRangeInfoList(this); } }

        /// <summary>Rows are counted from 1, as the grid library counts them.</summary>
        public void ScrollCellInView(int row, int col)
        {
            // The column is ignored here and the row is always made the first one shown, unlike
            // Syncfusion's ScrollCellInView, which scrolls only as far as needed to bring the
            // given cell, its column included, into view.
            if (row >= 1 && row <= RowCount)
                FirstDisplayedScrollingRowIndex = row - 1;
        }
    }

    public class GridRangeInfoList
    {
        private readonly DataGridView grid;
        internal GridRangeInfoList(DataGridView grid) { this.grid = grid; }
        public void Clear() { grid.ClearSelection(); }
    }

    public class GridStyleInfo
    {
        /// <summary>
        /// Only the text is kept in this stub, unlike Syncfusion's GridStyleInfo, which also
        /// carries the cell's formatting, such as its font, colors and alignment.
        /// </summary>
        public string Text { get; set; }
    }
}

namespace WK.Windows.Forms
{
    public class WKGridColumn : Component
    {
        public WKGridColumn() { Width = 100; Visible = true; }
        public WKGridColumn(string text, int width, string mappingName) : this()
        {
            Text = text;
            Width = width;
            MappingName = mappingName;
        }

        public string Text { get; set; }
        public string MappingName { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
    }

    public class LoadCellStyleEventArgs : EventArgs
    {
        public LoadCellStyleEventArgs(object dataSource, WKGridColumn column)
        {
            DataSource = dataSource;
            Column = column;
            Style = new GridStyleInfo();
        }
        public object DataSource { get; private set; }
        public WKGridColumn Column { get; private set; }
        public GridStyleInfo Style { get; private set; }
    }

    public delegate void LoadCellStyleEventHandler(object sender, LoadCellStyleEventArgs e);

    /// <summary>Lists the objects of DataSource, a row each: a column with a MappingName shows that
    /// property, one without asks LoadCellStyle for its text.</summary>
    public class WKGrid : GridControl
    {
        private IList dados = new object[0];
        private RegistroEditor editor;

        public WKGrid()
        {
            ReadOnly = true;
            AllowUserToAddRows = AllowUserToDeleteRows = RowHeadersVisible = MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        public new List<WKGridColumn> Columns { get; } = new List<WKGridColumn>();
        public new object DataSource
        {
            get { return dados; }
            set { dados = (IList)value ?? new object[0]; }
        }
        public GridControl GridControl { get { return this; } }
        public event LoadCellStyleEventHandler LoadCellStyle;

        /// <summary>Lists the editor's records, reloads after its saves and deletes and when a
        /// company opens or closes, and shows the row chosen for alteration.</summary>
        public RegistroEditor Editor
        {
            get { return editor; }
            set
            {
                editor = value;
                editor.RegistrosGravados += OnRegistrosAlterados;
                editor.RegistrosExcluidos += OnRegistrosAlterados;
                RadarInstance.InicializouEmpresa += OnEmpresa;
                RadarInstance.FechouEmpresa += OnEmpresa;
                Recarrega();
            }
        }

        private void OnRegistrosAlterados(object sender, RegistroEventArgs e) { Recarrega(); }

        private void OnEmpresa(object sender, EmpresaEventArgs e)
        {
            if (RadarInstance.TemEmpresaAberta)
                Recarrega();
            else
            {
                DataSource = null;
                Reload();
            }
        }

        private void Recarrega()
        {
            DataSource = editor.DataSource;
            Reload();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            ClearSelection();
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            if (editor != null && e.RowIndex >= 0 && e.RowIndex < dados.Count)
                editor.Altera(dados[e.RowIndex]);
        }

        public void Reload()
        {
            base.Columns.Clear();
            foreach (WKGridColumn coluna in Columns)
                if (coluna.Visible)
                    base.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = coluna.Text, Width = coluna.Width, Tag = coluna });
            Rows.Clear();
            if (base.Columns.Count == 0)
                return;
            foreach (object linha in dados)
            {
                object[] celulas = new object[base.Columns.Count];
                for (int i = 0; i < celulas.Length; i++)
                {
                    WKGridColumn coluna = (WKGridColumn)base.Columns[i].Tag;
                    if (!string.IsNullOrEmpty(coluna.MappingName))
                        celulas[i] = Conversao.Texto(ReflectionHelper.GetPropertyValue(linha, coluna.MappingName));
                    else
                    {
                        LoadCellStyleEventArgs e = new LoadCellStyleEventArgs(linha, coluna);
                        if (LoadCellStyle != null) LoadCellStyle(this, e);
                        celulas[i] = e.Style.Text;
                    }
                }
                Rows.Add(celulas);
            }
            ClearSelection();
        }

        /// <summary>A checked item per column, to show or hide it.</summary>
        public void AdicionaMenuConfiguracao(MenuItem menu)
        {
            foreach (WKGridColumn coluna in Columns)
                menu.MenuItems.Add(new MenuItem(coluna.Text) { Checked = coluna.Visible, Tag = coluna });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RadarInstance.InicializouEmpresa -= OnEmpresa;
                RadarInstance.FechouEmpresa -= OnEmpresa;
            }
            base.Dispose(disposing);
        }
    }

    public enum TipoAcaoItensEditor { Abrir, Recuperar, Incluir, Alterar, Remover }

    public class ItensEditorEventArgs : EventArgs
    {
        public ItensEditorEventArgs(TipoAcaoItensEditor acao, object objetoEmEdicao, int itemIndex)
        {
            Acao = acao;
            ObjetoEmEdicao = objetoEmEdicao;
            ItemIndex = itemIndex;
        }
        public TipoAcaoItensEditor Acao { get; private set; }
        public object ObjetoEmEdicao { get; private set; }
        public int ItemIndex { get; private set; }
    }

    public delegate void ItensEditorEventHandler(object source, ItensEditorEventArgs e);

    /// <summary>Edits the items listed in a grid through its Adicionar, Alterar and Remover buttons.</summary>
    public class ItensEditor : Component
    {
        private WKGrid grid;
        private int itemIndex = -1;

        public Type TipoDadoEdicao { get; set; }
        public event ItensEditorEventHandler Acao;

        public Button AdicionarButton { set { value.Click += delegate { Grava(TipoAcaoItensEditor.Incluir, -1); }; } }
        public Button AlterarButton
        {
            set { value.Click += delegate { if (itemIndex >= 0) Grava(TipoAcaoItensEditor.Alterar, itemIndex); }; }
        }
        public Button RemoverButton
        {
            set { value.Click += delegate { if (itemIndex >= 0) Dispara(TipoAcaoItensEditor.Remover, Item(itemIndex), itemIndex); }; }
        }

        public WKGrid Grid
        {
            set
            {
                grid = value;
                grid.CellClick += delegate(object sender, DataGridViewCellEventArgs e)
                {
                    if (e.RowIndex >= 0)
                    {
                        itemIndex = e.RowIndex;
                        Dispara(TipoAcaoItensEditor.Abrir, Item(itemIndex), itemIndex);
                    }
                };
            }
        }

        /// <summary>Opens a new empty item and clears the choice.</summary>
        public void OnInclusao()
        {
            itemIndex = -1;
            grid.ClearSelection();
            Dispara(TipoAcaoItensEditor.Abrir, Activator.CreateInstance(TipoDadoEdicao), -1);
        }

        private object Item(int indice) { return ((IList)grid.DataSource)[indice]; }

        private void Grava(TipoAcaoItensEditor acao, int indice)
        {
            object item = Activator.CreateInstance(TipoDadoEdicao);
            Dispara(TipoAcaoItensEditor.Recuperar, item, indice);
            Dispara(acao, item, indice);
        }

        private void Dispara(TipoAcaoItensEditor acao, object item, int indice)
        {
            if (Acao != null) Acao(this, new ItensEditorEventArgs(acao, item, indice));
        }
    }
}

/*
 * Shows a searchable list of clients in a grid and, depending on the action set by the caller,
 * views, deletes or picks a client. On load the form opens a filter dialog, and the field,
 * condition and term chosen there are kept in fields and passed to the client search. An empty
 * result reopens the dialog, so searching loops until rows come back or the user cancels. A single
 * result runs the main action at once, after a confirmation when a new order is being started.
 * Picking a client for an order stores its code in IDCliente and closes the form with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using SFVMobile.RegraNegocio;

namespace SFVMobile.Mobile5
{
    public partial class ListagemClientes : Form
    {

        /// <summary>
        /// Business object that runs the client search and the deletion, and supplies the filter
        /// dialog's fields and conditions.
        /// </summary>
        private Clientes c = new Clientes();
        /// <summary>
        /// Device settings; their simple-filter flag and preferred search condition shape both the
        /// filter dialog and the search.
        /// </summary>
        private Dispositivo dsp = new Dispositivo();

        private int vVendedor;
        private int vIDCliente;
        /// <summary>
        /// Last search field, condition and term chosen in the filter dialog. They are kept so
        /// CarregarDados can repeat the same search, as ExcluirRegistro does after a deletion.
        /// </summary>
        private int vfcampo = 0;
        private int vfcond = 0;
        private string vftermo = "";
        /// <summary>
        /// Action the form was opened for; it selects what ExecutarAcaoPrincipal does and which
        /// menu items MontarMenu disables.
        /// </summary>
        private enumeradores.eacoes veacoes;
        /// <summary>
        /// When true, cancelling the filter dialog closes the form if no rows are loaded.
        /// </summary>
        private bool vAutoClose = true;

        /// <summary>
        /// Result of the last search. It starts with no tables, which CarregarFormFiltragem counts
        /// as no data, so cancelling the first filter dialog closes the form when AutoClose is set.
        /// </summary>
        DataSet ds = new DataSet();
        /// <summary>
        /// Index of the device's preferred condition in ClienteCondicoesPesquisa, used as the
        /// dialog's initial condition; -1 if looking it up failed.
        /// </summary>
        private int vpfcond = 0;

        public bool EnviarDados { get; set; }

        public bool AutoClose
        {
            get
            {
                return vAutoClose;
            }
            set
            {
                vAutoClose = value;
            }
        }

        public int IDCliente
        {
            get
            {
                return vIDCliente;
            }
            set
            {
                vIDCliente = value;
            }
        }


        public int Vendedor
        {
            get
            {
                return vVendedor;
            }
            set
            {
                vVendedor = value;
            }
        }

        public enumeradores.eacoes AcaoPrincipal
        {
            get
            {
                return veacoes;
            }
            set
            {
                veacoes = value;
            }
        }

        public ListagemClientes()
        {
            InitializeComponent();
        }

        private void CarregarEstiloGrid()
        {
            try
            {
                // Column widths are percentages of the grid width, using integer division. At a
                // width of 240 this gives 48 for the code, 240 for the company name, and 192 each
                // for the trade name and the location.
                List<EstiloGrid> eg = new List<EstiloGrid>(new EstiloGrid[] {
                    // CODIGO
                    new EstiloGrid("Código", "codigo", ((Listagem_dataGrid.Width * 20) / 100)),
                    // RAZÃO SOCIAL OU NOME
                    new EstiloGrid("Razão Social", "nome_rasocial", Listagem_dataGrid.Width),
                    // NOME FANTASIA OU SOBRENOME
                    new EstiloGrid("Nome Fantasia", "sobrenome_fantasia", ((Listagem_dataGrid.Width * 80) / 100)),
                    // LOCALIZAÇÃO 
                    new EstiloGrid("Cidade - Estado", "localizacao", ((Listagem_dataGrid.Width * 80) / 100), Mascaras.Dinheiro)
                });

                EstiloGrid.GerarGrid(Listagem_dataGrid, eg, "table");
            }
            catch (Exception erro)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(erro.Message));
            }
        }

        private void ProcessarFiltragemSimplificada()
        {
            // In simple filtering mode the field fixes the condition: field 0 forces condition 1
            // and field 1 forces condition 2, overriding the dialog. Any other field keeps the
            // condition that was chosen.
            switch (vfcampo)
            {
                case 0:
                    vfcond = 1;
                    break;
                case 1:
                    vfcond = 2;
                    break;
            }
        }


        private void CarregarDados()
        {
            // Runs before the search, so the overridden condition is both used in it and stored in
            // vfcond for later repeats.
            if (dsp.FiltragemSimples)
            {
                ProcessarFiltragemSimplificada();
            }

            try
            {
                // If the search throws, the error is shown and the list stays as it was.
                ds = c.ListagemClientes(vfcampo, vfcond, vftermo, Vendedor);
            }
            catch (Exception erro)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(erro.Message));
                return;
            }

            // Tables[0] is read without a table count check, so the search result must hold at
            // least one table.
            if (ds.Tables[0].Rows.Count > 0)
            {
                try
                {
                    Listagem_dataGrid.DataSource = ds.Tables[0];
                }
                catch (Exception erro)
                {
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(erro.Message));
                }

                // Caso tenha retornado somente um dado 
                if (ds.Tables[0].Rows.Count == 1)
                {
                    // In a new-order flow the user confirms the single client, shown by the value
                    // in its second column. Answering No reopens the filter dialog instead of
                    // running the action; other actions run without asking.
                    bool confirmacao = true;

                    if (veacoes == enumeradores.eacoes.PedidosNovo)
                    {
                        confirmacao = (MessageBox.Show("Confirma o Cliente '" + ds.Tables[0].Rows[0].ItemArray[1].ToString() + "'?",
                            "Produto", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1) == DialogResult.Yes);
                    }

                    if (confirmacao)
                    {
                        ExecutarAcaoPrincipal();
                    }
                    else
                    {
                        CarregarFormFiltragem();
                    }
                }
            }
            else
            {
                // An empty result warns and reopens the filter dialog, which can call
                // CarregarDados again; this repeats until rows are found or the dialog is not
                // confirmed.
                MessageBox.Show("Nenhum resultado foi encontrado.", "Listagem de Cliente",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
                if (ds == null || ds.Tables.Count <= 0 || ds.Tables[0].Rows.Count == 0)
                {
                    CarregarFormFiltragem();
                }
            }
        }

        private void CarregarCondicaoPreferencial()
        {
            try
            {
                // Scans every entry, so if the device's condition appears more than once the last
                // index wins. With no match vpfcond keeps its current value, initially 0.
                for (int i = 0; i < RegraNegocio.enumeradores.ClienteCondicoesPesquisa.Length; i++)
                {
                    if (RegraNegocio.enumeradores.ClienteCondicoesPesquisa[i] == dsp.CondicaoPesquisaCliente)
                    {
                        vpfcond = i;
                    }
                }
            }
            catch (Exception erro)
            {
                vpfcond = -1;
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(erro.Message));
            }
        }

        private void CarregarFormFiltragem()
        {
            // The dialog is filled from the client object and the device settings; a failure here
            // is reported, but the dialog still opens.
            FiltrarListagem f = new FiltrarListagem();

            try
            {
                f.ListaCampoPesquisa = c.ListaCamposPesquisa;
                f.ListaCondicoes = c.CondicoesPesquisa;
                f.CampoPesquisa = c.CampoPesquisaPreferencial();
                f.MinimoCaracteresPesquisa = 1;
                f.CondicaoPesquisa = vpfcond;
                f.Titulo = "Filtrar Clientes";
                f.FiltragemSimplificada = dsp.FiltragemSimples;
            }
            catch (Exception erro)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(erro.Message));
            }

            DialogResult resultado = f.ShowDialog();

            if (resultado == DialogResult.OK) // Executa somente se tiver sido carregado todo os dados no formulário anterior
            {
                try
                {
                    // Carregar as variáveis para busca
                    vfcampo = f.CampoPesquisa;
                    vfcond = f.CondicaoPesquisa;
                    vftermo = f.TermoPesquisa;
                    f.Close();
                }
                catch (Exception erro)
                {
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(erro.Message));
                }

                CarregarDados();
            }
            else
            {
                // Any result other than OK or Cancel counts as a search error.
                if (resultado != DialogResult.Cancel)
                {
                    MessageBox.Show("Ocorreu um erro na pesquisa.", "Listagem Clientes",
                        MessageBoxButtons.OK, MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                }

                // Closing only when nothing is loaded lets a user cancel a new search and keep the
                // current list. For example, if a deletion emptied the results and the reopened
                // dialog is cancelled, the form closes.
                if (vAutoClose && (ds.Tables.Count <= 0 || (ds.Tables[0].Rows.Count == 0)))
                {
                    Cancelar();
                }
            }
        }

        /// <summary>
        /// Returns the integer in the first column of the grid's current row, or -1 when no rows
        /// are loaded or reading or parsing fails. The row is looked up in the table bound to the
        /// grid, by the grid's current row index.
        /// </summary>
        private int CodigoRegistro()
        {
            int codigo = -1;

            try
            {
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Obter o índice em que o registro está selecionado
                    int idx = Listagem_dataGrid.CurrentRowIndex;

                    // Obter a informação do DataGrid
                    DataTable dt = (DataTable)Listagem_dataGrid.DataSource;

                    // Obter o código
                    codigo = Int32.Parse(dt.Rows[idx].ItemArray[0].ToString());
                }
            }
            catch (Exception erro)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(erro.Message));
            }

            return codigo;
        }


        private void VisualizarRegistro()
        {
            try
            {
                // Caso tenha dados
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Opens the selected client in edit mode; when no row can be read the ID
                    // passed is -1.
                    CadastroCliente cc = new CadastroCliente();
                    cc.ID = CodigoRegistro();
                    cc.EnviarDados = EnviarDados;
                    // Passar o Modo de Trabalho
                    cc.ModoTrabalho = RegraNegocio.enumeradores.ModoTrabalho.Editar;
                    cc.ShowDialog();
                }
            }
            catch (Exception erro)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(erro.Message));
            }
        }


        private void PedidosAnteriores()
        {
            // Opens the order list filtered by this form's seller and the selected client code,
            // marked as opened from the client listing.
            ListagemPedido p = new ListagemPedido();
            p.IdVendedor = this.Vendedor;
            p.IdCliente = CodigoRegistro();
            p.AutoLoad = true;
            p.AutoClose = true;
            p.OrigemAcao = enumeradores.eacoes.ClientesListagemPedido;
            try
            {
                p.ShowDialog();
            }
            catch (Exception erro)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(erro.Message));
            }
        }

        private void NovoPedido()
        {
            // Setting DialogResult on a modally shown form closes it, so the form ends with OK and
            // the chosen code in IDCliente, or -1 if no row could be read.
            vIDCliente = CodigoRegistro();
            DialogResult = DialogResult.OK;
        }

        private void PedidoConsultar()
        {
            // Same steps as NovoPedido, reached through the order-query action.
            vIDCliente = CodigoRegistro();
            DialogResult = DialogResult.OK;
        }

        private void ExecutarAcaoPrincipal()
        {
            // Shared by the Enter key, a grid double-click and the single-result path; actions
            // other than these three do nothing.
            switch (veacoes)
            {
                case enumeradores.eacoes.ClientesConsultar:
                    VisualizarRegistro();
                    break;
                case (enumeradores.eacoes.PedidosNovo):
                    NovoPedido();
                    break;
                case (enumeradores.eacoes.PedidosConsultar):
                    PedidoConsultar();
                    break;
                default:
                    break;
            }
        }

        private void ExcluirRegistro()
        {
            // Obter o código
            int codigo = CodigoRegistro();

            // Caso tenha dados
            if (codigo > 0)
            {
                // Confirmar a exclusão do Registro
                if (MessageBox.Show("Deseja excluir o Cliente?", "Cadastro Cliente",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    try
                    {
                        // Atribuir o código
                        c.Codigo = codigo;

                        // Executar a Exclusão
                        if (c.Apagar())
                        {
                            MessageBox.Show("Cliente Excluído!", "Cadastro Cliente",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1);
                            // Recarregar os dados caso a exclusão tenha ocorrido com sucesso
                            CarregarDados();
                        }
                        else
                        {
                            // A false result from Apagar leaves the loaded list unchanged.
                            MessageBox.Show("O Cliente não pode ser excluído.", "Cadastro Cliente",
                                MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
                        }
                    }
                    catch (Exception erro)
                    {
                        Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(erro.Message));
                    }
                }
            }
        }

        private void Cancelar()
        {
            Close();
        }

        private void MontarMenu()
        {
            // In the designer, items 3, 4, 8 and 9 are View, Delete, New order and Previous
            // orders. Consulting clients disables New order. New-order mode leaves only Search and
            // New order enabled, and order-query mode disables View, Delete and New order. Any
            // other action enables everything.
            switch (veacoes)
            {
                case (enumeradores.eacoes.ClientesConsultar):
                    this.menuItem8.Enabled = false;
                    break;
                case (enumeradores.eacoes.PedidosNovo):
                    this.menuItem3.Enabled = false;
                    this.menuItem4.Enabled = false;
                    this.menuItem9.Enabled = false;
                    break;
                case (enumeradores.eacoes.PedidosConsultar):
                    this.menuItem3.Enabled = false;
                    this.menuItem4.Enabled = false;
                    this.menuItem8.Enabled = false;
                    break;
            }
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            Cancelar();
        }

        private void ListagemClientes_Load(object sender, EventArgs e)
        {
            // Order matters. The device settings load before the preferred condition is looked up
            // and before the filter dialog opens, since both steps read them. The dialog opens
            // last, so the grid styles and the menu are already set up for its results.
            CarregarEstiloGrid();
            dsp.CarregarDados();
            MontarMenu();
            CarregarCondicaoPreferencial();
            CarregarFormFiltragem();
        }

        private void menuItem5_Click(object sender, EventArgs e)
        {
            CarregarFormFiltragem();
        }

        private void menuItem3_Click(object sender, EventArgs e)
        {
            VisualizarRegistro();
        }

        private void menuItem4_Click(object sender, EventArgs e)
        {
            ExcluirRegistro();
        }

        private void ListagemClientes_KeyDown(object sender, KeyEventArgs e)
        {
            // The form has KeyPreview set, so Enter reaches this handler even while the grid has
            // focus.
            if (e.KeyCode == Keys.Enter)
            {
                ExecutarAcaoPrincipal();
            }
        }

        private void menuItem8_Click(object sender, EventArgs e)
        {
            NovoPedido();
        }

        private void menuItem9_Click(object sender, EventArgs e)
        {
            PedidosAnteriores();
        }

        private void Listagem_dataGrid_DoubleClick(object sender, EventArgs e)
        {
            ExecutarAcaoPrincipal();
        }
    }
}

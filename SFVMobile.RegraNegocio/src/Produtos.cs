/*
 * Holds one product's catalogue data and moves it between the business layer and the tbProdutos
 * table object. Novo and Editar validate the fields, copy every field into the shared tb, call
 * Insert or Update and then reset the fields to defaults. CarregarDados refills the fields from a
 * row, reading it by column position. The product is keyed by CodigoInterno, which Apagar and the
 * existence and load queries use. A second group of methods serves product search: display names
 * in campospesquisa, condition texts from enumeradores.ProdutosCondicoesPesquisa and the
 * ProdutoCamposPesquisa enum are converted into one another by array index, so their orders must
 * stay aligned.
 */
using System;
using System.Data;
using SFVMobile.CamadaPersistencia;

namespace SFVMobile.RegraNegocio
{
    public class Produtos
    {
        /// <summary>
        /// Shared by Novo, Editar, Apagar and the queries; the reset after a save does not clear
        /// it.
        /// </summary>
        private tbProdutos tb = new tbProdutos();

        /// <summary>
        /// Key of the product: Apagar deletes by it, and CarregarDados sets it from the code passed
        /// in, not from the row.
        /// </summary>
        private int vcodigointerno;

        public int CodigoInterno
        {
            get { return vcodigointerno; }
            set { vcodigointerno = value ; }
        }

        private string vcodigobarras;

        public string CodigoBarras
        {
            get { return vcodigobarras; }
            set { vcodigobarras = value ; }
        }

        private string vdescricao;

        public string Descricao
        {
            get { return vdescricao; }
            set { vdescricao = value ; }
        }

        private string vunidade;

        public string Unidade
        {
            get { return vunidade; }
            set { vunidade = value ; }
        }

        private string vreferencia;

        public string Referencia
        {
            get { return vreferencia; }
            set { vreferencia = value ; }
        }

        private string vespecificacoes;

        public string Especificacoes
        {
            get { return vespecificacoes; }
            set { vespecificacoes = value ; }
        }

        private string vgrupo;

        public string Grupo
        {
            get { return vgrupo; }
            set { vgrupo = value ; }
        }

        private string vsubgrupo;

        public string SubGrupo
        {
            get { return vsubgrupo; }
            set { vsubgrupo = value ; }
        }
        /// <summary>
        /// ColetivoValor and ColetivoQuantidade are copied through unchanged; the quantity is a
        /// float while all prices are double.
        /// </summary>
        private double vcoletivovalor;

        public double ColetivoValor
        {
            get { return vcoletivovalor; }
            set { vcoletivovalor = value ; }
        }

        private float vcoletivoqtd;

        public float ColetivoQuantidade
        {
            get { return vcoletivoqtd; }
            set { vcoletivoqtd = value ; }
        }

        private string vdepartamento;

        public string Departamento
        {
            get { return vdepartamento; }
            set { vdepartamento = value ; }
        }

        private string vsetor;

        public string Setor
        {
            get { return vsetor; }
            set { vsetor = value ; }
        }

        private double vprecovista;

        public double PrecoVista
        {
            get { return vprecovista; }
            set { vprecovista = value ; }
        }

        private double vprecoprazo;

        public double PrecoPrazo
        {
            get { return vprecoprazo; }
            set { vprecoprazo = value ; }
        }

        private double vprecopromocao;

        public double PrecoPromocao
        {
            get { return vprecopromocao; }
            set { vprecopromocao = value ; }
        }

        private double vprecominimo;

        public double PrecoMinimo
        {
            get { return vprecominimo; }
            set { vprecominimo = value ; }
        }

        private double vprecoatacado;

        public double PrecoAtacado
        {
            get { return vprecoatacado; }
            set { vprecoatacado = value ; }
        }

        /// <summary>
        /// Stored in the table as an integer, 1 for true and 0 for false, through BoolToInt and the
        /// comparisons in ValoresDefault and CarregarDados.
        /// </summary>
        private bool vdescontopedido;

        public bool DescontoPedido
        {
            get { return vdescontopedido; }
            set { vdescontopedido = value ; }
        }

        private bool vpedidopadrao;

        public bool PedidoPadrao
        {
            get { return vpedidopadrao; }
            set { vpedidopadrao = value ; }
        }	
        /// <summary>
        /// Not among the fields that ValoresDefault resets, so after a save it keeps the previous
        /// value until it is set or loaded again.
        /// </summary>
        private DateTime vdataultimaatualizacao;

        public DateTime DataUltimaAtualizacao
        {
            get { return vdataultimaatualizacao; }
            set { vdataultimaatualizacao = value ; }
        }

        #region Listas

        /// <summary>
        /// Index order matters: position 0 is Código Interno and 1 is Descrição, matching the
        /// numbers CampoPesquisaPreferencial returns and the index ListagemProdutos expects.
        /// </summary>
        private string[] campospesquisa = {"Código Interno", "Descrição"};
        public string[] ListaCamposPesquisa
        {
            get { return campospesquisa; }
        }

        /// <summary>
        /// Exposes the shared static array itself, so its positions are the CondicaoPesquisa values
        /// that ListagemProdutos accepts.
        /// </summary>
        public string[] CondicoesPesquisa
        {
            get { return enumeradores.ProdutosCondicoesPesquisa; }    
        }

        #endregion ListaEnum

        public Produtos()
        {
            ValoresDefault();
        }

        #region GerenciarProdutos

        /// <summary>
        /// Defaults come from a new tbProdutos, not from the field tb; the two integer flags become
        /// booleans by comparison with 1, so any other stored number reads as false.
        /// </summary>
        private void ValoresDefault()
        {
            tbProdutos tb = new tbProdutos();

            this.vcodigointerno = tb.CodigoInterno;
            this.vcodigobarras = tb.CodigoBarras;
            this.vdescricao = tb.Descricao;
            this.vunidade = tb.Unidade;
            this.vreferencia = tb.Referencia;
            this.vespecificacoes = tb.Especificacoes;
            this.vgrupo = tb.Grupo;
            this.vsubgrupo = tb.SubGrupo;
            this.vcoletivovalor = tb.ColetivoValor;
            this.vcoletivoqtd = tb.ColetivoQuantidade;
            this.vdepartamento = tb.Departamento;
            this.vsetor = tb.Setor;
            this.vprecovista = tb.PrecoVista;
            this.vprecoprazo = tb.PrecoPrazo;
            this.vprecopromocao = tb.PrecoPromocao;
            this.vprecominimo = tb.PrecoMinimo;
            this.vprecoatacado = tb.PrecoAtacado;
            this.vdescontopedido = (tb.DescontoPedido == 1);
            this.vpedidopadrao = (tb.PedidoPadrao == 1);
        }

        /// <summary>
        /// Converts the flags back to the integer form the table uses: false gives 0 and true gives
        /// 1.
        /// </summary>
        private int BoolToInt(bool valor)
        {
            int NumReturn = -1;

            switch (valor)
            {
                case false: NumReturn = 0; break;
                case true: NumReturn = 1; break;
            }

            return NumReturn;
        }

        /// <summary>
        /// Returns true or throws ArgumentException naming the first missing value; a null
        /// Descricao passes, since only the empty string is tested.
        /// </summary>
        private bool ValidarDados()
        {
            bool DadosOk = true;

            if (DadosOk && this.vcodigointerno.ToString() == "")
            {
                DadosOk = false;
                throw new System.ArgumentException("Informe Código Interno.");
            }

            if (DadosOk && this.vdescricao == "")
            {
                DadosOk = false;
                throw new System.ArgumentException("Informe a Descrição.");
            }

            if (DadosOk && this.vprecovista.ToString() == "")
            {
                DadosOk = false;
                throw new System.ArgumentException("Informe o Preço à Vista.");
            }

            if (DadosOk && this.vprecominimo.ToString() == "")
            {
                DadosOk = false;
                throw new System.ArgumentException("Informe o Preço Mínimo.");
            }

            return DadosOk;
        }

        public bool Novo()
        {
            bool execOK = false;

            if (ValidarDados())
            {
                try
                {
                    tb.CodigoInterno = this.vcodigointerno;
                    tb.CodigoBarras = this.vcodigobarras;
                    tb.Descricao = this.vdescricao;
                    tb.Unidade = this.vunidade;
                    tb.Referencia = this.vreferencia;
                    tb.Especificacoes = this.vespecificacoes;
                    tb.Grupo = this.vgrupo;
                    tb.SubGrupo = this.vsubgrupo;
                    tb.ColetivoValor = this.vcoletivovalor;
                    tb.ColetivoQuantidade = this.vcoletivoqtd;
                    tb.Departamento = this.vdepartamento;
                    tb.Setor = this.vsetor;
                    tb.PrecoVista = this.vprecovista;
                    tb.PrecoPrazo = this.vprecoprazo;
                    tb.PrecoMinimo = this.vprecominimo;
                    tb.PrecoAtacado = this.vprecoatacado;
                    tb.PrecoPromocao = this.vprecopromocao;
                    tb.DescontoPedido = BoolToInt(this.vdescontopedido);
                    tb.PedidoPadrao = BoolToInt(this.vpedidopadrao);
                    // The last-update date is passed as held in the field; it is not set to the
                    // current time here.
                    tb.DataUltimaAtualizacao = this.vdataultimaatualizacao;
                    
                }
                catch (Exception err)
                {
                    throw new System.ArgumentException(err.Message);
                }
                // Insert and Update sit outside the try, so their exceptions keep their type; only
                // failures in the assignments are rethrown as ArgumentException.
                execOK = tb.Insert();
                ValoresDefault();
            }

            return execOK;
        }

        public bool Editar()
        {
            bool execOK = false;

            if (ValidarDados())
            {
                try
                {
                    tb.CodigoInterno = this.vcodigointerno;
                    tb.CodigoBarras = this.vcodigobarras;
                    tb.Descricao = this.vdescricao;
                    tb.Unidade = this.vunidade;
                    tb.Referencia = this.vreferencia;
                    tb.Especificacoes = this.vespecificacoes;
                    tb.Grupo = this.vgrupo;
                    tb.SubGrupo = this.vsubgrupo;
                    tb.ColetivoValor = this.vcoletivovalor;
                    tb.ColetivoQuantidade = this.vcoletivoqtd;
                    tb.Departamento = this.vdepartamento;
                    tb.Setor = this.vsetor;
                    tb.PrecoVista = this.vprecovista;
                    tb.PrecoPrazo = this.vprecoprazo;
                    tb.PrecoMinimo = this.vprecominimo;
                    tb.PrecoAtacado = this.vprecoatacado;
                    tb.PrecoPromocao = this.vprecopromocao;
                    tb.DescontoPedido = BoolToInt(this.vdescontopedido);
                    tb.PedidoPadrao = BoolToInt(this.vpedidopadrao);
                    tb.DataUltimaAtualizacao = this.vdataultimaatualizacao;
                }
                catch (Exception err)
                {
                    throw new System.ArgumentException(err.Message);
                }
                execOK = tb.Update();
                // Resets the product fields after the update, so repeated edits need the values
                // set or loaded again.
                ValoresDefault();
            }

            return execOK;
        }

        public bool Apagar()
        {
            // Uses the current CodigoInterno; after a save that is the default value, so load the
            // product before deleting.
            return tb.Delete(this.vcodigointerno);
        }

        public DataSet ListagemProdutos()
        {
            return tb.SelectAll();
        }

        public bool ExisteProduto(int Codigo)
        {
            DataSet ds = tb.SelectByID(Codigo);

            return (ds.Tables[0].Rows.Count > 0);
        }        

        public void CarregarDados(int Codigo)
        {
            // Columns are read by position from 1 to 19, and the minimum and wholesale prices come
            // before the promotional one. Numbers and the date are parsed from their text using
            // the current culture, and a flag is true only for the text "1". If no row is found,
            // the fields keep their earlier values.
            DataSet ds = tb.SelectByID(Codigo);

            if (ds.Tables[0].Rows.Count > 0)
            {
                vcodigointerno = Codigo;
                vcodigobarras = ds.Tables[0].Rows[0].ItemArray[1].ToString();
                vdescricao = ds.Tables[0].Rows[0].ItemArray[2].ToString();
                vunidade = ds.Tables[0].Rows[0].ItemArray[3].ToString();
                vreferencia = ds.Tables[0].Rows[0].ItemArray[4].ToString();
                vespecificacoes = ds.Tables[0].Rows[0].ItemArray[5].ToString();
                vgrupo = ds.Tables[0].Rows[0].ItemArray[6].ToString();
                vsubgrupo = ds.Tables[0].Rows[0].ItemArray[7].ToString();
                vcoletivovalor = Double.Parse(ds.Tables[0].Rows[0].ItemArray[8].ToString());
                vcoletivoqtd = float.Parse(ds.Tables[0].Rows[0].ItemArray[9].ToString());
                vdepartamento = ds.Tables[0].Rows[0].ItemArray[10].ToString();
                vsetor = ds.Tables[0].Rows[0].ItemArray[11].ToString();
                vprecovista = Double.Parse(ds.Tables[0].Rows[0].ItemArray[12].ToString());
                vprecoprazo = Double.Parse(ds.Tables[0].Rows[0].ItemArray[13].ToString());
                vprecominimo = Double.Parse(ds.Tables[0].Rows[0].ItemArray[14].ToString());
                vprecoatacado = Double.Parse(ds.Tables[0].Rows[0].ItemArray[15].ToString());
                vprecopromocao = Double.Parse(ds.Tables[0].Rows[0].ItemArray[16].ToString());
                vdescontopedido = (ds.Tables[0].Rows[0].ItemArray[17].ToString() == "1");
                vpedidopadrao = (ds.Tables[0].Rows[0].ItemArray[18].ToString() == "1");
                vdataultimaatualizacao = DateTime.Parse(ds.Tables[0].Rows[0].ItemArray[19].ToString());
            }
        }

        #endregion GerenciarProdutos

        #region FluxoVenda

        /// <summary>
        /// Turns the two indices into their texts and passes them, with the term and four column
        /// names, to SelectByParam; for example (1, 2, "AR") passes "Descrição" and "Comece com o".
        /// An index outside either array throws IndexOutOfRangeException.
        /// </summary>
        public DataSet ListagemProdutos(int CampoPesquisa, int CondicaoPesquisa, string Termo)
        {
            string campo = campospesquisa[CampoPesquisa];
            string condicao = enumeradores.ProdutosCondicoesPesquisa[CondicaoPesquisa];

            string[] Variacoes = {"codigointerno", "codigobarras", "descricao", "precovista"};  

            return tb.SelectByParam(campo,condicao,Termo, Variacoes);
        }

        #endregion FluxoVenda

        #region CampoPesquisaPreferencial

        /// <summary>
        /// Loads the device settings and maps the field they hold for order search to its index in
        /// campospesquisa.
        /// </summary>
        public int CampoPesquisaPreferencial()
        {
            Dispositivo ClsDispositivo = new Dispositivo();
            ClsDispositivo.CarregarDados();

            return CampoPesquisaPreferencial(ClsDispositivo.CampoPesquisaPedido);
        }

        /// <summary>
        /// Maps the enum to a campospesquisa index: Código_interno gives 0, Descrição gives 1, and
        /// any other value gives -1.
        /// </summary>
        public int CampoPesquisaPreferencial(enumeradores.ProdutoCamposPesquisa ID)
        {
            int intReturn = -1;

            switch(ID)
            {
                case enumeradores.ProdutoCamposPesquisa.Código_interno:
                    intReturn = 0;
                    break;

                case enumeradores.ProdutoCamposPesquisa.Descrição:
                    intReturn = 1;
                    break;
            }

            return intReturn;
        }

        /// <summary>
        /// Maps a display text back to the enum; unrecognised text falls back to Código_interno.
        /// </summary>
        public enumeradores.ProdutoCamposPesquisa CampoPesquisaPreferencial(string CampoPesquisaDisplay)
        {
            enumeradores.ProdutoCamposPesquisa pcpReturn = enumeradores.ProdutoCamposPesquisa.Código_interno;

            switch (CampoPesquisaDisplay)
            {
                case "Código Interno":
                    pcpReturn = enumeradores.ProdutoCamposPesquisa.Código_interno;
                    break;
                case "Descrição":
                    pcpReturn = enumeradores.ProdutoCamposPesquisa.Descrição;
                    break;
            }

            return pcpReturn;
        }

        /// <summary>
        /// Parses the enum's member name, not its display text; unrecognised input falls back to
        /// Descrição, unlike the display-text overload above.
        /// </summary>
        public enumeradores.ProdutoCamposPesquisa ProdutoCamposPesquisa__ToString(string valor)
        {
            enumeradores.ProdutoCamposPesquisa	ProdutoCamposPesquisa_ = enumeradores.ProdutoCamposPesquisa.Descrição;	

            switch (valor)
            {
                case "Código_interno":
                    ProdutoCamposPesquisa_ = enumeradores.ProdutoCamposPesquisa.Código_interno;
                    break;

                case "Descrição":
                    ProdutoCamposPesquisa_ = enumeradores.ProdutoCamposPesquisa.Descrição;
                    break;
            }
            
            return ProdutoCamposPesquisa_;

        }

        #endregion CampoPesquisaPreferencial

        #region DisplayCampoPesquisaPreferecial

        /// <summary>
        /// Chains the device lookup to its display text; for a device set to Descrição this gives
        /// index 1 and then "Descrição".
        /// </summary>
        public string DisplayCampoPesquisaPreferecial()
        {
            int int_CampoPesquisaPreferencial = CampoPesquisaPreferencial();
            return DisplayCampoPesquisaPreferecial(int_CampoPesquisaPreferencial);
        }

        public string DisplayCampoPesquisaPreferecial(enumeradores.ProdutoCamposPesquisa ID)
        {
            int pintReturn = CampoPesquisaPreferencial(ID);
            return DisplayCampoPesquisaPreferecial(pintReturn);
        }

        /// <summary>
        /// Plain array lookup, so the -1 returned for an unmapped enum value throws
        /// IndexOutOfRangeException here.
        /// </summary>
        public string DisplayCampoPesquisaPreferecial(int ID)
        {
            return campospesquisa[ID];
        }

        #endregion DisplayCampoPesquisaPreferecial
    }
}

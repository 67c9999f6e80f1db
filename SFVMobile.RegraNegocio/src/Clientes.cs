/*
 * Holds one customer record in memory and moves it to and from the shared tbCliente persistence
 * object. Callers fill the properties, or load a row with CarregarCliente, and then call Novo,
 * Editar or Apagar. Novo and Editar run ValidarDados, copy every field into tb and, after writing,
 * reset the fields through ValoresDefault, so the object must be filled again before another
 * write. Device settings, loaded through Dispositivo on each call, decide whether customers may be
 * created, the allowed code range, the next free code and who may edit or delete. The search
 * helpers convert between the two search-field labels, their indexes and the enum values, and
 * build listing queries through tb.
 */
using System;
using SFVMobile.RegraNegocio;
using SFVMobile.CamadaPersistencia;
using System.Data;
using System.Text.RegularExpressions;

namespace SFVMobile.RegraNegocio
{
    public class Clientes
    {
        /// <summary>
        /// One tbCliente instance serves every write and query of this object. Novo and Editar
        /// assign its fields before each Insert or Update, and Novo skips Regiao when vregiao is
        /// null, so tb.Regiao then keeps the value tb already held.
        /// </summary>
        private tbCliente tb = new tbCliente();

        /// <summary>
        /// Each v-prefixed field backs one public property. The municipality name, UF and the two
        /// description fields have no setter: only CarregarCliente fills them, and ValoresDefault
        /// clears them to "".
        /// </summary>
        private int vcodigo;
        private string vgid;
        private string vnome_rasocial;
        private string vsobrenome_fantasia;
        private DateTime vdata_cadastro;
        private string vcnpjcpf;
        private string vinscestadualrg;
        private DateTime vdata_nascimento;
        private string vendereco;
        private string vnumero;
        private string vbairro;
        private int vcodigo_municipio;
        private string vnomemunicipio;
        private string vuf;
        private string vcep;
        private string vsite;
        private string vemail;
        private double vlimitecompra;
        private bool vclientebloqueado;
        private string vmotivobloquear;
        private string vlimitecompramotivo;
        private int vvendedor;
        private string vtelefone1;
        private string vtelefone2;
        private bool vbloquearpedido;
        private bool vdescontopedido;
        private bool vpedidolimiteexcedido;
        private int vformapagamento;
        private string vformapagamentoDescricao;
        private int vtipopreco;
        private string vtipoprecoDescricao;
        private bool vpedidopadrao;
        private bool vexibirprecoanterior;
        private string vregiao;
        /// <summary>
        /// When true, ValidarDados checks the code against the device's range, and only in
        /// Delimitado mode.
        /// </summary>
        private bool vvalidarCodigo = true;
        /// <summary>
        /// Display labels built from the enum names with underscores turned into spaces. Index 0 is
        /// "Código" and index 1 is "Nome ou Razão Social", which is the numbering
        /// CampoPesquisaPreferencial(enum) returns.
        /// </summary>
        private string[] campospesquisa = { enumeradores.ClienteCamposPesquisa.Código.ToString().Replace("_", " "), enumeradores.ClienteCamposPesquisa.Nome_ou_Razão_Social.ToString().Replace("_", " ") };
        /// <summary>
        /// When true, Apagar requires PodeExcluir to pass before deleting.
        /// </summary>
        private bool vfcExcluir = true;
        private bool vModificado = false;
        /// <summary>
        /// When true, HabilitaNovoCadastro ignores the device settings and ValidarDados skips the
        /// duplicate CNPJ/CPF lookup.
        /// </summary>
        private bool vImportado = false;

        #region Propriedades

        public int Codigo
        {
            get { return vcodigo; }
            set { vcodigo = value; }
        }

        public bool Importado
        {
            get { return vImportado; }
            set { vImportado = value; }
        }

        public bool Modificado
        {
            get { return vModificado; }
            set { vModificado = value; }
        }

        public string GID
        {
            get { return vgid; }
            set { vgid = value; }
        }

        public string NomeRazaoSocial
        {
            get { return vnome_rasocial; }
            set { vnome_rasocial = value; }
        }

        public string SobrenomeFantasia
        {
            get { return vsobrenome_fantasia; }
            set { vsobrenome_fantasia = value; }
        }

        public DateTime DataCadastro
        {
            get { return vdata_cadastro; }
            set { vdata_cadastro = value; }
        }

        public string CNPJCPF
        {
            get { return vcnpjcpf; }
            set
            {
                // The setter dispatches on length alone, so the masked or unmasked form decides
                // which pattern applies. A null value throws on value.Length before any check.
                bool Avaliacao = false;
                // A value of a length that is neither a CNPJ nor a CPF, masked or not, is refused;
                // an empty one is kept, so that ValidarDados asks for it.
                switch (value.Length)
                {
                    // An 18-character value is the masked CNPJ form, for example
                    // "12.345.678/0001-90". The mask is kept in the field and is stripped only
                    // when writing or querying.
                    case 18://CNPJ
                        Avaliacao = Regex.IsMatch(value, @"(^(\d{2}.\d{3}.\d{3}/\d{4}-\d{2})|(\d{14})$)");

                        if (Avaliacao)
                        {
                            // Only a matching value replaces the stored one. On a mismatch the
                            // field keeps its previous value and the caller gets an
                            // ArgumentException.
                            vcnpjcpf = value;
                        }
                        else
                            throw new System.ArgumentException("CNPJ inválido");

                        break;
                    case 14://CPF
                    case 11://CPF sem máscara
                        // A masked CPF is 14 characters, for example "123.456.789-01", and an
                        // unmasked one 11. The 11-digit alternative is not anchored at the start,
                        // so an unmasked CNPJ of 14 digits passes here too.
                        Avaliacao = Regex.IsMatch(value, @"(^(\d{3}.\d{3}.\d{3}-\d{2})|(\d{11})$)");

                        if (Avaliacao)
                        {
                            vcnpjcpf = value;
                        }
                        else
                            throw new System.ArgumentException("CPF inválido");
                        break;
                    default:
                        if (value != "")
                            throw new System.ArgumentException("CNPJ/CPF inválido");
                        vcnpjcpf = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Derived on each read by stripping "/", "." and "-". For example "123.456.789-01" becomes
        /// "12345678901".
        /// </summary>
        public string CNPJCPFSemMascara
        {
            get { return RetirarMascaraCNPJCPF(vcnpjcpf); }
        }

        public string InscricaoEstadualRG
        {
            get { return vinscestadualrg; }
            set
            {
                // The limit of 18 characters is inclusive. A longer value throws and leaves the
                // stored value unchanged.
                if (value.Length <= 18)
                {
                    vinscestadualrg = value;
                }
                else
                {
                    throw new System.ArgumentException("Inscrição Estadual/RG é maior que o permitido.");
                }
            }
        }

        public DateTime DataNascimento
        {
            get { return vdata_nascimento; }
            set { vdata_nascimento = value; }
        }

        public string Endereco
        {
            get { return vendereco; }
            set { vendereco = value; }
        }

        public string NumeroEndereco
        {
            get { return vnumero; }
            set { vnumero = value; }
        }

        public string Bairro
        {
            get { return vbairro; }
            set { vbairro = value; }
        }

        public int CodigoMunicipio
        {
            get { return vcodigo_municipio; }
            set { vcodigo_municipio = value; }
        }

        public string NomeMunicipio
        {
            get { return vnomemunicipio; }
        }

        public string UF
        {
            get { return vuf; }
        }

        public string CEP
        {
            get { return vcep; }
            set { vcep = value; }
        }

        public string Site
        {
            get { return vsite; }
            set { vsite = value; }
        }

        public string Email
        {
            get { return vemail; }
            set { vemail = value; }
        }

        public double LimiteCompra
        {
            get { return vlimitecompra; }
            set { vlimitecompra = value; }
        }

        public bool ClienteBloqueado
        {
            get { return vclientebloqueado; }
            set { vclientebloqueado = value; }
        }

        public string MotivoBloquear
        {
            get { return vmotivobloquear; }
            set { vmotivobloquear = value; }
        }

        public string BloquearLimiteCompraMotivo
        {
            get { return vlimitecompramotivo; }
            set { vlimitecompramotivo = value; }
        }

        public int Vendedor
        {
            get { return vvendedor; }
            set { vvendedor = value; }
        }

        public string Telefone1
        {
            get { return vtelefone1; }
            set { vtelefone1 = value; }
        }

        public string Telefone2
        {
            get { return vtelefone2; }
            set { vtelefone2 = value; }
        }

        public bool BloquearPedido
        {
            get { return vbloquearpedido; }
            set { vbloquearpedido = value; }
        }

        public bool DescontoPedido
        {
            get { return vdescontopedido; }
            set { vdescontopedido = value; }
        }

        public bool PedidoLimiteExcedido
        {
            get { return vpedidolimiteexcedido; }
            set { vpedidolimiteexcedido = value; }
        }

        public int FormaPagamento
        {
            get { return vformapagamento; }
            set { vformapagamento = value; }
        }

        public string DescricaoFormaPagamento
        {
            get { return vformapagamentoDescricao; }
        }

        public int TipoPreco
        {
            get { return vtipopreco; }
            set { vtipopreco = value; }
        }

        public string DescricaoTipoPreco
        {
            get { return vtipoprecoDescricao; }
        }

        public bool PedidoPadrao
        {
            get { return vpedidopadrao; }
            set { vpedidopadrao = value; }
        }

        public bool ExibirPrecoAnterior
        {
            get { return vexibirprecoanterior; }
            set { vexibirprecoanterior = value; }
        }

        public string Regiao
        {
            get { return vregiao; }
            set { vregiao = value; }
        }

        public bool ValidarCodigo
        {
            get { return vvalidarCodigo; }
            set { vvalidarCodigo = value; }
        }

        public bool ValidaExclusao
        {
            get { return vfcExcluir; }
            set { vfcExcluir = value; }
        }

        /// <summary>
        /// Returns the array instance itself, so a caller that changes an element also changes the
        /// labels used by DisplayCampoPesquisaPreferecial and ListagemClientes.
        /// </summary>
        public string[] ListaCamposPesquisa
        {
            get { return this.campospesquisa; }
        }

        public string[] CondicoesPesquisa
        {
            get { return enumeradores.ClienteCondicoesPesquisa; }
        }
        #endregion

        /// <summary>
        /// A new object starts from the default values that a fresh tbCliente carries.
        /// </summary>
        public Clientes()
        {
            ValoresDefault();
        }

        private void ValoresDefault()
        {
            // A separate tbCliente is used only as a source of defaults. The shared tb is not
            // touched, so it keeps the values of the last write.
            tbCliente dal = new tbCliente();
            vcodigo = dal.Codigo;
            vgid = dal.GID;
            vnome_rasocial = dal.NomeRazaoSocial;
            vsobrenome_fantasia = dal.SobrenomeFantasia;
            vdata_cadastro = dal.DataCadastro;
            vcnpjcpf = dal.CNPJCPF;
            vinscestadualrg = dal.InscricaoEstadualRG;
            vdata_nascimento = dal.DataNascimento;
            vendereco = dal.Endereco;
            vnumero = dal.NumeroEndereco;
            vbairro = dal.Bairro;
            vcodigo_municipio = dal.CodigoMunicipio;
            // These display-only fields have no counterpart in tbCliente and stay "" until
            // CarregarCliente fills them.
            vnomemunicipio = "";
            vuf = "";
            vcep = dal.CEP;
            vsite = dal.Site;
            vemail = dal.Email;
            vlimitecompra = dal.LimiteCompra;
            // tbCliente holds flags as integers. Only 1 maps to true; 0, -1 or any other value
            // maps to false.
            vclientebloqueado = dal.ClienteBloqueado==1?true:false;
            vmotivobloquear = dal.MotivoBloquear;
            vlimitecompramotivo = dal.BloquearLimiteCompraMotivo;
            vvendedor = dal.Vendedor;
            vtelefone1 = dal.Telefone1;
            vtelefone2 = dal.Telefone2;
            vbloquearpedido = dal.BloquearPedido==1?true:false;
            vdescontopedido = dal.DescontoPedido==1?true:false;
            vpedidolimiteexcedido = dal.PedidoLimiteExcedido==1?true:false;
            vformapagamento = dal.FormaPagamento;
            vformapagamentoDescricao = "";
            vtipopreco = dal.TipoPreco;
            vtipoprecoDescricao = "";
            vpedidopadrao = dal.PedidoPadrao==1?true:false;
            vexibirprecoanterior = dal.ExibirPrecoAnterior==1?true:false;
            vModificado = dal.Modificado==1?true:false;
            vregiao = "";
        }

        /// <summary>
        /// Runs its checks in this order: code, code range, name, CNPJ/CPF, duplicate CNPJ/CPF,
        /// city. It throws an ArgumentException at the first failure. valida is set to false only
        /// just before a throw, so any return from this method is true.
        /// </summary>
        private bool ValidarDados()
        {
            bool valida = true;            
            if (valida)
            {
                // The string form of an int is never empty, so a code of 0 passes this check.
                if (vcodigo.ToString() == "")
                {
                    valida = false;
                    throw new System.ArgumentException("Informe o Código.");
                }

                if (vvalidarCodigo)
                {
                    // The device configuration is read afresh on each validation.
                    Dispositivo oDisp = new Dispositivo();
                    oDisp.CarregarDados();
                    if (oDisp.FormaCadastroCliente == enumeradores.FormaCadastroCliente.Delimitado)
                    {
                        // Both bounds are inclusive. With a range of 100 to 199, code 199 passes
                        // and code 200 throws.
                        if (oDisp.CodigoClienteInicio > vcodigo || oDisp.CodigoClienteFinal < vcodigo)
                        {
                            valida = false;
                            throw new System.ArgumentException("Código não está na faixa determinada.");
                        }
                    }
                }
            }

            if (valida && vnome_rasocial == "")
            {
                valida = false;
                throw new System.ArgumentException("Informe Nome/Razão Social.");
            }

            if (valida && vcnpjcpf == "")
            {
                valida = false;
                throw new System.ArgumentException("Informe CNPJ/CPF.");
            }

            // This rule is not gated by "valida". Imported records skip the duplicate check.
            // Editar also runs this check: only another customer's CNPJ/CPF counts, not the one
            // stored for this code.
            if (!Importado && tb.SelectByCNPJCPF(RetirarMascaraCNPJCPF(vcnpjcpf)).Tables[0].Select("codigo <> " + vcodigo).Length > 0)
            {
                valida = false;
                throw new System.ArgumentException("CNPJ/CPF já está registrado.");
            }

            // A municipality code of 0 means no city was chosen.
            if (valida && vcodigo_municipio == 0)
            {
                valida = false;
                throw new System.ArgumentException("Informe Cidade.");
            }
            return valida;
        }

        /// <summary>
        /// Maps false to 0 and true to 1, the integer form tbCliente stores. It is the inverse of
        /// the == 1 tests in ValoresDefault.
        /// </summary>
        private int BoolToInt(bool valor)
        {
            int ret = -1;
            switch (valor)
            {
                case false:
                    ret = 0;
                    break;
                case true:
                    ret = 1;
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Returns false without writing when HabilitaNovoCadastro refuses. A validation failure
        /// throws instead of returning false.
        /// </summary>
        public bool Novo()
        {
            bool ret = false;

            if (HabilitaNovoCadastro())
            {
                if (ValidarDados())
                {
                    try
                    {
                        tb.Codigo = vcodigo;
                        tb.GID = vgid;
                        tb.NomeRazaoSocial = vnome_rasocial;
                        tb.SobrenomeFantasia = vsobrenome_fantasia;
                        // A registration date of 1 January 1900 is treated as unset and replaced
                        // by the current time. Because day and month are both 1, the parse yields
                        // that date under both day-first and month-first cultures.
                        if (vdata_cadastro == DateTime.Parse("1/1/1900"))
                        {
                            tb.DataCadastro = DateTime.Now;
                        }
                        else
                        {
                            tb.DataCadastro = vdata_cadastro;
                        }
                        tb.DataNascimento = vdata_nascimento;
                        // The value is stored unmasked, so lookups through SelectByCNPJCPF, which
                        // also receive unmasked values here, can match it.
                        tb.CNPJCPF = RetirarMascaraCNPJCPF(vcnpjcpf);
                        tb.InscricaoEstadualRG = vinscestadualrg;
                        tb.Endereco = vendereco;
                        tb.NumeroEndereco = vnumero;
                        tb.Bairro = vbairro;
                        tb.CodigoMunicipio = vcodigo_municipio;
                        tb.CEP = vcep;
                        tb.Site = vsite;
                        tb.Email = vemail;
                        tb.LimiteCompra = vlimitecompra;
                        tb.ClienteBloqueado = BoolToInt(vclientebloqueado);
                        tb.MotivoBloquear = vmotivobloquear;
                        tb.BloquearLimiteCompraMotivo = vlimitecompramotivo;
                        tb.Vendedor = vvendedor;
                        tb.Telefone1 = vtelefone1;
                        tb.Telefone2 = vtelefone2;
                        tb.BloquearPedido = BoolToInt(vbloquearpedido);
                        tb.DescontoPedido = BoolToInt(vdescontopedido);
                        tb.PedidoLimiteExcedido = BoolToInt(vpedidolimiteexcedido);
                        tb.FormaPagamento = vformapagamento;
                        tb.TipoPreco = vtipopreco;
                        tb.PedidoPadrao = BoolToInt(vpedidopadrao);
                        tb.ExibirPrecoAnterior = BoolToInt(vexibirprecoanterior);
                        if (vregiao != null)
                        {
                            tb.Regiao = vregiao;
                        }
                        tb.Modificado = BoolToInt(vModificado);

                        // ValoresDefault below runs whenever Insert returns, even with false, so a
                        // caller retrying must set the fields again.
                        ret = tb.Insert();

                        //descarregar campos
                        ValoresDefault();
                    }
                    catch (Exception ex)
                    {
                        // Only the message survives; the original exception type is replaced by
                        // ArgumentException. Validation errors are thrown before this try block
                        // and reach the caller unchanged.
                        throw new System.ArgumentException(ex.Message);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Editar does not consult HabilitaNovoCadastro or PodeEditar; it runs only ValidarDados
        /// before updating.
        /// </summary>
        public bool Editar()
        {
            bool ret = false;

            if (ValidarDados())
            {
                try
                {

                    tb.Codigo = vcodigo;
                    tb.GID = vgid;
                    tb.NomeRazaoSocial = vnome_rasocial;
                    tb.SobrenomeFantasia = vsobrenome_fantasia;
                    tb.CNPJCPF = RetirarMascaraCNPJCPF(vcnpjcpf);
                    // The date is written as loaded, unlike Novo, which substitutes the current
                    // time for the 1900 date.
                    tb.DataCadastro = vdata_cadastro;
                    tb.InscricaoEstadualRG = vinscestadualrg;
                    tb.Endereco = vendereco;
                    tb.NumeroEndereco = vnumero;
                    tb.Bairro = vbairro;
                    tb.CodigoMunicipio = vcodigo_municipio;
                    tb.CEP = vcep;
                    tb.Site = vsite;
                    tb.Email = vemail;
                    tb.LimiteCompra = vlimitecompra;
                    tb.ClienteBloqueado = BoolToInt(vclientebloqueado);
                    tb.MotivoBloquear = vmotivobloquear;
                    tb.BloquearLimiteCompraMotivo = vlimitecompramotivo;
                    tb.Vendedor = vvendedor;
                    tb.Telefone1 = vtelefone1;
                    tb.Telefone2 = vtelefone2;
                    tb.BloquearPedido = BoolToInt(vbloquearpedido);
                    tb.DescontoPedido = BoolToInt(vdescontopedido);
                    tb.PedidoLimiteExcedido = BoolToInt(vpedidolimiteexcedido);
                    tb.FormaPagamento = vformapagamento;
                    tb.TipoPreco = vtipopreco;
                    tb.PedidoPadrao = BoolToInt(vpedidopadrao);
                    tb.ExibirPrecoAnterior = BoolToInt(vexibirprecoanterior);
                    // Regiao is written even when null, unlike Novo, which skips it in that case.
                    tb.Regiao = vregiao;
                    tb.Modificado = BoolToInt(vModificado);

                    ret = tb.Update();

                    // tb.Update cannot write modificado, which its comparison query does not
                    // select: an edited customer is sent in the next export, an imported one not.
                    if (ret)
                    {
                        tb.UpdateModificado(vcodigo, tb.Modificado);
                    }

                    //descarregar campos
                    ValoresDefault();

                }
                catch (Exception ex)
                {
                    throw new System.ArgumentException(ex.Message);
                }
            }
            return ret;
        }

        /// <summary>
        /// With ValidaExclusao true, PodeExcluir must pass, and a refusal throws instead of
        /// returning false. With it false, the row is deleted directly. The loaded fields are not
        /// reset afterwards.
        /// </summary>
        public bool Apagar()
        {            
            bool ret = false;
            bool pode = true;

            if (ValidaExclusao)
            {
                pode = PodeExcluir(vcodigo);
            }

            if (pode)
            {
                ret = tb.Delete(this.vcodigo);                
            }
            else
            {
                throw new System.ArgumentException("O Cliente não pode ser excluído pelo dispositivo.");
            }
            
            return ret;
        }

        /// <summary>
        /// Uses the code currently loaded in this object.
        /// </summary>
        public void MarcarComoEnviado()
        {
            this.MarcarComoEnviado(this.vcodigo);
        }

        /// <summary>
        /// Only the flag is written: tb.Update would write every other field of tb as well, and
        /// cannot write modificado, which its comparison query does not select.
        /// </summary>
        public void MarcarComoEnviado(int pid)
        {
            // A value of 0 clears the flag that ListagemModificados filters on, so the customer is
            // no longer picked up as pending after sync.
            if (!tb.UpdateModificado(pid, 0))
            {
                // A false result from UpdateModificado reaches the caller as an ArgumentException
                // rather than a return value.
                throw new System.ArgumentException("Cliente não marcado.");
            }
        }

        /// <summary>
        /// Returns every customer row from tb with no filter applied.
        /// </summary>
        public DataSet ListagemClientes()
        {
            return tb.SelectAll();
        }

        /// <summary>
        /// Reads the row by column position, so the column order of SelectByCodigo's result must
        /// match these indexes. Column 0 is skipped and the argument is used as the code. Columns 1
        /// and 19 are also read by PodeExcluir. When no row matches, the fields are left as they
        /// were and nothing signals it; CodigoUsado can check first.
        /// </summary>
        public void CarregarCliente(int CodigoCliente)
        {
            DataSet ds = tb.SelectByCodigo(CodigoCliente);

            if (ds.Tables[0].Rows.Count > 0)
            {
                vcodigo = CodigoCliente;
                vgid = ds.Tables[0].Rows[0].ItemArray[1].ToString();
                vnome_rasocial = ds.Tables[0].Rows[0].ItemArray[2].ToString();
                vsobrenome_fantasia = ds.Tables[0].Rows[0].ItemArray[3].ToString();
                // The date is parsed from its text form using the current culture. Empty or
                // unparsable text throws a FormatException.
                vdata_cadastro = DateTime.Parse(ds.Tables[0].Rows[0].ItemArray[4].ToString());
                vcnpjcpf = ds.Tables[0].Rows[0].ItemArray[5].ToString();
                vinscestadualrg = ds.Tables[0].Rows[0].ItemArray[6].ToString();
                vdata_nascimento = DateTime.Parse(ds.Tables[0].Rows[0].ItemArray[7].ToString());
                vendereco = ds.Tables[0].Rows[0].ItemArray[8].ToString();
                vnumero = ds.Tables[0].Rows[0].ItemArray[9].ToString();
                vbairro = ds.Tables[0].Rows[0].ItemArray[10].ToString();
                vcodigo_municipio = int.Parse(ds.Tables[0].Rows[0].ItemArray[11].ToString());
                vcep = ds.Tables[0].Rows[0].ItemArray[12].ToString();
                vsite = ds.Tables[0].Rows[0].ItemArray[13].ToString();
                vemail = ds.Tables[0].Rows[0].ItemArray[14].ToString();
                // double.Parse and int.Parse also use the current culture and throw on empty text,
                // for example a null column whose ToString gives "".
                vlimitecompra = double.Parse(ds.Tables[0].Rows[0].ItemArray[15].ToString());
                // Flags are compared as text: only "1" is true.
                vclientebloqueado = ds.Tables[0].Rows[0].ItemArray[16].ToString()=="1";
                vmotivobloquear =  ds.Tables[0].Rows[0].ItemArray[17].ToString();
                vlimitecompramotivo = ds.Tables[0].Rows[0].ItemArray[18].ToString();
                vvendedor = int.Parse(ds.Tables[0].Rows[0].ItemArray[19].ToString());
                vtelefone1 = ds.Tables[0].Rows[0].ItemArray[20].ToString();
                vtelefone2 = ds.Tables[0].Rows[0].ItemArray[21].ToString();
                vbloquearpedido = ds.Tables[0].Rows[0].ItemArray[22].ToString()=="1";
                vdescontopedido = ds.Tables[0].Rows[0].ItemArray[23].ToString()=="1";
                vpedidolimiteexcedido = ds.Tables[0].Rows[0].ItemArray[24].ToString()=="1";
                vformapagamento = int.Parse( ds.Tables[0].Rows[0].ItemArray[25].ToString());
                vpedidopadrao = ds.Tables[0].Rows[0].ItemArray[26].ToString()=="1";
                vexibirprecoanterior = ds.Tables[0].Rows[0].ItemArray[27].ToString()=="1";
                vregiao = ds.Tables[0].Rows[0].ItemArray[28].ToString();
                vtipopreco = int.Parse( ds.Tables[0].Rows[0].ItemArray[29].ToString());
                // Columns 30 to 33 fill the four read-only display fields that have no setter.
                vnomemunicipio = ds.Tables[0].Rows[0].ItemArray[30].ToString();
                vuf = ds.Tables[0].Rows[0].ItemArray[31].ToString();
                vtipoprecoDescricao = ds.Tables[0].Rows[0].ItemArray[32].ToString();
                vformapagamentoDescricao = ds.Tables[0].Rows[0].ItemArray[33].ToString();
            }
        }

        /// <summary>
        /// Any row counts, including the customer's own. ValidarDados, by contrast, ignores the row
        /// with the current code.
        /// </summary>
        public bool CNPJCPFUsado(string cnpjcpf)
        {
            string c = RetirarMascaraCNPJCPF(cnpjcpf);
            DataSet ds = tb.SelectByCNPJCPF(c);

            return (ds.Tables[0].Rows.Count > 0) ? true : false;
        }

        public bool CodigoUsado(int codigo)
        {
            DataSet ds = tb.SelectByCodigo(codigo);

            return (ds.Tables[0].Rows.Count > 0) ? true : false;
        }

        /// <summary>
        /// Removes only "/", "." and "-"; spaces and other characters stay. A null argument throws.
        /// </summary>
        private string RetirarMascaraCNPJCPF(string valor)
        {
            return valor.Replace("/", "").Replace(".", "").Replace("-", "");
        }

        /// <summary>
        /// Returns 0 when no code can be generated. HabilitaNovoCadastro treats that 0 as a
        /// refusal.
        /// </summary>
        public int GerarCodigo()
        {
            int retorno = 0;
            Dispositivo oDisp = new Dispositivo();
            oDisp.CarregarDados();

            // Only Livre and Delimitado are handled. Any other mode leaves retorno at 0.
            switch (oDisp.FormaCadastroCliente)
            {
                case enumeradores.FormaCadastroCliente.Livre:
                    // In Livre mode the next code follows the highest code in the table, for
                    // example 57 gives 58, with no upper bound.
                    retorno = tb.UltimoCodigoUsado() + 1;           
                    break;
                case enumeradores.FormaCadastroCliente.Delimitado:
                    // This returns the highest code used within the range, or the code before the
                    // range when none is used yet. For example, a range of 100 to 199 with a last
                    // code of 150 yields 151, and with no code used it yields 100.
                    int ultimo = Math.Max(tb.UltimoCodigoUsado(oDisp.CodigoClienteInicio, oDisp.CodigoClienteFinal), oDisp.CodigoClienteInicio - 1);
                    // When the range is used up, for example the last code is 199 in a range of
                    // 100 to 199, retorno stays 0.
                    if (ultimo < oDisp.CodigoClienteFinal)
                    {
                        retorno = ultimo + 1;
                    }
                    break;
            }

            return retorno;
        }

        /// <summary>
        /// An imported record is always allowed. Otherwise the device must allow customer
        /// registration, and in Delimitado mode GerarCodigo must still find a free code in the
        /// range.
        /// </summary>
        public bool HabilitaNovoCadastro()
        {
            bool retorno = true;
            
            Dispositivo oDisp = new Dispositivo();
            oDisp.CarregarDados();

            if (!vImportado) //Se não tiver sendo importado, verifica config de dispositivo
            {               
                retorno = oDisp.CadastrarCliente;

                if (retorno)
                {
                    if (oDisp.FormaCadastroCliente == enumeradores.FormaCadastroCliente.Delimitado)
                    {
                        if (GerarCodigo() == 0)
                        {
                            retorno = false;
                        }
                    }
                }
            }

            return retorno;
        }

        /// <summary>
        /// Reads the device's preferred search field and converts it to an index into
        /// campospesquisa.
        /// </summary>
        public int CampoPesquisaPreferencial()
        {
            Dispositivo oDisp = new Dispositivo();
            oDisp.CarregarDados();

            return CampoPesquisaPreferencial(oDisp.CampoPesquisaCliente);
        }

        /// <summary>
        /// Código maps to 0 and Nome_ou_Razão_Social to 1, matching the order of campospesquisa.
        /// Any other value gives -1, which is not a valid index into that array.
        /// </summary>
        public int CampoPesquisaPreferencial(enumeradores.ClienteCamposPesquisa ID)
        {
            int ret = -1;

            switch (ID)
            {
                case enumeradores.ClienteCamposPesquisa.Código:
                    ret = 0;
                    break;
                case enumeradores.ClienteCamposPesquisa.Nome_ou_Razão_Social:
                    ret = 1;
                    break;                
            }

            return ret;
        }

        /// <summary>
        /// Accepts the display labels, with spaces. An unknown label falls back to
        /// Nome_ou_Razão_Social.
        /// </summary>
        public enumeradores.ClienteCamposPesquisa CampoPesquisaPreferencial(string CampoPesquisaDisplay)
        {
            enumeradores.ClienteCamposPesquisa ret = enumeradores.ClienteCamposPesquisa.Nome_ou_Razão_Social;

            switch (CampoPesquisaDisplay)
            {
                case "Código":
                    ret = enumeradores.ClienteCamposPesquisa.Código;
                    break;
                case "Nome ou Razão Social":
                    ret = enumeradores.ClienteCamposPesquisa.Nome_ou_Razão_Social;
                    break;                
            }

            return ret;
        }

        /// <summary>
        /// Accepts the enum names as ToString writes them, with underscores. An unknown name falls
        /// back to Nome_ou_Razão_Social.
        /// </summary>
        public enumeradores.ClienteCamposPesquisa ClienteCampoPesquisa__ToString(string valor)
        {
            enumeradores.ClienteCamposPesquisa ret = enumeradores.ClienteCamposPesquisa.Nome_ou_Razão_Social;

            switch (valor)
            {
                case "Código":
                    ret = enumeradores.ClienteCamposPesquisa.Código;
                    break;
                case "Nome_ou_Razão_Social":
                    ret = enumeradores.ClienteCamposPesquisa.Nome_ou_Razão_Social;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Chains device setting, enum, index and label, so the result is the label the device
        /// prefers.
        /// </summary>
        public string DisplayCampoPesquisaPreferecial()
        {
            int ID = this.CampoPesquisaPreferencial();

            return  this.DisplayCampoPesquisaPreferecial(ID);
        }

        public string DisplayCampoPesquisaPreferecial(enumeradores.ClienteCamposPesquisa ID)
        {
            int id = this.CampoPesquisaPreferencial(ID);

            return this.DisplayCampoPesquisaPreferecial(id);
        }

        /// <summary>
        /// ID must be 0 or 1; any other value throws IndexOutOfRangeException.
        /// </summary>
        public string DisplayCampoPesquisaPreferecial(int ID)
        {            
            return this.campospesquisa[ID];            
        }

        /// <summary>
        /// Both integer arguments index fixed arrays: CampoPesquisa indexes campospesquisa and
        /// CondicaoPesquisa indexes ClienteCondicoesPesquisa. Their display labels, not column
        /// names, go to SelectByParam.
        /// </summary>
        public DataSet ListagemClientes(int CampoPesquisa, int CondicaoPesquisa, string Termo, int Vendedor)
        {
            string campo = this.campospesquisa[CampoPesquisa];
            string condicao = enumeradores.ClienteCondicoesPesquisa[CondicaoPesquisa];
            // The location column joins the municipality name and UF with " - ", for example "NAME
            // - UF".
            string[] fields = { "clientes.codigo", "clientes.nome_rasocial", "clientes.sobrenome_fantasia",
                                "(municipio.nome+' - '+municipio.uf) AS localizacao" };

            return this.tb.SelectByParam(campo, condicao, Termo, fields, Vendedor);
        }

        public DataSet ListagemRegioes()
        {
            return this.tb.SelectOnlyRegiao();
        }

        /// <summary>
        /// Lists the rows SelectOnlyModificados picks. MarcarComoEnviado clears the flag these rows
        /// are selected by.
        /// </summary>
        public DataSet ListagemModificados()
        {
            return tb.SelectOnlyModificados();
        }

        /// <summary>
        /// Deletion is allowed only when the customer exists, its column 1 is blank after trimming
        /// and its column 19 equals the device's responsible code. For example, a blank column 1
        /// with seller 12 on a device whose responsible code is 12 gives true; an unknown code
        /// gives false.
        /// </summary>
        public bool PodeExcluir(int ID)
        {
            bool ret = false;

            //Obtem dados do cliente
            DataSet ds = this.tb.SelectByCodigo(ID);
            
            if (ds.Tables[0].Rows.Count > 0)
            {
                //obtem dados do dispositivo
                Dispositivo oDisp = new Dispositivo();
                oDisp.CarregarDados();

                ret = (ds.Tables[0].Rows[0].ItemArray[1].ToString().Trim() == "" && oDisp.CodigoResponsavel == int.Parse(ds.Tables[0].Rows[0].ItemArray[19].ToString()));
            }

            return ret;
        }

        public bool PodeEditar(int ID)
        {
            bool ret = true;

            //obtem dados do dispositivo
            Dispositivo oDisp = new Dispositivo();
            oDisp.CarregarDados();

            // The check uses this object's loaded vvendedor and vgid, so CarregarCliente must run
            // first. It requires a non-blank vgid, the opposite of PodeExcluir's blank
            // requirement, and requires the device to allow editing.
            ret = (oDisp.EditarCadastroCliente && this.vvendedor == oDisp.CodigoResponsavel && this.vgid.Trim()!="");

            return ret;
        }
    }
}

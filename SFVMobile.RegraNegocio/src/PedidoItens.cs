/*
 * Represents one item of an order and keeps its unit price, net price, discount percentage and
 * total consistent whenever one of them is set. It also validates the item and saves, loads and
 * deletes it through a tbPedidoItens table object. The PrecoDesconto, DescontoPorcentagem and
 * PrecoTotal setters call into each other, and the shared vfc_origem field records which setter
 * began a chain. Only that chain's follow-up steps run, and the setter that claimed the field sets
 * it back to Nulo when it finishes. Recalculation happens only while the transaction mode is
 * Acréscimo; in any other mode the total is forced to 0. Novo and Editar validate first, then copy
 * every field onto the table object before inserting or updating.
 */
using System;
using System.Collections.Generic;
using System.Data;

using SFVMobile.CamadaPersistencia;

namespace SFVMobile.RegraNegocio
{
    public class PedidoItens
    {
        #region Atributos..
        /// <summary>
        /// One table object is shared by every persistence call. Novo and Editar overwrite its
        /// fields on each call, but Novo never assigns its Id.
        /// </summary>
        private tbPedidoItens tb = new tbPedidoItens();

        private int vid = 0;
        private int vidpedido = 0;
        private int vidproduto = 0;
        private int vtipopreco = 0;
        private int vtipotransacao = 0;
        /// <summary>
        /// Starts as Acréscimo, so a new item recalculates totals before any transaction code is
        /// set. ValoresDefault does not change this field.
        /// </summary>
        private enumeradores.TipoTransacao venumtipotransacao = enumeradores.TipoTransacao.Acréscimo;
        private double vprecobruto = 0.0;
        private double vprecominimo = 0.0;
        private double vprecodesconto = 0.0;
        private float vdescontoporcentagem = 0.0F;
        private float vqtd = 0.0F;
        private double vtotal_preco = 0.0;
        /// <summary>
        /// Chooses the rounding branch in the DescontoPorcentagem setter. ValoresDefault clears it,
        /// so it must be set again after Novo.
        /// </summary>
        private bool varredondadesconto = false;
        private enumeradores.GeneroProdutoVenda vgenerovenda;
        /// <summary>
        /// Guard for the chain of setters. Nulo means no chain is running. The first of
        /// PrecoDesconto, DescontoPorcentagem or PrecoTotal to run claims the field, and nested
        /// setter calls see it is taken and leave it alone. Only the claiming setter resets it.
        /// </summary>
        private enumeradores.OrigemAcao vfc_origem = enumeradores.OrigemAcao.Nulo;
        #endregion

        #region Propriedades..
        public int ID { get { return vid; } set { vid = value; } }
        public int IDPedido { get { return vidpedido; } set { vidpedido = value; } }
        public int IDProduto { get { return vidproduto; } set { vidproduto = value; } }
        public int TipoPreco { get { return vtipopreco; } set { vtipopreco = value; } }
        public int TipoTransacao
        {
            get
            {
                return vtipotransacao;
            }
            set
            {
                // Setting the numeric code also loads the enum mode through
                // TipoTransacao.CarregarTipoTransacao. Assigning vtipotransacao directly, as
                // ValoresDefault does, leaves venumtipotransacao unchanged.
                vtipotransacao = value;
                TipoTransacao tt = new TipoTransacao();
                tt.CarregarTipoTransacao(vtipotransacao);
                venumtipotransacao = tt.Tipo;
            }
        }
        public enumeradores.TipoTransacao ModoTipoTransacao { get { return venumtipotransacao; } }
        public double PrecoBruto
        {
            get
            {
                return vprecobruto;
            }
            set
            {
                vprecobruto = value;
                // If there is no net price yet (zero or negative), the net price follows the gross
                // price through its setter, which also recomputes the percentage and the total. If
                // a net price already exists, changing the gross price leaves it and the
                // percentage unchanged. Example: gross 10, net 0, quantity 3 makes the net price
                // 10 and the total CalcularTotal(10, 3).
                if(vprecodesconto <= 0)
                    PrecoDesconto = vprecobruto;

                CalcularTotalItem();
            }
        }
        public double PrecoMinimo { get { return vprecominimo; } set { vprecominimo = value; } }
        public double PrecoDesconto
        {
            get
            {
                return vprecodesconto;
            }
            set
            {
                // This setter claims the field only when no chain is running. Called from
                // DescontoPorcentagem (origin Desconto), it recomputes the total but keeps the
                // percentage. Called from a PrecoTotal chain, it recomputes neither, so the total
                // the caller entered stands.
                if (vfc_origem == enumeradores.OrigemAcao.Nulo)
                    vfc_origem = enumeradores.OrigemAcao.PreçoUnitário;

                    // The net price is stored in every mode, even when no recalculation follows.
                    vprecodesconto = value;

                    if (SomaValorTotal(venumtipotransacao))
                    {
                        if (vfc_origem == enumeradores.OrigemAcao.PreçoUnitário)
                            vdescontoporcentagem = CalcularDescontoPeloPrecoUnitarioDesconto();
                        if (vfc_origem == enumeradores.OrigemAcao.PreçoUnitário || vfc_origem == enumeradores.OrigemAcao.Desconto)
                            CalcularTotalItem();
                    }

                // Releases the origin only when this setter claimed it, so an outer chain keeps
                // its claim.
                if (vfc_origem == enumeradores.OrigemAcao.PreçoUnitário)
                    vfc_origem = enumeradores.OrigemAcao.Nulo;
            }
        }
        public float DescontoPorcentagem
        {
            get
            {
                return vdescontoporcentagem;
            }
            set
            {
                if (vfc_origem == enumeradores.OrigemAcao.Nulo)
                    vfc_origem = enumeradores.OrigemAcao.Desconto;

                // Kept so the percentage can be restored if the recalculation below throws.
                float vDescAntigo = vdescontoporcentagem;

                vdescontoporcentagem = value;

                // Prices are recomputed only in Acréscimo mode and only when this setter or
                // PrecoTotal began the chain. For any other origin, the percentage is stored
                // without changing prices.
                if (SomaValorTotal(venumtipotransacao) && (vfc_origem == enumeradores.OrigemAcao.Desconto || vfc_origem == enumeradores.OrigemAcao.PreçoTotal))
                {
                    try
                    {
                        // In rounding mode the helper returns both the net price and a corrected
                        // percentage, and both are stored as they come back. As in the other
                        // branch, the total follows the new price unless PrecoTotal is driving.
                        if (varredondadesconto)
                        {
                            Calculos.CalculosValores cc = SFVMobile.RegraNegocio.Calculos.CalcularPrecoLiquidoComCorrecaoDesconto(vprecobruto, vdescontoporcentagem);
                            vprecodesconto = cc.ValorLiquido;
                            vdescontoporcentagem = cc.Desconto;
                            if (vfc_origem == enumeradores.OrigemAcao.Desconto)
                                CalcularTotalItem();
                        }
                        else
                        {
                            // Goes through the PrecoDesconto setter. Because the origin is already
                            // taken there, that setter neither claims it nor recomputes the
                            // percentage. It updates the total only when the origin is Desconto.
                            PrecoDesconto = CalcularPrecoDescontoPeloDesconto();
                        }
                    }
                    catch
                    {
                        // The exception is swallowed and only the percentage is rolled back. A net
                        // price or total assigned before the failure keeps its new value.
                        vdescontoporcentagem = vDescAntigo;
                    }
                }

                if (vfc_origem == enumeradores.OrigemAcao.Desconto)
                    vfc_origem = enumeradores.OrigemAcao.Nulo;
            }
        }
        public float Quantidade
        {
            get
            {
                return vqtd;
            }
            set
            {
                // Every quantity change recomputes the total from the current net price. In
                // Acréscimo mode, a net price of zero or less is first replaced by the gross
                // price.
                vqtd = value;
                CalcularTotalItem();
            }
        }
        public enumeradores.GeneroProdutoVenda GeneroVenda { get { return vgenerovenda; } set { vgenerovenda = value; } }
        public string StringToEnumGeneroVenda
        {
            set
            {
                // A null value also falls through to default, giving Individual. Both "Coletiva"
                // and "Coletivo" map to Coletivo.
                switch (value)
                {
                    case "Coletiva":
                    case "Coletivo":
                        vgenerovenda = enumeradores.GeneroProdutoVenda.Coletivo;
                        break;
                    default:
                        vgenerovenda = enumeradores.GeneroProdutoVenda.Individual;
                        break;
                }
            }
        }
        public double PrecoTotal
        {
            get
            {
                return vtotal_preco;
            }
            set
            {
                if (vfc_origem == enumeradores.OrigemAcao.Nulo)
                    vfc_origem = enumeradores.OrigemAcao.PreçoTotal;

                // Kept so the total can be restored if deriving the percentage fails.
                double vTotalAntigo = vtotal_preco;

                vtotal_preco = value;

                // Works in reverse. The percentage is derived from the entered total against gross
                // price times quantity. The DescontoPorcentagem setter, seeing origin PreçoTotal,
                // then derives the net unit price and leaves the entered total untouched.
                if (SomaValorTotal(venumtipotransacao) && vfc_origem == enumeradores.OrigemAcao.PreçoTotal)
                {
                    try
                    {
                        // DescontoPorcentagem catches its own failures, so exceptions caught here
                        // come from deriving the percentage.
                        DescontoPorcentagem = CalcularDescontoPeloPrecoTotalDesconto();
                    }
                    catch
                    {
                        vtotal_preco = vTotalAntigo;
                    }
                    finally
                    {
                        // Releases the origin whether the calculation succeeded or failed.
                        vfc_origem = enumeradores.OrigemAcao.Nulo;
                    }
                }

                // For a mode that does not add to the total, the origin claimed above is released
                // here, so later price and percentage changes recalculate again.
                if (vfc_origem == enumeradores.OrigemAcao.PreçoTotal)
                    vfc_origem = enumeradores.OrigemAcao.Nulo;
            }
        }
        
        public bool ArredondarDesconto { get { return varredondadesconto; } set { varredondadesconto = value; } }
        #endregion

        #region Metódos..
        /// <summary>
        /// A new item starts from the defaults of a fresh table object.
        /// </summary>
        public PedidoItens()
        {
            ValoresDefault();
        }
        /// <summary>
        /// Fields are assigned directly rather than through the setters, so no recalculation chain
        /// runs. The genre is the exception: it is converted from the table's string, where an
        /// unrecognised value becomes Individual. vfc_origem and the transaction mode are left as
        /// they were.
        /// </summary>
        public void ValoresDefault()
        {
            tbPedidoItens dados = new tbPedidoItens();
            vid = dados.Id;
            vidpedido = dados.IDPedido;
            vidproduto = dados.IDProduto;
            vtipopreco = dados.TipoPreco;
            vtipotransacao = dados.TipoTransacao;
            vprecobruto = dados.PrecoBruto;
            vprecominimo = dados.PrecoMinimo;
            vprecodesconto = dados.PrecoDesconto;
            vdescontoporcentagem = dados.DescontoPorcentagem;
            vqtd = dados.Quantity;
            StringToEnumGeneroVenda = dados.GeneroVenda;
            vtotal_preco = dados.PrecoTotal;
            varredondadesconto = false;
        }

        #region Básicos..

        #region Validação..
        /// <summary>
        /// Throws an ArgumentException at the first failed check, so it either returns true or
        /// throws. Prices, percentage and quantity of zero pass; only negative values are rejected.
        /// </summary>
        private bool ValidarDados()
        {
            bool validado = true;

            if (validado && vidpedido <= 0)
            {
                validado = false;
                throw new ArgumentException("O Número do Pedido não foi informado.");
            }
            if (validado && vidproduto <= 0)
            {
                validado = false;
                throw new ArgumentException("O Produto não foi informado.");
            }
            // The price-type and transaction-type codes are required only in Acréscimo mode.
            if (validado && SomaValorTotal(venumtipotransacao) && vtipopreco <= 0)
            {
                validado = false;
                throw new ArgumentException("O Tipo de Preço não foi informado.");
            }
            if (validado && SomaValorTotal(venumtipotransacao) && vtipotransacao <= 0)
            {
                validado = false;
                throw new ArgumentException("O Tipo de Transação não foi informado.");
            }
            if (validado && vprecobruto < 0)
            {
                validado = false;
                throw new ArgumentException("O Preço Bruto inválido.");
            }
            if (validado && vprecodesconto < 0)
            {
                validado = false;
                throw new ArgumentException("O Preço Desconto inválido.");
            }
            if (validado && vprecominimo < 0)
            {
                validado = false;
                throw new ArgumentException("O Preço Mínimo inválido.");
            }
            if (validado && vdescontoporcentagem < 0)
            {
                validado = false;
                throw new ArgumentException("Porcentagem Desconto não informada.");
            }
            if (validado && vqtd < 0)
            {
                validado = false;
                throw new ArgumentException("Quantidade não informada.");
            }

            return validado;
        }
        #endregion

        #region Insert, Update, Insert/Update..
        /// <summary>
        /// Validation exceptions propagate unchanged because validation runs outside the try block.
        /// Persistence exceptions are rethrown as ArgumentException carrying only the original
        /// message.
        /// </summary>
        public bool Novo()
        {
            bool Valido = false;
            if (ValidarDados())
            {
                try
                {
                    tb.IDPedido = vidpedido;
                    tb.IDProduto = vidproduto;
                    tb.TipoPreco = vtipopreco;
                    tb.TipoTransacao = vtipotransacao;
                    tb.PrecoBruto = vprecobruto;
                    tb.PrecoMinimo = vprecominimo;
                    tb.PrecoDesconto = vprecodesconto;
                    tb.DescontoPorcentagem = vdescontoporcentagem;
                    tb.Quantity = vqtd;
                    tb.GeneroVenda = vgenerovenda.ToString();

                    // The stored total is saved as it stands; it is not recalculated here.
                    tb.PrecoTotal = vtotal_preco;

                    Valido = tb.Insert();
                    // Resets all fields after the insert call, whatever Insert returned. The
                    // caller's values are then gone from this object.
                    ValoresDefault();
                }
                catch (Exception ex)
                {
                    throw new ArgumentException(ex.Message);
                }
            }

            return Valido;
        }
        /// <summary>
        /// Like Novo, but it also sends the item Id, calls Update and keeps the current values
        /// afterwards.
        /// </summary>
        public bool Editar()
        {
            bool Valido = false;
            if (ValidarDados())
            {
                try
                {
                    tb.Id = vid;
                    tb.IDPedido = vidpedido;
                    tb.IDProduto = vidproduto;
                    tb.TipoPreco = vtipopreco;
                    tb.TipoTransacao = vtipotransacao;
                    tb.PrecoBruto = vprecobruto;
                    tb.PrecoMinimo = vprecominimo;
                    tb.PrecoDesconto = vprecodesconto;
                    tb.DescontoPorcentagem = vdescontoporcentagem;
                    tb.Quantity = vqtd;
                    tb.GeneroVenda = vgenerovenda.ToString();

                    tb.PrecoTotal = vtotal_preco;

                    Valido = tb.Update();
                }
                catch (Exception ex)
                {
                    throw new ArgumentException(ex.Message);
                }
            }

            return Valido;
        }
        #endregion

        #region Delete..
        /// <summary>
        /// Deletes a single item by its id, while ApagarItensPedido deletes every item of the given
        /// order.
        /// </summary>
        public bool Apagar(int pid)
        {
            return tb.Delete(pid);
        }
        public bool ApagarItensPedido(int pidpedido)
        {
            return tb.DeleteByIdPedido(pidpedido);
        }
        #endregion

        #region Carregar..
        /// <summary>
        /// Reads the first row of the first table by column position: order, product, price type,
        /// transaction code, gross, minimum, net, percentage, quantity, genre, total. If the query
        /// returns no rows, Rows[0] throws. Numbers are parsed from text using the current culture.
        /// Fields are assigned directly, so the stored total is kept rather than recalculated.
        /// </summary>
        public void CarregarItem(int pid)
        {
            DataSet ds = tb.SelectById(pid);
            vid = pid;
            vidpedido = int.Parse(ds.Tables[0].Rows[0].ItemArray[0].ToString());
            vidproduto = int.Parse(ds.Tables[0].Rows[0].ItemArray[1].ToString());
            vtipopreco = int.Parse(ds.Tables[0].Rows[0].ItemArray[2].ToString());
            // Through the setter, so ModoTipoTransacao follows the stored code.
            TipoTransacao = int.Parse(ds.Tables[0].Rows[0].ItemArray[3].ToString());
            vprecobruto = double.Parse(ds.Tables[0].Rows[0].ItemArray[4].ToString());
            vprecominimo = double.Parse(ds.Tables[0].Rows[0].ItemArray[5].ToString());
            vprecodesconto = double.Parse(ds.Tables[0].Rows[0].ItemArray[6].ToString());
            vdescontoporcentagem = float.Parse(ds.Tables[0].Rows[0].ItemArray[7].ToString());
            vqtd = float.Parse(ds.Tables[0].Rows[0].ItemArray[8].ToString());
            StringToEnumGeneroVenda = ds.Tables[0].Rows[0].ItemArray[9].ToString();
            vtotal_preco = double.Parse(ds.Tables[0].Rows[0].ItemArray[10].ToString());
        }
        public DataSet CarregarItemToDataSet(int pid)
        {
            return tb.SelectById(pid);
        }
        public DataSet ListagemItensPorPedido(int pid_pedido)
        {
            return tb.SelectByIdPedido(pid_pedido);
        }
        /// <summary>
        /// Runs the full listing query and counts its rows.
        /// </summary>
        public int ContadorItensPedido(int pid_pedido)
        {
            DataSet ds = ListagemItensPorPedido(pid_pedido);
            return ds.Tables[0].Rows.Count;
        }
        public DataSet ListagemPrecoVendaAnterior(int pid_cliente, int pid_produto, int ptipopreco, int limite)
        {
            return tb.SelectPrecoVendaByIdClienteEIdProdutoETipoPreco(pid_cliente, pid_produto, ptipopreco, limite);
        }
        /// <summary>
        /// Stricter than StringToEnumGeneroVenda: only the exact text "Coletivo" gives Coletivo, so
        /// "Coletiva" returns Individual.
        /// </summary>
        public enumeradores.GeneroProdutoVenda StringToGeneroProdutoVenda(string valor)
        {
            enumeradores.GeneroProdutoVenda _return = enumeradores.GeneroProdutoVenda.Individual;
            switch (valor)
            {
                case "Individual":
                    _return = enumeradores.GeneroProdutoVenda.Individual;
                    break;
                case "Coletivo":
                    _return = enumeradores.GeneroProdutoVenda.Coletivo;
                    break;
            }
            return _return;
        }
        #endregion

        #endregion

        #region Cálculos..

        #region Métodos..
        /// <summary>
        /// Each parameterless overload fills its arguments from this item's own fields.
        /// </summary>
        public double TotalPrecoBruto()
        {
            return TotalPrecoBruto(vprecobruto, vqtd);
        }
        public double TotalPrecoBruto(double vPrecoBruto, float vQuantidade)
        {
            return Calculos.CalcularTotal(vPrecoBruto, vQuantidade);
        }
        public double TotalPrecoMinimo()
        {
            return TotalPrecoMinimo(vprecominimo, vqtd);
        }
        public double TotalPrecoMinimo(double vPrecoMinimo, float vQuantidade)
        {
            return Calculos.CalcularTotal(vPrecoMinimo, vQuantidade);
        }
        /// <summary>
        /// In Acréscimo mode, a net price of zero or less is replaced by the gross price before the
        /// total is computed. In other modes the total becomes 0 and the net price is untouched.
        /// Example: net 0, gross 5, quantity 4 sets net to 5 and total to CalcularTotal(5, 4).
        /// </summary>
        public void CalcularTotalItem()
        {
            if (SomaValorTotal(venumtipotransacao))
            {
                if (vprecodesconto <= 0)
                    vprecodesconto = vprecobruto;

                vtotal_preco = Calculos.CalcularTotal(vprecodesconto, vqtd);
            }
            else
                vtotal_preco = 0;
        }
        public float CalcularQuantidadeIndividualEmColetivo(float QuantidadeColetivo)
        {
            return CalcularQuantidadeIndividualEmColetivo(vqtd, QuantidadeColetivo);
        }
        /// <summary>
        /// Float division, so a bundle size of 0 yields infinity or NaN instead of throwing.
        /// Example: 24 units with 12 per bundle gives 2.
        /// </summary>
        public float CalcularQuantidadeIndividualEmColetivo(float QuantidadeIndividual, float QuantidadeColetivo)
        {
            return QuantidadeIndividual / QuantidadeColetivo;
        }
        public float CalcularQuantidadeColetivoEmIndividual(float QuantidadeIndividual)
        {
            return CalcularQuantidadeColetivoEmIndividual(vqtd, QuantidadeIndividual);
        }
        /// <summary>
        /// Multiplies the bundles by the units per bundle. For example, 2 bundles with 12 per
        /// bundle gives 24.
        /// </summary>
        public float CalcularQuantidadeColetivoEmIndividual(float QuantidadeColetiva, float QuantidadeIndividual)
        {
            return QuantidadeColetiva * QuantidadeIndividual;
        }
        public float CalcularDescontoPeloPrecoUnitarioDesconto()
        {
            return CalcularDescontoPeloPrecoUnitarioDesconto(vprecodesconto, vprecobruto);
        }
        /// <summary>
        /// The parameter order is swapped on purpose: Calculos.CalcularDesconto takes the gross
        /// value first, then the discounted one.
        /// </summary>
        private float CalcularDesconto(double vValorComDesconto, double vValorBruto)
        {
            return Calculos.CalcularDesconto(vValorBruto, vValorComDesconto);
        }
        public float CalcularDescontoPeloPrecoUnitarioDesconto(double vPrecoDesconto, double vPrecoBruto)
        {
            return CalcularDesconto(vPrecoDesconto, vPrecoBruto);
        }
        /// <summary>
        /// Compares the current total with the gross unit price times the quantity, both taken from
        /// this item.
        /// </summary>
        public float CalcularDescontoPeloPrecoTotalDesconto()
        {
            return CalcularDescontoPeloPrecoTotalDesconto(vtotal_preco, TotalPrecoBruto());
        }
        public float CalcularDescontoPeloPrecoTotalDesconto(double vPrecoTotalDesconto, double vPrecoTotalBruto)
        {
            return CalcularDesconto(vPrecoTotalDesconto, vPrecoTotalBruto);
        }
        public double CalcularPrecoDescontoPeloDesconto()
        {
            return CalcularPrecoDescontoPeloDesconto(vdescontoporcentagem);
        }
        public double CalcularPrecoDescontoPeloDesconto(float vdesconto)
        {
            return CalcularPrecoDescontoPeloDesconto(vdesconto, vprecobruto);
        }
        /// <summary>
        /// Calculos.CalcularPrecoLiquido takes the gross value first, then the percentage.
        /// </summary>
        private double CalcularPrecoDesconto(float vPercentualDesconto, double vValorBruto)
        {
            return Calculos.CalcularPrecoLiquido(vValorBruto, vPercentualDesconto);
        }
        public double CalcularPrecoDescontoPeloDesconto(float vdesconto, double vprecobruto)
        {
            return CalcularPrecoDesconto(vdesconto, vprecobruto);
        }
        public double CalcularPrecoTotalPeloDesconto()
        {
            return CalcularPrecoTotalPeloDesconto(vdescontoporcentagem);
        }
        public double CalcularPrecoTotalPeloDesconto(float vdesconto)
        {
            return CalcularPrecoDesconto(vdesconto, vprecobruto);
        }
        /// <summary>
        /// True when the net unit price is at or above the minimum; equal values pass, including
        /// both at 0.
        /// </summary>
        public bool VerificarPrecoMinimo()
        {
            return vprecodesconto >= vprecominimo;
        }
        public float QuantidadeProdutosPedido()
        {
            return QuantidadeProdutosPedido(vidpedido);
        }
        public float QuantidadeProdutosPedido(int IdPedido)
        {
            DataSet dr = tb.CountQuantidadeProdutosByIdPedido(IdPedido);
            // The count query returns one row per distinct product, so the row count is the
            // number of products; an order with no items gives 0.
            return dr.Tables[0].Rows.Count;
        }
        public float QuantidadeItensPedido()
        {
            return QuantidadeItensPedido(vidpedido);
        }
        public float QuantidadeItensPedido(int IdPedido)
        {
            DataSet dr = tb.CountQuantidadeItensByPedido(IdPedido);
            // For an order with no items the sum comes back as NULL, which counts as 0.
            object soma = dr.Tables[0].Rows[0].ItemArray[0];
            return soma == DBNull.Value ? 0 : float.Parse(soma.ToString());
        }
        #endregion

        #region Display..
        /// <summary>
        /// The list order matches the two labels that EnumGeneroVenda__ToDisplayGeneroVenda
        /// produces.
        /// </summary>
        public List<string> DisplayGeneroVenda()
        {
            List<string> vDisplayGeneroVenda = new List<string>();
            vDisplayGeneroVenda.Add("Unitário");
            vDisplayGeneroVenda.Add("Fardo/Caixa");
            return vDisplayGeneroVenda;
        }
        public enumeradores.GeneroProdutoVenda DisplayGeneroVenda__ToEnumGeneroVenda(string valor)
        {
            enumeradores.GeneroProdutoVenda genero = enumeradores.GeneroProdutoVenda.Individual;

            // Trims and lowercases using the current culture. Only "Fardo/Caixa" in any case maps
            // to Coletivo; "Unitário" and any other text give Individual. A null value throws on
            // Trim.
            if (valor.Trim().ToLower() == "fardo/caixa")
            {
                genero = enumeradores.GeneroProdutoVenda.Coletivo;
            }

            return genero;
        }
        public string EnumGeneroVenda__ToDisplayGeneroVenda(enumeradores.GeneroProdutoVenda valor)
        {
            string display = "";

            // Any enum value other than the two handled here returns an empty string.
            switch (valor)
            {
                case enumeradores.GeneroProdutoVenda.Individual:
                    display = "Unitário";
                    break;
                case enumeradores.GeneroProdutoVenda.Coletivo:
                    display = "Fardo/Caixa";
                    break;
            }

            return display;
        }
        #endregion

        #region Funções..
        /// <summary>
        /// This test gates every recalculation in the setters and CalcularTotalItem, and two of the
        /// checks in ValidarDados.
        /// </summary>
        public static bool SomaValorTotal(enumeradores.TipoTransacao modo)
        {
            return modo == enumeradores.TipoTransacao.Acréscimo;
        }
        /// <summary>
        /// Returns the absolute difference of the two quantities; equal quantities give 0. Example:
        /// 5 before and 8 now gives 3.
        /// </summary>
        private float CalcularEstoque(float pQtdAnterior, float pQtdAtual)
        {
            float vTotalEst = 0;

            if (pQtdAtual > pQtdAnterior)
                vTotalEst = pQtdAtual - pQtdAnterior;
            else
                if (pQtdAnterior > pQtdAtual)
                    vTotalEst = pQtdAnterior - pQtdAtual;

            return vTotalEst;
        }
        #endregion

        #endregion

        #endregion


    }
}

/*
 * Manages price-type records, each with an ID, a description and one of the enumeradores.TipoPreco
 * values. The enum is stored in the table as its member name through ToString and read back with
 * StringToTipoPrecoEnum, so the names in that switch must match the enum members. Novo and Editar
 * validate the fields, copy them into the shared tbTipoPreco, call Insert or Update and then reset
 * the fields to defaults. CarregarTipoPreco refills the fields from the row found for an ID.
 */
using System;
using System.Data;
using SFVMobile.CamadaPersistencia;

namespace SFVMobile.RegraNegocio
{
    public class TipoPreco
    {
        /// <summary>
        /// Shared by the save, delete and query methods; resetting the defaults uses a separate
        /// instance and leaves this one as last written.
        /// </summary>
        private tbTipoPreco tb = new tbTipoPreco();

        private int vid;
        public int ID
        {
            get { return vid; }
            set { vid = value; }
        }

        private string vdescricao;
        public string Descricao
        {
            get { return vdescricao; }
            set { vdescricao = value; }
        }
        
        private enumeradores.TipoPreco vtipopreco;
        public enumeradores.TipoPreco Tipo
        {
            get { return vtipopreco; }
            set { vtipopreco = value; }
        }

        public TipoPreco()
        {
            ValoresDefault();
        }

        #region StringToTipoPrecoEnum

        /// <summary>
        /// Matches the exact, case-sensitive member name; any other text, including null, becomes
        /// Vista, so "vista" or "Promocao" also read as Vista.
        /// </summary>
        public enumeradores.TipoPreco StringToTipoPrecoEnum(string valor)
        {
            enumeradores.TipoPreco tpReturn;

            switch (valor)
            {
                case "Vista":
                    tpReturn = enumeradores.TipoPreco.Vista;
                    break;

                case "Prazo":
                    tpReturn = enumeradores.TipoPreco.Prazo;
                    break;

                case "Promocional":
                    tpReturn = enumeradores.TipoPreco.Promocional;
                    break;

                case "Atacado":
                    tpReturn = enumeradores.TipoPreco.Atacado;
                    break;

                default:
                    tpReturn = enumeradores.TipoPreco.Vista;
                    break;
            }

            return tpReturn;
        }

        #endregion StringToTipoPrecoEnum

        #region GerenciarTipoPreco

        /// <summary>
        /// The type text of a new table object goes through the same parser, so an unrecognised
        /// default yields Vista.
        /// </summary>
        private void ValoresDefault()
        {
            tbTipoPreco tb = new tbTipoPreco();

            this.vid = tb.ID;
            this.vdescricao = tb.Descricao;
            this.vtipopreco = StringToTipoPrecoEnum(tb.TipoPreco);            
        }

        /// <summary>
        /// Returns true or throws ArgumentException; a null Descricao passes, since only the empty
        /// string is tested.
        /// </summary>
        private bool ValidarDados()
        {
            bool DadosOk = true;

            if (DadosOk && this.vid.ToString() == "")
            {
                DadosOk = false;
                throw new System.ArgumentException("Informe o Código.");
            }

            if (DadosOk && this.vdescricao == "")
            {
                DadosOk = false;
                throw new System.ArgumentException("Informe a Descrição.");
            }

            if (DadosOk && this.vtipopreco.ToString() == "")
            {
                DadosOk = false;
                throw new System.ArgumentException("Informe o Tipo de Preço.");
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
                    tb.ID = this.vid;
                    tb.Descricao = this.vdescricao;
                    // Writes the enum's member name, for example Promocional, which
                    // StringToTipoPrecoEnum turns back into the same value.
                    tb.TipoPreco = this.vtipopreco.ToString();
                }
                catch (Exception err)
                {
                    throw new System.ArgumentException(err.Message);
                }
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
                    tb.ID = this.vid;
                    tb.Descricao = this.vdescricao;
                    tb.TipoPreco = this.vtipopreco.ToString();
                }
                catch (Exception err)
                {
                    throw new System.ArgumentException(err.Message);
                }
                // The fields are reset after the update, so a later Apagar or Editar needs the ID
                // set or loaded again.
                execOK = tb.Update();
                ValoresDefault();
            }

            return execOK;
        }

        public bool Apagar()
        {
            return tb.Delete(this.vid);
        }

        public DataSet ListagemTipoPreco()
        {
            return tb.SelectAll();
        }

        public void CarregarTipoPreco(int ID)
        {
            // Unlike the other loaders, this one reads the description from column 0 and the type
            // from column 1; when no row is found the fields keep their earlier values.
            DataSet ds = tb.SelectByID(ID);

            if (ds.Tables[0].Rows.Count != 0)
            {
                this.vid = ID ;
                this.vdescricao = ds.Tables[0].Rows[0].ItemArray[0].ToString();
                this.vtipopreco = StringToTipoPrecoEnum(ds.Tables[0].Rows[0].ItemArray[1].ToString());
            }
        }

        /// <summary>
        /// Returns the query result unchanged, for callers that list ID and description.
        /// </summary>
        public DataSet Display()
        {
            return tb.SelectIDDescricao();
        }

        public bool ExisteTipoPreco(int ID)
        {
            DataSet ds = tb.SelectByID(ID);

            return (ds.Tables[0].Rows.Count > 0);
        }

        #endregion GerenciarProdutos
    }
}

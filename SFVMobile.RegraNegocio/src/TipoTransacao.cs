/*
 * Reads and writes transaction types through a tbTipoTransacao table object and turns the stored
 * kind text into enumeradores.TipoTransacao. An instance carries one record: CarregarTipoTransacao
 * fills it by ID, while Novo and Editar validate it, copy it into the table object, write it and
 * then reset the fields to defaults taken from a new tbTipoTransacao. ModoTipoTransacao reads only
 * the kind for an ID without an instance, and unrecognised kind text maps to Neutro.
 */
using System;
using System.Data;
using SFVMobile.CamadaPersistencia;

namespace SFVMobile.RegraNegocio
{
    public class TipoTransacao
    {
        /// <summary>
        /// Shared by Novo, Editar, Apagar and the query methods; ValoresDefault reads a separate
        /// new table object, so this one keeps the values last written.
        /// </summary>
        private tbTipoTransacao tb = new tbTipoTransacao();

        private int vid;
        private string vdescricao;
        private enumeradores.TipoTransacao vtipotransacao;
        private int vtiposaida;

        public TipoTransacao()
        {            
            ValoresDefault();            
        }

        public int ID
        {
            get { return vid; }
            set { vid = value; }
        }

        public int TipoSaida
        {
            get { return vtiposaida; }
            set { vtiposaida = value;}
        }

        public string Descricao
        {
            get { return vdescricao; }
            set { vdescricao = value; }
        }

        public enumeradores.TipoTransacao Tipo
        {
            get { return vtipotransacao; }
            set { vtipotransacao = value; }
        }

        public string TipoToString
        {
            get { return vtipotransacao.ToString(); }
        }

        /// <summary>
        /// Runs from the constructor and after each write, so after Novo or Editar the instance no
        /// longer holds the record just saved.
        /// </summary>
        private void ValoresDefault()
        {
            tbTipoTransacao tb = new tbTipoTransacao();
            this.vid = tb.ID;
            this.vdescricao = tb.Descricao;
            this.vtipotransacao = StringToTipoTransacaoEnum(tb.TipoTransacao);
            this.vtiposaida = tb.TipoSaida;
        }

        public static enumeradores.TipoTransacao StringToTipoTransacaoEnum(string valor)
        {
            // Neutro is also the result for null or any text other than the three listed names,
            // which must match exactly, accents included.
            enumeradores.TipoTransacao tipotransacao = enumeradores.TipoTransacao.Neutro;
            switch (valor)
            {
                case "Acréscimo":
                    tipotransacao = enumeradores.TipoTransacao.Acréscimo;
                    break;
                case "Neutro":
                    tipotransacao = enumeradores.TipoTransacao.Neutro;
                    break;
                case "Débito":
                    tipotransacao = enumeradores.TipoTransacao.Débito;
                    break;
            }

            return tipotransacao;
        }

        private bool ValidarDados()
        {
            // Each failed check throws ArgumentException with its message rather than returning
            // false, so callers get true or an exception.
            bool valido = true;
            if (valido && vid.ToString() == "")
            {
                valido = false;
                throw new ArgumentException("Informe o Código.");
            }

            if (valido && vdescricao == "")
            {
                valido = false;
                throw new ArgumentException("Informe a Descrição.");
            }

            if (valido && vtipotransacao.ToString() == "")
            {
                valido = false;
                throw new ArgumentException("Informe o Tipo de Transação.");
            }

            return valido;
        }

        public bool Novo()
        {
            bool retorno = false;

            if (ValidarDados())
            {
                try
                {
                    tb.ID = this.vid;
                    tb.Descricao = this.vdescricao;
                    tb.TipoTransacao = this.vtipotransacao.ToString();
                    tb.TipoSaida = this.vtiposaida;
                }
                catch (Exception erro)
                {
                    // Any failure while copying is rethrown as ArgumentException carrying only the
                    // original message.
                    throw new ArgumentException(erro.Message);
                }

                // The write sits outside the try block, so exceptions from Insert reach the caller
                // unchanged.
                retorno = tb.Insert();
                ValoresDefault();
            }

            return retorno;
        }

        public bool Editar()
        {
            bool retorno = false;

            if (ValidarDados())
            {
                try
                {
                    tb.ID = this.vid;
                    tb.Descricao = this.vdescricao;
                    tb.TipoTransacao = this.vtipotransacao.ToString();
                    tb.TipoSaida = this.vtiposaida;
                }
                catch (Exception erro)
                {
                    throw new ArgumentException(erro.Message);
                }

                retorno = tb.Update();
                ValoresDefault();
            }
            return retorno;
        }

        public bool Apagar()
        {
            return tb.Delete(vid);
        }

        public DataSet ListagemTipoTransacao()
        {
            return tb.SelectAll();            
        }

        public void CarregarTipoTransacao(int ID)
        {
            DataSet ds = tb.SelectByID(ID);

            // Without a matching row the fields keep their previous values; with one, columns 0, 1
            // and 2 hold description, kind text and exit type, and int.Parse throws if the third
            // is not an integer.
            if (ds.Tables[0].Rows.Count > 0)
            {
                vid = ID;
                vdescricao = ds.Tables[0].Rows[0].ItemArray[0].ToString();
                vtipotransacao = StringToTipoTransacaoEnum(ds.Tables[0].Rows[0].ItemArray[1].ToString());
                vtiposaida = int.Parse(ds.Tables[0].Rows[0].ItemArray[2].ToString());
            }
        }

        public static enumeradores.TipoTransacao ModoTipoTransacao(int ID)
        {
            // Falls back to Neutro when no row matches the ID, the same value
            // StringToTipoTransacaoEnum gives unknown text.
            enumeradores.TipoTransacao retorno = enumeradores.TipoTransacao.Neutro;

            tbTipoTransacao tb = new tbTipoTransacao();
             
            DataSet ds = tb.SelectByID(ID);

            if (ds.Tables[0].Rows.Count > 0)
            {
                retorno = StringToTipoTransacaoEnum(ds.Tables[0].Rows[0].ItemArray[1].ToString());
            }

            return retorno;
        }

        public bool ExisteTipoTransacao(int ID)
        {
            // Answers through the shared table object without changing any field.
            DataSet ds = tb.SelectByID(ID);

            return (ds.Tables[0].Rows.Count > 0);            
        }

        public bool ApagarTodos()
        {
            return tb.DeleteAll();
        }
    }
}

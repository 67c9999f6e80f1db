/*
 * Manages payment-term records. The ID, description and IDFK fields are validated, copied into a
 * shared tbPrazoPagamento object and then inserted, updated or deleted through it. Novo and Editar
 * both reset the fields to the table object's defaults after the call, so a caller must set or
 * reload the values before each save. CarregarDados fills the fields from a row by column position
 * and falls back to the defaults when no row is found.
 */
using System;
using System.Data;
using SFVMobile.CamadaPersistencia;

namespace SFVMobile.RegraNegocio
{
    public class PrazoPagamento
    {
        private tbPrazoPagamento tb = new tbPrazoPagamento();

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

        private int vidfk;

        public int IDFK
        {
            get { return vidfk; }
            set { vidfk = value; }
        }

        public PrazoPagamento()
        {
            ValoresDefault();
        }

        #region GerenciarPrazoPagamento

        /// <summary>
        /// Takes defaults from a new table object, leaving the values already copied into the field
        /// tb untouched.
        /// </summary>
        private void ValoresDefault()
        {
            tbPrazoPagamento tb = new tbPrazoPagamento();

            this.vid = tb.ID;
            this.vdescricao = tb.Descricao;
            this.vidfk = tb.IDFK;           
        }

        /// <summary>
        /// Returns true or throws ArgumentException; a null Descricao is not equal to the empty
        /// string and passes this check.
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

            return DadosOk;
        }

        public bool Novo()
        {
            bool execOK = false;

            if (ValidarDados())
            {
                try
                {
                    // Only the property assignments are inside the try, so an exception from
                    // Insert below reaches the caller with its own type.
                    tb.ID = this.vid;
                    tb.Descricao = this.vdescricao;
                    tb.IDFK = this.vidfk;
                }
                catch (Exception err)
                {
                    throw new System.ArgumentException(err.Message);
                }
                execOK = tb.Insert();
                // Runs whether Insert returned true or false, so the object is blank again either
                // way.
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
                    tb.IDFK = this.vidfk;
                }
                catch (Exception err)
                {
                    throw new System.ArgumentException(err.Message);
                }
                // The fields are reset afterwards just as in Novo, so a second Editar needs the
                // values set again.
                execOK = tb.Update();
                ValoresDefault();
            }

            return execOK;
        }

        public bool Apagar()
        {
            // Deletes by the current ID field, so load or set ID first; after a Novo or Editar it
            // holds the default again.
            return tb.Delete(this.vid);
        }

        public DataSet ListagemPrazoPagamento()
        {
            return tb.SelectAll();
        }

        public void CarregarDados(int pid)
        {
            DataSet ds = tb.SelectById(pid);

            if (ds.Tables[0].Rows.Count > 0)
            {
                vid = pid;
                // The description comes from column 1 and IDFK from column 2 of the first row;
                // IDFK must parse as an integer.
                vdescricao = ds.Tables[0].Rows[0].ItemArray[1].ToString();
                vidfk = int.Parse(ds.Tables[0].Rows[0].ItemArray[2].ToString());
            }
            else
            {
                ValoresDefault();
            }
        }

        public bool ExistePrazoPagamento(int pid)
        {
            // Queries by ID without touching the fields, unlike CarregarDados.
            DataSet ds = tb.SelectById(pid);

            return (ds.Tables[0].Rows.Count > 0);
        }

        #endregion GerenciarPrazoPagamento
    }
}

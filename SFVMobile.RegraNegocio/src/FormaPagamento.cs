/*
 * Models one payment-method record, an integer ID and a description, on top of the persistence
 * object tbFormaPagamento. Callers set the fields through the properties, then Novo or Editar
 * validates them, copies them into the shared tb instance and calls Insert or Update. After either
 * write, the fields return to the defaults read from a fresh table object. Deletion, lookup by ID
 * and the listings go straight to tb and return its DataSets.
 */
using System;
using System.Data;

namespace SFVMobile
{
    namespace RegraNegocio
    {    
        public class FormaPagamento
        {
            #region Variáveis Locais
            private int vid;
            private string vdescricao;
            #endregion
            
            #region <Atributos>
            public int ID
            {
                get
                {
                    return vid;
                }
                set
                {
                    vid = value;
                }
            }

            public string Descricao
            {
                get
                {
                    return vdescricao;
                }
                set
                {
                    vdescricao = value;
                }
            }
            #endregion

            /// <summary>
            /// The single table object used by every data call; Novo and Editar copy the fields
            /// into it before writing.
            /// </summary>
            CamadaPersistencia.tbFormaPagamento tb = new CamadaPersistencia.tbFormaPagamento();
            public FormaPagamento()
            {
                ValoresDefault();  
            }

            public void ValoresDefault()
            {
                // Defaults come from a new local table object rather than the field tb, so values
                // already copied into tb are left there.
                CamadaPersistencia.tbFormaPagamento tb = new SFVMobile.CamadaPersistencia.tbFormaPagamento();
                this.vid = tb.ID;
                this.vdescricao = tb.Descricao;
            }

            private Boolean ValidarDados()
            {
                bool validacao = true;

                if (validacao && (this.vid.ToString() == ""))
                {
                    validacao = false;
                    // Validation reports failure by throwing ArgumentException rather than by
                    // returning false.
                    throw new System.ArgumentException("Informe o Código.");
                }
                
                // Only an exact empty string is rejected; a null description passes, because null
                // == "" is false.
                if (validacao && (this.vdescricao == ""))
                {
                    validacao = false;
                    throw new System.ArgumentException("Informe a Descrição.");
                }

                return validacao;
            }

            public Boolean Novo()
            {
                Boolean tmp = false;
                if (ValidarDados())
                {
                    try
                    {
                        this.tb.ID = this.vid;
                        this.tb.Descricao = this.vdescricao;
                    }
                    catch (Exception Err)
                    {
                        // Any exception raised while copying into tb is rethrown as
                        // ArgumentException with the same message, so its original type is lost.
                        throw new System.ArgumentException(Err.Message);
                    }

                    tmp = tb.Insert();
                    // The reset runs whether Insert returned true or false.
                    ValoresDefault();
                }
                return tmp;
            }

            public Boolean Editar()
            {
                Boolean tmp = false;
                if (ValidarDados())
                {
                    try
                    {
                        this.tb.ID = this.vid;
                        this.tb.Descricao = this.vdescricao;
                    }
                    catch (Exception Err)
                    {
                        throw new System.ArgumentException(Err.Message);
                    }

                    tmp = tb.Update();
                    ValoresDefault();
                }
                return tmp;
            }

            public Boolean Apagar()
            {
                // Deletes by the current vid without validation; right after Novo or Editar this
                // is the default ID.
                return tb.Delete(this.vid);
            }

            public DataSet Listagem()
            {
                return tb.SelectAll();
            }

            public void CarregarFormaPagamento(int ID)
            {
                DataSet dsTmp = tb.SelectByID(ID);
                // When no row matches, the fields stay unchanged and no error is raised.
                if (dsTmp.Tables[0].Rows.Count > 0)
                {
                    this.vid = ID;
                    // Column 0 of the first returned row is read as the description.
                    this.vdescricao = dsTmp.Tables[0].Rows[0].ItemArray[0].ToString();
                }
            }

            public Boolean ExisteFormaPagamento(int ID)
            {
                DataSet dsTmp = tb.SelectByID(ID);
                // Uses the same query as CarregarFormaPagamento, reporting true when at least one
                // row comes back.
                return (dsTmp.Tables[0].Rows.Count > 0);
            }

            public DataSet Display()
            {
                return tb.SelectIDDescricao();
            }
        }
    }
}

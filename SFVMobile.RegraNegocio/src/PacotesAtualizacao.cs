/*
 * Keeps one update-package record in memory and moves it to and from a table through a persistence
 * object, storing its four status flags as 0/1 integers beside their dates. Callers load a record
 * by Id or name, change fields and call Novo or Editar. Both validate, copy the fields into the
 * shared table object, write, then reset the fields to those of a fresh table object, so the
 * instance no longer describes the written row. The Marcar methods reload by the current Id, set
 * one flag with the current time and save through Editar, turning any failure into false.
 * ExistemPacotesNaoProcessados also deletes downloaded records whose file is missing beside the
 * assembly.
 */
using System;
using Quatezo;
using Quatezo.Net;
using System.IO;
using System.Reflection;

using System.Data;

namespace SFVMobile.RegraNegocio
{
    public class PacotesAtualizacao
    {
		#region "Atributos..."

        private int vid;
        private string vnome;
        private bool vbaixado;
        private bool vprocessado;
        private bool vdeletado_local;
        private bool vdeletado_servidor;
        private DateTime vdtbaixado;
        private DateTime vdtprocessado;
        private DateTime vdtdeletado_local;
        private DateTime vdtdeletado_servidor;

		#endregion
		
		#region "Métodos e Propriedades..."

        #region Propriedades
        public int Id
        {
            get { return vid; }
            set { vid = value; }
        }

        public string Nome
        {
            get { return vnome; }
            set { vnome = value; }
        }

        public bool Baixado
        {
            get { return vbaixado; }
            set { vbaixado = value; }
        }

        public bool Processado
        {
            get { return vprocessado; }
            set { vprocessado = value; }
        }

        public bool DeletadoLocal
        {
            get { return vdeletado_local; }
            set { vdeletado_local = value; }
        }

        public bool DeletadoServidor
        {
            get { return vdeletado_servidor; }
            set { vdeletado_servidor = value; }
        }

        public DateTime DataBaixado
        {
            get { return vdtbaixado; }
            set { vdtbaixado = value; }
        }

        public DateTime DataProcessado
        {
            get { return vdtprocessado; }
            set { vdtprocessado = value; }
        }

        public DateTime DataDeletadoLocal
        {
            get { return vdtdeletado_local; }
            set { vdtdeletado_local = value; }
        }

        public DateTime DataDeletadoServidor
        {
            get { return vdtdeletado_servidor; }
            set { vdtdeletado_servidor = value; }
        }

        #endregion

		#region Classes Privadas
        /// <summary>
        /// Single persistence object reused by Novo, Editar, Apagar and every load and list call;
        /// Novo and Editar overwrite all its fields before each write.
        /// </summary>
        SFVMobile.CamadaPersistencia.tbPacotesAtualizacao tb = new SFVMobile.CamadaPersistencia.tbPacotesAtualizacao();

        #endregion

        #endregion

        public PacotesAtualizacao()
        {
            ValoresDefault();
        }


        #region "Propriedades"

        /// <summary>
        /// Maps false to 0 and true to 1, the integer form the table object holds for the four
        /// flags; ValoresDefault and CarregarDados read them back by comparing with 1 or "1".
        /// </summary>
        private int BoolToInt(bool valor)
        {
            int result = -1;

            switch (valor)
            {
                case false:
                    result = 0;
                    break;
                case true:
                    result = 1;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Fills every field from a freshly built table object, so the defaults are whatever that
        /// object starts with; runs at construction and after each successful Novo or Editar write.
        /// </summary>
        private void ValoresDefault()
        {
            SFVMobile.CamadaPersistencia.tbPacotesAtualizacao pacote = new SFVMobile.CamadaPersistencia.tbPacotesAtualizacao();

            vid = pacote.Id;
            vnome = pacote.Nome;
            vbaixado = pacote.Baixado == 1;
            vprocessado = pacote.Processado == 1;
            vdeletado_local = pacote.DeletadoLocal == 1;
            vdeletado_servidor = pacote.DeletadoServidor == 1;
            vdtbaixado = pacote.DtBaixado;
            vdtprocessado = pacote.DtProcessado;
            vdtdeletado_local = pacote.DtDeletadoLocal;
            vdtdeletado_servidor = pacote.DtDeletadoServidor;
        }

        /// <summary>
        /// Only an empty name fails, and it fails by throwing ArgumentException, so callers only
        /// ever see true returned; a null name passes, since only string.Empty is compared.
        /// </summary>
        private bool ValidarDados()
        {
            bool valido = true;

            if (valido && vnome == string.Empty)
            {
                valido = false;
                throw new ArgumentException("Informe o Nome do Pacote.");                
            }

            return valido;
        }

        /// <summary>
        /// Inserts the current fields as a new row and returns what Insert returns; validation
        /// errors propagate to the caller unchanged.
        /// </summary>
        public Boolean Novo()
        {
            var resultado = false;

            if (ValidarDados())
            {
                try
                {

                    tb.Id = vid;
                    tb.Nome = vnome;
                    tb.Baixado = BoolToInt(vbaixado);
                    tb.Processado = BoolToInt(vprocessado);
                    tb.DeletadoLocal = BoolToInt(vdeletado_local);
                    tb.DeletadoServidor = BoolToInt(vdeletado_servidor);
                    tb.DtBaixado = vdtbaixado;
                    tb.DtProcessado = vdtprocessado;
                    tb.DtDeletadoLocal = vdtdeletado_local;
                    tb.DtDeletadoServidor = vdtdeletado_servidor;

                }
                catch (Exception ex)
                {
                    // Failures while copying into the table object are rethrown as
                    // ArgumentException carrying only the original message.
                    throw new ArgumentException(ex.Message);

                }

                resultado = tb.Insert();

                // Reset runs only after Insert returns; if Insert throws, the fields keep their
                // values.
                ValoresDefault();
            }

            return resultado;
        }

        /// <summary>
        /// Same steps as Novo but ends in Update; the Marcar methods return this result as their
        /// own.
        /// </summary>
        public bool Editar()
        {
            var resultado = false;

            if (ValidarDados())
            {
                try
                {
                    tb.Id = vid;
                    tb.Nome = vnome;
                    tb.Baixado = BoolToInt(vbaixado);
                    tb.Processado = BoolToInt(vprocessado);
                    tb.DeletadoLocal = BoolToInt(vdeletado_local);
                    tb.DeletadoServidor = BoolToInt(vdeletado_servidor);
                    tb.DtBaixado = vdtbaixado;
                    tb.DtProcessado = vdtprocessado;
                    tb.DtDeletadoLocal = vdtdeletado_local;
                    tb.DtDeletadoServidor = vdtdeletado_servidor;
                }
                catch (Exception ex)
                {
                    throw new ArgumentException(ex.Message);
                }

                resultado = tb.Update();

                ValoresDefault();
            }

            return resultado;
        }

        /// <summary>
        /// Deletes by the current Id only, with no validation and no reset, so the fields still
        /// hold the deleted row's values.
        /// </summary>
        public bool Apagar()
        {
            return tb.Delete(vid);
        }

        #endregion

        /***** CARREGAR OBJETOS *****/

        private void CarregarDados(DataSet ds)
        {
            // Reads only the first row, by column position: 0 Id, 1 name, 2 to 5 flags compared
            // with the text "1", 6 to 9 dates parsed with DateTime.Parse. When no row matches,
            // every field keeps its previous value; cFTP relies on this by checking Id after
            // loading a fresh instance.
            if (ds.Tables[0].Rows.Count > 0)
            {
                vid = int.Parse(ds.Tables[0].Rows[0].ItemArray[0].ToString());
                vnome = ds.Tables[0].Rows[0].ItemArray[1].ToString();
                
                vbaixado = ds.Tables[0].Rows[0].ItemArray[2].ToString() == "1";
                vprocessado = ds.Tables[0].Rows[0].ItemArray[3].ToString() == "1";
                vdeletado_local = ds.Tables[0].Rows[0].ItemArray[4].ToString() == "1";
                vdeletado_servidor = ds.Tables[0].Rows[0].ItemArray[5].ToString() == "1";

                vdtbaixado = DateTime.Parse(ds.Tables[0].Rows[0].ItemArray[6].ToString());
                vdtprocessado = DateTime.Parse(ds.Tables[0].Rows[0].ItemArray[7].ToString());
                vdtdeletado_local = DateTime.Parse(ds.Tables[0].Rows[0].ItemArray[8].ToString());
                vdtdeletado_servidor = DateTime.Parse(ds.Tables[0].Rows[0].ItemArray[9].ToString());
            }
        }

        /// <summary>
        /// Looks up by Id; see CarregarDados for the no-row case.
        /// </summary>
        public void CarregarPacote(int vID)
        {
            CarregarDados(tb.SelectByID(vID));
        }

        /// <summary>
        /// Looks up by name; cFTP passes the server file name here to learn whether a package is
        /// already registered.
        /// </summary>
        public void CarregarPacote(string vNome)
        {
            CarregarDados(tb.SelectByNome(vNome));
        }

        /***** MARCAR *****/

        public Boolean MarcarBaixado()
        {
            // Reloads by vid first, so other unsaved field changes are discarded and the stored
            // row is rewritten with only this flag and date changed; if no row has that Id the
            // current fields are kept and still passed to Editar.
            Boolean retorno = true;

            try
            {
                CarregarPacote(vid);

                vbaixado = true;
                vdtbaixado = DateTime.Now;

                // Any failure, including a validation exception or an update that changes no row,
                // becomes a false return instead of a throw.
                retorno = Editar();
            }
            catch
            {
                retorno = false;
            }

            return retorno;
        }

        /// <summary>
        /// Same sequence as MarcarBaixado, for the processed flag and date.
        /// </summary>
        public Boolean MarcarProcessado()
        {
            Boolean retorno = true;

            try
            {
                CarregarPacote(vid);

                vprocessado = true;
                vdtprocessado = DateTime.Now;

                retorno = Editar();
            }
            catch
            {
                retorno = false;
            }

            return retorno;
        }

        /// <summary>
        /// Same sequence as MarcarBaixado, for the locally deleted flag and date.
        /// </summary>
        public Boolean MarcarDeletadoLocal()
        {
            Boolean retorno = true;

            try
            {
                CarregarPacote(vid);

                vdeletado_local = true;
                vdtdeletado_local = DateTime.Now;

                retorno = Editar();
            }
            catch
            {
                retorno = false;
            }

            return retorno;
        }

        /// <summary>
        /// Same sequence as MarcarBaixado; cFTP calls it after removing the package file from the
        /// server.
        /// </summary>
        public Boolean MarcarDeletadoServidor()
        {
            Boolean retorno = true;

            try
            {
                CarregarPacote(vid);

                vdeletado_servidor = true;
                vdtdeletado_servidor = DateTime.Now;

                retorno = Editar();
            }
            catch
            {
                retorno = false;
            }

            return retorno;
        }

        /***** CARREGAR LISTAGEM *****/

        public DataSet CarregarListaSoBaixado()
        {
            // Each list call returns the table object's DataSet as is; readers here and in cFTP
            // take column 0 as Id and column 1 as file name.
            return tb.SelectOnlyBaixados();
        }

        public DataSet CarregarListaSoProcessado()
        {
            return tb.SelectOnlyProcessados();
        }

        public DataSet CarregarListaSoDeletadosLocal()
        {
            return tb.SelectOnlyDeletadosLocal();
        }

        public DataSet CarregarListaSoDeletadosServidor()
        {
            return tb.SelectOnlyDeletadosServidor();
        }

        /// <summary>
        /// Besides answering, it deletes rows: each record listed by CarregarListaSoBaixado whose
        /// file is missing from the assembly's folder is removed, then that list is queried again
        /// and true means at least one row remains. Example: three rows with one file missing gives
        /// one delete and true, since two rows remain.
        /// </summary>
        public Boolean ExistemPacotesNaoProcessados()
        {
            Boolean retorno = false;

            System.Data.DataSet dt = CarregarListaSoBaixado();
            for (int i = 0; i < dt.Tables[0].Rows.Count; i++)
            {
                // Path joins the executing assembly's folder and the file name with a backslash,
                // the same location cFTP downloads to.
                if (!File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + dt.Tables[0].Rows[i].ItemArray[1].ToString()))
                {
                    try
                    {
                        // Apagar deletes by vid, so this overwrites the instance's Id; a parse or
                        // delete error ends the loop as ArgumentException.
                        vid = int.Parse(dt.Tables[0].Rows[i].ItemArray[0].ToString());
                        Apagar();
                    }
                    catch (Exception ex)
                    {
                        throw new ArgumentException(ex.Message);
                    }
                }
            }

            // Queried again so rows deleted in the loop are not counted.
            retorno = CarregarListaSoBaixado().Tables[0].Rows.Count > 0;
            return retorno;
        }
    }
}

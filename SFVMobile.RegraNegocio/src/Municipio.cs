/*
 * Wraps one municipality record: code, state, name and CEP, saved through one table object held by
 * the instance. ValoresDefault copies a fresh table object's defaults into the fields. It runs in
 * the constructor and again after each Novo or Editar, so the object drops the values it just
 * saved. The state is the UF enum in memory and two letters in the table: StringToUFenum converts
 * it on the way in and ToString on the way out. Call CarregarMunicipio(int) to fill the fields
 * before Editar or Apagar.
 */
using System;
using SFVMobile.CamadaPersistencia;
using System.Data;


namespace SFVMobile.RegraNegocio
{
    /// <summary>
    /// Business object for a municipality, identified by its code, with its state held as a UF
    /// enum.
    /// </summary>
    public class Municipio
    {
        #region "Atributos"
        /// <summary>
        /// Key used by Apagar. ValidarDados treats 0 as not informed, and negative codes pass.
        /// </summary>
        private int vcodigo;
        private enumeradores.UF vuf;
        private string vnome;
        private string vcep;
        #endregion

        #region Propriedades

        public int Codigo
        {
            get { return vcodigo; }
            set { vcodigo = value; }
        }

        public enumeradores.UF Estado
        {
            get { return vuf; }
            set { vuf = value; }
        }

        /// <summary>
        /// Gives the enum member's name, for example "SP" for UF.SP, or "NULO" when the state was
        /// not recognized.
        /// </summary>
        public string EstadoToString
        {
            get { return vuf.ToString(); }
        }

        public string Nome
        {
            get { return vnome; }
            set { vnome = value; }
        }

        public string CEP
        {
            get { return vcep; }
            set { vcep = value; }
        }

        #endregion

        #region Classes Privadas

        /// <summary>
        /// One table object serves inserts, updates, deletes and selects, and every save overwrites
        /// its fields.
        /// </summary>
        tbMunicipio tb = new tbMunicipio();

        #endregion

        #region Construtores...

        public Municipio()
        {
            ValoresDefault();
        }

        #endregion

        /// <summary>
        /// Reads from a new table object rather than tb, so the fields take the table's defaults
        /// and not the last saved values. The default state string goes through StringToUFenum, so
        /// an empty or unknown default becomes NULO.
        /// </summary>
        private void ValoresDefault()
        {
            tbMunicipio cd = new tbMunicipio();

            vcodigo = cd.Codigo;
            vuf = StringToUFenum(cd.State);
            vnome = cd.Nome;
            vcep = cd.PostalCode;
        }

        /// <summary>
        /// Maps a two-letter state code to the enum. Matching is case-sensitive, and any other
        /// value, including null or lowercase input, gives NULO.
        /// </summary>
        public enumeradores.UF StringToUFenum(string valor)
        {
            // Stays as the result for any input that matches none of the cases below.
            enumeradores.UF result = enumeradores.UF.NULO;
            switch (valor)
            {
                case "AC":
                    result = enumeradores.UF.AC;
                    break;
                case "AL":
                    result = enumeradores.UF.AL;
                    break;
                case "AM":
                    result = enumeradores.UF.AM;
                    break;
                case "AP":
                    result = enumeradores.UF.AP;
                    break;
                case "BA":
                    result = enumeradores.UF.BA;
                    break;
                case "CE":
                    result = enumeradores.UF.CE;
                    break;
                case "DF":
                    result = enumeradores.UF.DF;
                    break;
                case "ES":
                    result = enumeradores.UF.ES;
                    break;
                case "GO":
                    result = enumeradores.UF.GO;
                    break;
                case "MA":
                    result = enumeradores.UF.MA;
                    break;
                case "MG":
                    result = enumeradores.UF.MG;
                    break;
                case "MS":
                    result = enumeradores.UF.MS;
                    break;
                case "MT":
                    result = enumeradores.UF.MT;
                    break;
                case "PA":
                    result = enumeradores.UF.PA;
                    break;
                case "PB":
                    result = enumeradores.UF.PB;
                    break;
                case "PE":
                    result = enumeradores.UF.PE;
                    break;
                case "PI":
                    result = enumeradores.UF.PI;
                    break;
                case "PR":
                    result = enumeradores.UF.PR;
                    break;
                case "RJ":
                    result = enumeradores.UF.RJ;
                    break;
                case "RN":
                    result = enumeradores.UF.RN;
                    break;
                case "RO":
                    result = enumeradores.UF.RO;
                    break;
                case "RR":
                    result = enumeradores.UF.RR;
                    break;
                case "RS":
                    result = enumeradores.UF.RS;
                    break;
                case "SC":
                    result = enumeradores.UF.SC;
                    break;
                case "SE":
                    result = enumeradores.UF.SE;
                    break;
                case "SP":
                    result = enumeradores.UF.SP;
                    break;
                case "TO":
                    result = enumeradores.UF.TO;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Every failed check throws ArgumentException, so a false return never reaches callers.
        /// Only "" counts as an empty name, so a null name passes, and CEP is not checked at all.
        /// </summary>
        private bool ValidarDados()
        {
            bool resultado = true;

            if (resultado && vcodigo == 0)
            {
                resultado = false;
                throw new ArgumentException("Informe o Código do Município.");
            }

            // Rejects NULO, which is what an unrecognized state string becomes.
            if (resultado && vuf == enumeradores.UF.NULO)
            {
                resultado = false;
                throw new ArgumentException("Informe o Estado.");
            }

            if (resultado && vnome == "")
            {
                resultado = false;
                throw new ArgumentException("Informe o Nome do Município.");
            }


            return resultado;
        }

        /// <summary>
        /// Exceptions raised while copying the fields into tb come back as ArgumentException with
        /// only their message. tb.Insert sits outside the try, so its exceptions pass through
        /// unwrapped. Since validation either passes or throws, a false result can only come from
        /// Insert.
        /// </summary>
        public bool Novo()
        {
            bool resultado = false;

            if (ValidarDados())
            {
                try
                {
                    tb.Codigo = vcodigo;
                    tb.Nome = vnome;
                    tb.PostalCode = vcep;
                    // Stored as the enum name, which gives back the same two letters
                    // StringToUFenum accepts.
                    tb.State = vuf.ToString();

                }
                catch (Exception ex)
                {
                    throw new ArgumentException(ex.Message);

                }

                resultado = tb.Insert();

                // Runs whatever Insert returned. Afterwards Codigo holds the default again, so
                // reload the record before Apagar or Editar.
                ValoresDefault();
            }

            return resultado;
        }

        /// <summary>
        /// Works like Novo but writes through tb.Update, with the same wrapping and the same reset
        /// afterwards.
        /// </summary>
        public bool Editar()
        {
            bool resultado = false;

            if (ValidarDados())
            {
                try
                {
                    tb.Codigo = vcodigo;
                    tb.Nome = vnome;
                    tb.PostalCode = vcep;
                    tb.State = vuf.ToString();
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

        public bool Apagar()
        {
            // Deletes by the current code, so load or set Codigo first.
            return tb.Delete(vcodigo);
        }

        /// <summary>
        /// Passes the table's full listing straight through without changing the object's fields.
        /// </summary>
        public DataSet ListagemMunicipio()
        {
            return tb.SelectAll();
        }

        /// <summary>
        /// Columns are positional: UF first, then name and CEP. The code is taken from the
        /// argument, not from the row. A missing code leaves the fields unchanged.
        /// </summary>
        public void CarregarMunicipio(int Codigo)
        {
            DataSet dt = tb.SelectByID(Codigo);
            // Only the first row is read, and Tables[0] is expected to exist even when nothing
            // matches.
            if (dt.Tables[0].Rows.Count > 0)
            {
                vcodigo = Codigo;
                vnome = dt.Tables[0].Rows[0].ItemArray[1].ToString();
                vcep = dt.Tables[0].Rows[0].ItemArray[2].ToString();
                vuf = StringToUFenum(dt.Tables[0].Rows[0].ItemArray[0].ToString());
            }
        }

        /// <summary>
        /// The UF text goes to the query exactly as given. Pass the same two-letter form that Novo
        /// stores, for example the value of EstadoToString.
        /// </summary>
        public DataSet CarregarMunicipio(String pUF)
        {
            return tb.SelectByUF(pUF);
        }

        /// <summary>
        /// Only checks for a row and leaves the fields untouched, unlike CarregarMunicipio(int).
        /// </summary>
        public bool ExisteMunicipio(int Codigo)
        {
            return tb.SelectByID(Codigo).Tables[0].Rows.Count > 0;
        }
    }
}

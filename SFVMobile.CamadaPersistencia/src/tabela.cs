using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;

namespace SFVMobile.CamadaPersistencia
{
    /// <summary>
    /// Base for the table classes. Each instance owns its own SqlCeDatabase, so the SQL text a
    /// table builds and runs is never shared with another table object.
    /// </summary>
    public class tabela
    {
        

        /*MODO TRANSACIONAL DO BANCO DE DADOS*/
        public bool ModoTransacional
        {
            get { return vModoTransacional; }
            set { vModoTransacional = value; }
        }
        
        
        /// <summary>
        /// Faz a troca dos tipos de variaveis para tipos SQL
        /// </summary>
        public string TypeCastToSQL(Object Valor)
        {
            // Precondition: Valor must not be null, because GetType is called on it before any
            // check.
            string vTexto = "";
            string vTipo = Valor.GetType().ToString();

            // The switch matches on the runtime type name, so a boxed int or an enum takes the
            // default branch and is written out with ToString.
            switch (vTipo)
            {
                case ("System.String"):
                    vTexto = SQLPadraoString(Valor.ToString());
                    break;

                case ("System.DateTime"):
                    // The value is formatted and parsed again in the current culture before it is
                    // written in en-US format. The literal carries date and time, for example
                    // '3/5/2024 2:07:00 PM'.
                    vTexto = SQLPadraoDatetime(DateTime.Parse(Valor.ToString()));
                    break;

                //precisa-se tratar number, para não pegar virgula fora do lugar
                case ("System.Double"):
                case ("System.Decimal"):
                    // A comma decimal separator becomes a point, so 12,5 is written as 12.5 and
                    // not as two values.
                    vTexto = EscapeDecimalSeparator(Valor.ToString());
                    break;

                case ("System.Single"):

                    // Floats go out as doubles do: unquoted, with the comma swapped for a point.
                    vTexto = EscapeDecimalSeparator(Valor.ToString());
                    break;

                case ("System.DBNull"):
                    vTexto = "NULL";
                    break;

                default:
                    vTexto = Valor.ToString();
                    break;
            }

            return vTexto;
        }
        
        
        /// <summary>
        /// Lista is an N x 2 array of {column, value}. Length / 2 is the row count, so a 7x2 array
        /// gives 7 pairs and the result "(a,b,...) VALUES (x,y,...)".
        /// </summary>
        protected string MontarSQLInsert(Object[,] Lista)
        {
            string vlinha_SQL = "";
            string vvalor_SQL = "";

            for (int i = 0; i < Lista.Length / 2; i++)
            {

                if (vlinha_SQL != "")
                {
                    vlinha_SQL = vlinha_SQL + ",";
                }
                vlinha_SQL = vlinha_SQL + Lista[i, 0].ToString();

                if (vvalor_SQL != "")
                {
                    vvalor_SQL = vvalor_SQL + ",";
                }
                vvalor_SQL = vvalor_SQL + TypeCastToSQL(Lista[i, 1]);
            }
            return "(" + vlinha_SQL + ") VALUES (" + vvalor_SQL + ")";
        }
        
        
        /// <summary>
        /// Appends "campo = valor" to Database.ComandoTexto only when the stored value differs by
        /// string comparison. Callers must clear ComandoTexto first and add the UPDATE and WHERE
        /// text afterwards.
        /// </summary>
        protected  void MontaAtualizaCampoUpdate(string NomeCampo, Object ValorAtualizacao, DataSet DsComparacao)
        {
            // Count is never negative, so this test always passes. An empty result is handled by
            // the Rows[0] access failing inside the try.
            if (DsComparacao.Tables[0].Rows.Count >= 0)
            {
                bool vDiferencaEncontrada = false;
                string VlComparacao = "";


                for (int i = 0; i < DsComparacao.Tables[0].Columns.Count; i++)
                {
                    if (DsComparacao.Tables[0].Columns[i].ColumnName == NomeCampo)
                    {
                        try
                        {
                            // Only the first row is compared. With no rows, Rows[0] throws, the
                            // catch swallows it, and the field is left out.
                            if (i < DsComparacao.Tables[0].Rows[0].ItemArray.Length)
                            {
                                VlComparacao = DsComparacao.Tables[0].Rows[0].ItemArray[i].ToString();
                                vDiferencaEncontrada = true;
                                break;
                            }
                        }
                        catch { }
                    }

                }

                // A field is written only when its column was found in the comparison set. Columns
                // the lookup query does not select can never be updated this way.
                if (((vDiferencaEncontrada == true) && (VlComparacao != ValorAtualizacao.ToString())))
                {
                    // A non-empty ComandoTexto means an earlier field was already added, so a
                    // comma separator is needed.
                    if (Database.ComandoTexto != "")
                    {
                        Database.ComandoTexto = Database.ComandoTexto + ",";
                    }
                    Database.ComandoTexto = Database.ComandoTexto + NomeCampo + " = ";
                    Database.ComandoTexto = Database.ComandoTexto + TypeCastToSQL(ValorAtualizacao);
                }
            }
        }
        
        
        /// <summary>
        /// Monta um literal de string unicode SQL a partir do valor.
        /// </summary>
        protected string SQLPadraoString(string valor)
        {
            // The N prefix makes the literal Unicode, so accented text such as "Não" keeps its
            // characters.
            return "N'" + EscapeSqlLiteral(valor) + "'";
        }

        /// <summary>
        /// Duplica os apóstrofos para que o valor possa ser usado dentro de um literal SQL.
        /// </summary>
        protected string EscapeSqlLiteral(string valor)
        {
            // A null value becomes an empty string, so the literal still parses.
            if (valor == null)
                return "";
            return valor.Replace("'", "''");
        }
       
 


        /// <summary>
        /// Função que converte uma data do tipo System.datetime para o padrão sql.
        /// SoData - se true, converte somente a data.
        /// SoData - se ffalse, converte data e hora.
        /// complementos - complementos do campo como data overflow e time overflow.
        /// </summary>
        protected string SQLPadraoDatetime(DateTime valor, bool SoData, string complementos)
        {
            // aqui é usada a cultura en-US para o formato fixo das datas 
            CultureInfo invc = new CultureInfo("en-US");
            string retorno = "'";
            if (SoData)
            {
                // The en-US string is split on the first space. For example "3/5/2024 2:07:00 PM"
                // keeps only "3/5/2024".
                string[] dataHora = valor.ToString(invc).Split(' ');
                retorno += dataHora[0];
            }
            else
            {
                retorno += valor.ToString(invc);
            }


            if (complementos != string.Empty)
            {
                retorno += complementos;
            }
            retorno += "'";
            return retorno;
        }

        /// <summary>
        /// Função que converte uma data do tipo System.datetime para o padrão sql.
        /// SoData - se true, converte somente a data - valor padrão é false.
        /// complementos - complementos do campo como data overflow e time overflow.
        /// </summary>
        protected string SQLPadraoDatetime(DateTime valor, string complementos)
        {
            return SQLPadraoDatetime(valor, false, complementos);
        }
        
        
        /// <summary>
        /// Função que converte uma data do tipo System.datetime para o padrão sql.
        /// SoData - se true, converte somente a data.
        /// Complementos - não são inseridos.
        /// </summary>
        protected string SQLPadraoDatetime(DateTime valor, bool SoData)
        {
            return SQLPadraoDatetime(valor, SoData, String.Empty);
        }
        
        
        /// <summary>
        /// Função que converte uma data do tipo System.datetime para o padrão sql.
        /// Data e hora, sem complementos.
        /// </summary>
        protected string SQLPadraoDatetime(DateTime valor)
        {
            return SQLPadraoDatetime(valor, false, String.Empty);
        }
        
        
        /// <summary>
        /// caso alguma string tenha o separador de string em seu meio, é trocado e substituido por (´), com crase, 
        /// por isso, é necessário tratar os dados antes de serem inseridos, neste caso utilize a função!
        /// </summary>
        protected string EscapeString(string valor)
        {
            // This changes the data itself instead of escaping it. A stored value keeps the acute
            // accent and will not match the original text containing an apostrophe.
            return valor.Replace("'", "´");
        }
        
        
        /// <summary>
        /// Tratamento de separador decimal e default para casas decimais.
        /// </summary>
        protected string EscapeDecimalSeparator(string valor)
        {
            string retorno = valor;
            int vPosicaoVirgula = valor.IndexOf(",");
            // Only a comma after the first character is swapped. A string that begins with a comma
            // is returned unchanged.
            if (vPosicaoVirgula > 0)
                retorno = valor.Replace(",", ".");

            return retorno;
        }

        /// <summary>
        /// These limits are digit counts checked against ToString().Length, so a minus sign and a
        /// decimal separator count toward the limit too.
        /// </summary>
        public static int PadraoINT = 10;
        public static int PadraoDOUBLE = 19;
        public static int PadraoFLOAT = 15;
        public static int PadraoTEXT = 536870911;


        protected double EscapeDouble(double valor)
        {
            // The point produced by EscapeDecimalSeparator is parsed back in the invariant culture,
            // so 12,5 comes back as 12.5 under a comma culture too.
            return double.Parse(EscapeDecimalSeparator(valor.ToString()), CultureInfo.InvariantCulture);
        }

        protected float EscapeFloat(float valor)
        {
            return float.Parse(EscapeDecimalSeparator(valor.ToString()), CultureInfo.InvariantCulture);
        }

        protected SqlCeDatabase Database = new SqlCeDatabase();
        private bool vModoTransacional = false;

    }

}

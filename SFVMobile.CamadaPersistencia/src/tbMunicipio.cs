/*
 * Maps rows of the municipio table, keyed by the integer codigo, with validating setters. Insert
 * goes through MontarSQLInsert, and Update sets only the columns whose stored value differs.
 * Delete and the Select methods pass their SQL straight to NonQuery or Query. Those calls also
 * store the SQL as the database's current command, so a later parameterless call would run it
 * again.
 */
using System;
using System.Data;

namespace SFVMobile.CamadaPersistencia
{
    public class tbMunicipio:tabela
    {
     
        #region property

        /*codigo*/
        private int vcodigo;
        public int Codigo
        {
            get { return vcodigo; }
            set
            {
                if (value.ToString().Length <= PadraoINT)
                    vcodigo = value;
                else
                    // lanca uma exceção caso o tamanho não seja suportado.
                    throw new ArgumentException("Código Município maior que o tamanho permitido.");
            }
        }

        /*uf*/
        private string vuf;
        public string State
        {
            get { return vuf; }
            set
            {
                // "NULO" is the marker Clear puts in uf. The setter refuses to store the marker
                // itself, so a real state has to be assigned through it.
                if (value != "NULO")
                    vuf = value;
                else
                    // lanca uma exceção caso o valor não seja permitido.
                    throw new ArgumentException("UF inválido");
            }
        }

        /*nome*/
        private string vnome;
        public string Nome
        {
            get { return vnome; }
            set
            {
                if (value.Length <= 40)
                    vnome = value;
                else
                    // lanca uma exceção caso o tamanho não seja suportado.
                    throw new ArgumentException("Nome é maior que o tamanho permitido.");
            }
        }

        /*cep*/
        private string vcep;
        public string PostalCode
        {
            get { return vcep; }
            set
            {
                // "01001-000", at 9 characters, is accepted; a 10-character value throws.
                if (value.Length <= 9)
                    vcep = value;
                else
                    // lanca uma exceção caso o tamanho não seja suportado.
                    throw new ArgumentException("CEP inválido.");
            }
        }
        
        #endregion

        public tbMunicipio()
        {
            //inicia o método construtor que limpa a classe.
            this.Clear();
        }

        public void Clear()
        {
            vcodigo = 0;
            // Unless State is assigned afterwards, Insert writes this marker into the uf column.
            vuf = "NULO";
            vnome = "";
            vcep = "";
        }

        public bool Insert()
        {
            Database.ComandoTexto = "INSERT INTO municipio " + this.MontarSQLInsert
                (new object[,] {
                   {"codigo", vcodigo},
                   {"uf", vuf},
                   {"nome", vnome},
                   {"cep",vcep}
                });
            Database.ModoTransacional = this.ModoTransacional;
            return Database.NonQuery();
        }

        public bool Update()
        {
            // SelectByID reads only uf, nome and cep, so Update never changes codigo itself.
            DataSet data = SelectByID(vcodigo);
            bool retorno = false;

            Database.ComandoTexto = "";
            MontaAtualizaCampoUpdate("uf", vuf, data);
            MontaAtualizaCampoUpdate("nome", vnome, data);
            MontaAtualizaCampoUpdate("cep", vcep, data);

            // An unchanged or missing row leaves retorno false here, unlike tbFTP.Update, which
            // returns true in that case.
            if (Database.ComandoTexto != "")
            {
                // codigo goes into the SQL as a plain number, e.g. UPDATE municipio SET nome =
                // N'X' WHERE (codigo = 42).
                Database.ComandoTexto = "UPDATE municipio SET " + Database.ComandoTexto + " WHERE (codigo = " + vcodigo + ")";
                Database.ModoTransacional = this.ModoTransacional;
                retorno = Database.NonQuery();
            }
            return retorno;


        }

        public bool Delete(int pcodigo)
        {
            string vsql_ = "DELETE FROM municipio WHERE (codigo = " + pcodigo + ")";
            Database.ModoTransacional = this.ModoTransacional;
            return Database.NonQuery(vsql_);
        }

        public DataSet SelectAll()
        {
  
            string vsql_ = "SELECT codigo, uf, nome, cep FROM municipio ORDER BY uf ASC, nome ASC";
            return Database.Query(vsql_);
        }

        public DataSet SelectByID(int pcodigo)
        {

            string vsql_ = "SELECT uf, nome, cep FROM municipio WHERE (codigo = " + pcodigo + ")";
             return Database.Query(vsql_);
        }

        public DataSet SelectByUF(string pUF)
        {
            // Apostrophes in the UF are doubled before it is placed inside the quoted literal.
            string vsql_ = "SELECT codigo, nome, cep FROM municipio WHERE (uf = '" + EscapeSqlLiteral(pUF) + "')";
            return Database.Query(vsql_);
        }
    }
}

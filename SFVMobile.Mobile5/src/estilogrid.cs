/*
 * Describes one DataGrid text column as a title, a source column, a width and a format, and turns
 * a list of these descriptions into a single table style. Each GerarGrid overload fills in
 * defaults and ends in the four-argument version, using an empty mapping name and hidden row
 * headers unless they are given. That version removes the grid's existing styles, adds one column
 * per entry in list order, and installs the new style.
 */
using System.Windows.Forms;
using SFVMobile.RegraNegocio;


namespace SFVMobile.Mobile5
{
    public class EstiloGrid
    {
        string _Titulo;
        string _Campo;
        int _Tamanho;
        string _Formato;
        public string Titulo
        {
            set
            {
                _Titulo = value;
            }
            get
            {
                return _Titulo;
            }
        }
        public string Campo
        {
            set
            {
                _Campo = value;
            }
            get
            {
                return _Campo;
            }
        }
        public int Tamanho
        {
            set
            {
                _Tamanho = value;
            }
            get
            {
                return _Tamanho;
            }
        }
        public string Formato
        {
            set
            {
                _Formato = value;
            }
            get
            {
                return _Formato;
            }
        }

        /// <summary>
        /// The shorter constructors default to a width of 50 and an empty format string.
        /// </summary>
        public EstiloGrid(string Titulo, string Campo)
            : this(Titulo, Campo, 50, "")
        {
        }
        public EstiloGrid(string Titulo, string Campo, int Tamanho)
            : this(Titulo, Campo, Tamanho, "")
        {
        }
        public EstiloGrid(string Titulo, string Campo, int Tamanho, string Formato)
        {
            this.Titulo = Titulo;
            this.Campo = Campo;
            this.Tamanho = Tamanho;
            this.Formato = Formato;
        }

        static public void GerarGrid(DataGrid dg, System.Collections.Generic.List<EstiloGrid> Campos)
        {
            GerarGrid(dg, Campos, "");
        }
        static public void GerarGrid(DataGrid dg, System.Collections.Generic.List<EstiloGrid> Campos, string NomeMapa)
        {
            GerarGrid(dg, Campos, NomeMapa, false);
        }
        static public void GerarGrid(DataGrid dg, System.Collections.Generic.List<EstiloGrid> Campos, bool ExibirPonteiroRegistro)
        {
            GerarGrid(dg, Campos, "", ExibirPonteiroRegistro);
        }
        static public void GerarGrid(DataGrid dg, System.Collections.Generic.List<EstiloGrid> Campos, string NomeMapa, bool ExibirPonteiroRegistro)
        {
            // Existing styles are cleared first, so repeated calls do not stack styles on the same
            // grid.
            dg.TableStyles.Clear();

            DataGridTableStyle TableStyle = new DataGridTableStyle();
            // The style applies only to a bound table whose name equals NomeMapa.
            TableStyle.MappingName = NomeMapa;

            for (int i = 0; i < Campos.Count; i++)
            {
                DataGridTextBoxColumn vtextboxcoluna = new DataGridTextBoxColumn();
                vtextboxcoluna.HeaderText = Campos[i].Titulo;
                // Campo names the source column; Titulo is only the header text.
                vtextboxcoluna.MappingName = Campos[i].Campo;
                vtextboxcoluna.Width = Campos[i].Tamanho;
                vtextboxcoluna.Format = Campos[i].Formato;

                TableStyle.GridColumnStyles.Add(vtextboxcoluna);
            }
            dg.TableStyles.Add(TableStyle);
            // Row headers are the record pointer column, hidden unless requested.
            dg.RowHeadersVisible = ExibirPonteiroRegistro;
        }
    }
}

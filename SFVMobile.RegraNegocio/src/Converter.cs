/*
 * Conversion helpers for display binding. By reflection, a typed list or an enum becomes a
 * DataTable or an ArrayList. A date becomes text in the pt-BR general format, and a number or a
 * string can be checked for a dot character.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.Collections;


namespace SFVMobile.RegraNegocio
{
    public class Converter
    {
        /// <summary>
        /// Converte uma lista de objetos em um datatable 
        /// </summary>
        public static class Lista
        {
            /// <summary>
            /// Builds one column per public property of T, named and typed after that property,
            /// then one row per list item filled property by property. An empty list gives a table
            /// with columns but no rows.
            /// </summary>
            public static DataTable ToDataTable<T>(List<T> list)
            {
                DataTable retorno = new DataTable();

                //colunas
                foreach (PropertyInfo pi in typeof(T).GetProperties())
                {
                    retorno.Columns.Add(new DataColumn(pi.Name, pi.PropertyType));
                }
                //valores
                foreach (T item in list)
                {
                    DataRow dr = retorno.NewRow();
                    foreach (PropertyInfo pi in typeof(T).GetProperties())
                    {
                        // A null property value is stored as DBNull, which the row accepts.
                        dr[pi.Name] = pi.GetValue(item, null) ?? DBNull.Value;
                    }
                    retorno.Rows.Add(dr);
                }

                return retorno;
            }
        }

        /// <summary>
        ///  Converte Enumeradores em Dados que o DataGrid consiga ler
        /// </summary>
        public static class Enumerador
        {
            /// <summary>
            /// Converte Enumerador em um ArrayList
            /// 
            /// Utilização:
            /// ComboBox.DataSource = Converter.Enumerador.ToArrayList(typeof(tEnumerador));
            /// ComboBox.DisplayMember = "Value";
            /// ComboBox.ValueMember = "Key";
            /// 
            /// </summary>
            /// <param name="enumerador"></param>
            /// <returns></returns>
            public static ArrayList ToArrayList(System.Type enumerador)
            {
                ArrayList retorno = new ArrayList();
                if (enumerador != null)
                {
                    // An enum's members are its public static fields, so each element added is one
                    // boxed member value. A null type gives an empty list.
                    foreach (FieldInfo fi in enumerador.GetFields(BindingFlags.Public | BindingFlags.Static))
                    {
                        retorno.Add(fi.GetValue(null));
                    }
                }
                return retorno;
            }

            /// <summary>
            /// Converte Enumerador em um DataTable          
            /// </summary>
            /// <param name="enumerador"></param>
            /// <returns></returns>
            public static DataTable ToDataTable(System.Enum enumerador)
            {
                DataTable retorno = new DataTable();
                retorno.Columns.Add(new DataColumn("description"));

                // The argument is used only for its type. Each member becomes a row holding its
                // name text in the single description column.
                foreach (FieldInfo fi in enumerador.GetType().GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    DataRow row = retorno.NewRow();
                    row[0] = fi.GetValue(null).ToString();
                    retorno.Rows.Add(row);
                }

                return retorno;
            }
        }

        public static class DataHora 
        {
            public static string PadraoBrasil(string data)
            {
                // Parses with the current culture, so the input layout it accepts depends on the
                // device settings.
                return PadraoBrasil(DateTime.Parse(data));
            }
            public static string PadraoBrasil(DateTime data)
            {
                // "G" under pt-BR prints the short date followed by the long time, with the day
                // before the month.
                return data.ToString("G", new System.Globalization.CultureInfo("pt-BR")); ;
            }
        }

        public static bool ExistePontoLugarVirgula(double valor)
        {
            // Uses the current culture's ToString, so 1.5 prints "1,5" under pt-BR and gives
            // false, but gives true under a culture with a dot separator. A whole value such as
            // 2.0 prints "2" and gives false either way.
            return valor.ToString().LastIndexOf(".") >= 0;
        }

        public static bool ExistePontoLugarVirgula(float valor)
        {
            return valor.ToString().LastIndexOf(".") >= 0;
        }

        public static bool ExistePontoLugarVirgula(string valor)
        {
            return valor.LastIndexOf(".") >= 0;
        }
    }
}

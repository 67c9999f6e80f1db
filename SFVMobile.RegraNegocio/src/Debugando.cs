/*
 * Times a block of work in milliseconds and appends the result to debug.txt beside the executing
 * assembly. Constructing an instance starts the clock, and Stop takes the end tick and writes one
 * line with the current time, the description and the elapsed time. ApagarRegistros deletes the
 * log.
 */
using System;
using System.Reflection;
using SFVMobile.RegraNegocio;

namespace SFVMobile.RegraNegocio
{
    public class Debugando
    {
        private string descricao;
        public string Descricao
        {
            get { return descricao; }
            set { descricao = value; }
        }

        public Debugando() : this("")
        {
        }

        /// <summary>
        /// Environment.TickCount values; tf - ti is the elapsed milliseconds and stays correct
        /// across a tick wrap in unchecked int arithmetic.
        /// </summary>
        private int ti = 0;
        private int tf = 0;
        
        private string pathfile = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\debug.txt";

        public Debugando(string vDescricao)
        {
            this.Descricao = vDescricao;
            this.Start();
        }


        public void Start()
        { 
            ti = System.Environment.TickCount;

        }

        public void Stop()
        {
            tf = System.Environment.TickCount;

            this.Gravar();
        }

        

        public void Gravar()
        {
            try
            {
                
                if (!System.IO.File.Exists(pathfile))
                {
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(pathfile);
                    sw.Flush();
                    sw.Close();
                    sw.Dispose();
                }

                using (System.IO.StreamWriter logFile = System.IO.File.AppendText(pathfile))
                {
                    // WriteLine plus an extra NewLine leaves a blank line after each entry. Any
                    // I/O failure is swallowed by the empty catch, so logging never throws.
                    logFile.WriteLine(System.DateTime.Now.ToString() + " - " + this.Descricao + " - " + (tf - ti).ToString() + "ms" + System.Environment.NewLine);
                }
            }
            catch
            { }
        }

        


        public static void ApagarRegistros()
        {
            // The path is rebuilt here because a static method cannot read the instance field.
            string pathfile = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\debug.txt";
            try
            {
                if (System.IO.File.Exists(pathfile))
                {
                    System.IO.File.Delete(pathfile);
                }
            }
            catch 
            { }
        }  
    }
}

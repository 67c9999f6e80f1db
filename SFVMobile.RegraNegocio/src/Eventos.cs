/*
 * Declares, inside Eventos, three delegate types with matching EventArgs classes: a connection
 * status change carrying an OpenNETCF ConnectionStatus, synchronization progress as a count
 * against a total, and a text message for the synchronization history. The classes only hold the
 * values passed to their constructors.
 */
using System;

namespace SFVMobile
{
    namespace RegraNegocio
    {
        public class Eventos
        {
            public Eventos()
            {   }

            #region Conexao
            public delegate void ConexaoStatusHandler(object sender, ConexaoStatusEventArgs e);
            public class ConexaoStatusEventArgs : EventArgs
            {
                public OpenNETCF.Net.ConnectionStatus Status;

                public ConexaoStatusEventArgs(OpenNETCF.Net.ConnectionStatus status)
                {
                    this.Status = status;
                }
            }
            #endregion

            #region Sincronizar
            public delegate void ProgressoSincronizacaoHandler(object sender, SincronizarEventArgs e);
            public class SincronizarEventArgs : EventArgs
            {
                /// <summary>
                /// Both values are stored exactly as passed, with no check that contador lies
                /// between zero and total.
                /// </summary>
                public int contador;
                public int total;

                public SincronizarEventArgs(int Contador, int Total)
                {
                    contador = Contador;
                    total = Total;
                }
            }
            #endregion

            #region Historico SIncronizacao
            public delegate void HistoricoSincronizacaoHandler(object sender, HistoricoSincronizacaoEventArgs e);
            public class HistoricoSincronizacaoEventArgs : EventArgs
            {
                /// <summary>
                /// The empty default is always overwritten by the constructor, so passing null
                /// leaves msg null.
                /// </summary>
                public string msg = "";
                public HistoricoSincronizacaoEventArgs(String Mensagem)
                {
                    msg = Mensagem;
                }
            } 
            #endregion
    
        }
    }
}

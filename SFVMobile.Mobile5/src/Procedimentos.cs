/*
 * Shows error messages in a modal box and sends orders through the ExportarDados form.
 * EnviarPedido loads the device record, configures the form with seller, order and device IDs,
 * shows it modally and returns its Exportado flag, or false if any step throws.
 */
using System;

using System.Windows.Forms;

using System.Net.NetworkInformation;

namespace SFVMobile.Mobile5
{
    public class Procedimentos
    {
     
        public static void MensagemErro(String Mensagem)
        {
            // Empty text and the literal "Exception" produce no dialog.
            if ((Mensagem != String.Empty) && (Mensagem != "")) 
                if (!Mensagem.Equals("Exception"))
                    MessageBox.Show(Mensagem, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public static Boolean EnviarPedido(int IdVendedor)
        {
            return EnviarPedido(IdVendedor, 0);
        }


        public static Boolean EnviarPedido(int IdVendedor, int IdPedido)
        {
            Boolean Enviado = true;
            // Declared outside the try so the finally block can dispose it.
            ExportarDados frmExportarPed = null;

            try
            {

                RegraNegocio.Dispositivo VarDisp = new SFVMobile.RegraNegocio.Dispositivo();
                // Device data is loaded first because its ID is passed to the form.
                VarDisp.CarregarDados();

                frmExportarPed = new ExportarDados();

                frmExportarPed.AutoClose = true;
                frmExportarPed.AutoStart = true;
                frmExportarPed.EnviarPacote = true;
                frmExportarPed.ExportarPedidos = true;
                frmExportarPed.IdVendedor = IdVendedor;
                frmExportarPed.IDPedido = IdPedido;
                frmExportarPed.IdDispositivo = VarDisp.ID;                

                // Blocks until the dialog closes; Exportado is read only afterwards.
                frmExportarPed.ShowDialog();

                Enviado = frmExportarPed.Exportado;

                frmExportarPed.Close();

            }
            catch
            {
                // Any exception, including one from loading device data, reports the send as
                // failed.
                Enviado = false;
            }
            finally
            {
                // The null check covers a failure before the form was created.
                if (frmExportarPed != null) frmExportarPed.Dispose();
            }
            return Enviado;
        }

    }
}

/*
 * Shifts height between two panels when the soft input panel opens or closes, but only when the
 * device's SIP behaviour setting is 1. Each call loads the device settings through Dispositivo,
 * lets the caller override that setting, and then moves the input panel's height from one panel to
 * the other, so the sum of their heights is unchanged.
 */
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using SFVMobile.RegraNegocio;

namespace SFVMobile.Mobile5
{
    public class SIP
    {
        public static void ToggleSIP(Panel PainelBase, Panel ObjectHack, InputPanel SIP)
        {
            // Passes false, so the 0 is ignored and the stored setting decides.
            ToggleSIP(PainelBase, ObjectHack, SIP, false, 0);
        }
        public static void ToggleSIP(Panel PainelBase, Panel ObjectHack, InputPanel SIP, bool ForcarComportamento, int ComportamentoForcado)
        {
            bool aberto = true;
            Dispositivo disp = new Dispositivo();
            disp.CarregarDados();
            if (ForcarComportamento)
            {
                disp.ComportamentoSIP = ComportamentoForcado;
            }

            if (disp.ComportamentoSIP == 1)
            {
                // When the input panel is disabled, ObjectHack shrinks and PainelBase grows by its
                // height; when it is enabled, the reverse happens. Example: with a height of 80,
                // PainelBase at 100 and ObjectHack at 166, the enabled case gives PainelBase 20
                // and ObjectHack 246.
                aberto = SIP.Enabled;
                if (!aberto)
                {
                    ObjectHack.Size = new System.Drawing.Size(ObjectHack.Size.Width, ObjectHack.Size.Height - SIP.Bounds.Height);
                    PainelBase.Size = new System.Drawing.Size(PainelBase.Size.Width, PainelBase.Size.Height + SIP.Bounds.Height);
                }
                else
                {
                    PainelBase.Size = new System.Drawing.Size(PainelBase.Size.Width, PainelBase.Size.Height - SIP.Bounds.Height);
                    ObjectHack.Size = new System.Drawing.Size(ObjectHack.Size.Width, ObjectHack.Size.Height + SIP.Bounds.Height);
                }
            }
        }
    }
}

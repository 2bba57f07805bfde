using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Atualizacao
{
    /// <summary>
    /// Helpers that Estilo uses: double buffering, DPI scaling, deferred actions and tab stops.
    /// </summary>
    public static class Util
    {
        [DllImport("User32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern int SendMessageRefInt(IntPtr hWnd, uint msg, int wParam, ref int lParam);

        const int EM_SETTABSTOPS = 0xcb;

        /// <summary>
        /// Turns on the control's protected DoubleBuffered property.
        /// </summary>
        public static void ControleBufferDuploDefinir(Control Controle)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Controle, true, null);
        }

        /// <summary>
        /// Scales a value from 96 DPI to the screen's DPI. Example: 100 gives 100 at 96 DPI, 125 at
        /// 120 and 150 at 144.
        /// </summary>
        public static int DpiEscalaObter(int Valor)
        {
            using (Graphics grafico = Graphics.FromHwnd(IntPtr.Zero))
                return (int)Math.Round(Valor * grafico.DpiX / 96f);
        }

        /// <summary>
        /// Runs the action once on the UI thread after the given number of milliseconds.
        /// </summary>
        public static void AssincronoExecutar(Action Acao, int Milissegundos)
        {
            Timer temporizador = new Timer { Interval = Milissegundos };
            temporizador.Tick += (object sender, EventArgs e) =>
            {
                temporizador.Stop();
                temporizador.Dispose();
                Acao();
            };
            temporizador.Start();
        }

        /// <summary>
        /// Sets the box's tab stops the given number of spaces wide. A space is four dialog units.
        /// </summary>
        public static void TabulacaoEspacoDefinir(this TextBox Caixa, int Espacos)
        {
            int largura = Espacos * 4;
            SendMessageRefInt(Caixa.Handle, EM_SETTABSTOPS, 1, ref largura);
            Caixa.Invalidate();
        }
    }
}

/*
 * Shows the download dialog and checks its title prefix, dark background and class-style bit 512.
 * It also checks that its label and bar accept values. Sonda exposes the protected CreateParams.
 */
using System.Windows.Forms;
using Xunit;

namespace Atualizacao.Testes
{
    public class ProgressoTestes
    {
        class Sonda : frmProgresso
        {
            public int ClasseEstilo { get { return CreateParams.ClassStyle; } }
        }

        [Fact]
        public void DialogoDeDownloadTematizadoETitulado()
        {
            using (Sonda dialogo = new Sonda())
            {
                dialogo.Show();
                Application.DoEvents();
                // Under a test host Mono takes the product name from the calling assembly: the library.
                Assert.StartsWith("Download: Atualizacao", dialogo.Text);
                Assert.Equal(Estilo.ControleFundoCor, dialogo.BackColor);
                // Masking with 512 checks only that one bit of the window class style.
                Assert.Equal(512, dialogo.ClasseEstilo & 512);
                dialogo.Mensagem.Text = "Baixando";
                dialogo.Progresso.Value = 50;
                Assert.Equal(50, dialogo.Progresso.Value);
            }
        }
    }
}

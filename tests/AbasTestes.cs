/*
 * Tests the tab headers that the theme adds to a tab control's parent form. Each header is a form
 * button whose Tag is its TabPage. The tests check that clicking a header selects its page and
 * highlights it, and that the headers follow pages that are added or removed. They also check that
 * the "+" and "-" scroll buttons appear only when the headers are wider than the form. After a
 * page is removed, Bombear pumps the message loop so the deferred rebuild can run.
 */
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Atualizacao.Testes
{
    public class AbasTestes
    {
        static TabControl AbasCriar(Form formulario, int paginas)
        {
            TabControl tab = new TabControl { Parent = formulario, Location = new System.Drawing.Point(10, 10), Size = new System.Drawing.Size(300, 200) };
            for (int i = 0; i < paginas; i++)
                tab.TabPages.Add("Pagina " + i);
            formulario.Show();
            Estilo.TemaEscuroDefinir(formulario);
            return tab;
        }

        static Button[] Cabecalhos(Form formulario)
        {
            // Sorting by Left puts the headers in page order, so index i should match TabPages[i].
            return formulario.Controls.OfType<Button>().Where(ite => ite.Tag is TabPage).OrderBy(ite => ite.Left).ToArray();
        }

        // Runs the message loop long enough for Util.AssincronoExecutar's deferred rebuild.
        static void Bombear(int milissegundos)
        {
            Stopwatch relogio = Stopwatch.StartNew();
            // Application.DoEvents processes timer ticks, and the sleep keeps the loop from
            // spinning the CPU.
            while (relogio.ElapsedMilliseconds < milissegundos)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        [Fact]
        public void CabecalhosSeguemAsPaginas()
        {
            using (Form formulario = new Form { ClientSize = new System.Drawing.Size(400, 300) })
            {
                TabControl tab = AbasCriar(formulario, 3);
                Button[] cabecalhos = Cabecalhos(formulario);
                Assert.Equal(tab.TabPages.Cast<TabPage>(), cabecalhos.Select(ite => ite.Tag));

                cabecalhos[1].PerformClick();
                Assert.Equal(1, tab.SelectedIndex);
                // Only the selected header takes CabecalhoSelecionadoCor, and the others stay
                // CaixaFundoCor.
                Assert.Equal(new[] { Estilo.CaixaFundoCor, Estilo.CabecalhoSelecionadoCor, Estilo.CaixaFundoCor }, cabecalhos.Select(ite => ite.BackColor));

                // Another button in front of the headers stays in the form through the rebuild.
                Button outro = new Button { Parent = formulario };
                outro.BringToFront();
                tab.TabPages.Add("Pagina 3");
                // The count is checked without pumping, so the test expects an added page to
                // rebuild the headers at once.
                Assert.Equal(4, Cabecalhos(formulario).Length);
                Assert.Same(formulario, outro.Parent);

                tab.TabPages.RemoveAt(0);
                // A removal is expected only after the deferred rebuild, so 400 ms of messages are
                // pumped before the headers are read again.
                Bombear(400);
                cabecalhos = Cabecalhos(formulario);
                Assert.Equal(tab.TabPages.Cast<TabPage>(), cabecalhos.Select(ite => ite.Tag));
                cabecalhos[0].PerformClick();
                Assert.Equal(0, tab.SelectedIndex);
            }
        }

        [Fact]
        public void RolagemSoQuandoOsCabecalhosPassamDaLargura()
        {
            using (Form formulario = new Form { ClientSize = new System.Drawing.Size(400, 300) })
            {
                AbasCriar(formulario, 3);
                // Three headers fit in 400 pixels, so neither scroll button may exist.
                Assert.DoesNotContain(formulario.Controls.OfType<Button>(), ite => ite.Text == "+" || ite.Text == "-");
            }
            using (Form formulario = new Form { ClientSize = new System.Drawing.Size(400, 300) })
            {
                AbasCriar(formulario, 12);
                // Tag is a string rather than a TabPage, so Cabecalhos skips this button, and its
                // Left must stay 0 when scrolling.
                Button outro = new Button { Parent = formulario, Tag = "outro" };
                Button[] cabecalhos = Cabecalhos(formulario);
                int[] antes = cabecalhos.Select(ite => ite.Left).ToArray();
                Assert.Contains(formulario.Controls.OfType<Button>(), ite => ite.Text == "-");
                formulario.Controls.OfType<Button>().Single(ite => ite.Text == "+").PerformClick();
                // The same button objects from before the click are compared, so "+" moves the
                // existing headers 100 pixels left, for example from 150 to 50, instead of
                // rebuilding them.
                Assert.Equal(antes.Select(ite => ite - 100), cabecalhos.Select(ite => ite.Left));
                Assert.Equal(0, outro.Left);
            }
        }
    }
}

/*
 * Tests what Estilo.TemaEscuroDefinir does to ordinary controls. It colours the form and nested
 * children, sets link colours, gives lists and trees dark backgrounds, makes buttons flat and
 * turns on double buffering. It also swaps light-theme label colours, changes 8-point fonts to
 * 8.25, sets the TemaEscuroAplicado flag, and gives tool strips and menus Estilo's renderer and
 * default icons. Parallel test runs are switched off for the whole assembly.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Atualizacao.Testes
{
    public class EstiloTestes
    {
        static bool BufferDuplo(Control controle)
        {
            // Reads the same protected property that Util.ControleBufferDuploDefinir sets through
            // reflection.
            return (bool)typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(controle, null);
        }

        [Fact]
        public void TemaEscuroColoreFormularioEFilhos()
        {
            using (Form formulario = new Form())
            {
                // The children sit inside a panel, so the asserts below check that the theme
                // reaches controls below the form's direct children.
                Panel painel = new Panel { Parent = formulario };
                LinkLabel link = new LinkLabel { Parent = painel };
                TreeView arvore = new TreeView { Parent = painel };
                ListBox lista = new ListBox { Parent = painel };
                Button botao = new Button { Parent = painel };
                ComboBox combo = new ComboBox { Parent = painel };
                Estilo.TemaEscuroDefinir(formulario);

                Assert.Equal(Estilo.ControleFundoCor, formulario.BackColor);
                Assert.Equal(Estilo.TextoCor, formulario.ForeColor);
                Assert.Equal(Estilo.ControleFundoCor, painel.BackColor);
                Assert.Equal(Estilo.TextoCor, combo.ForeColor);
                Assert.Equal(Estilo.LinkCor, link.LinkColor);
                Assert.Equal(Estilo.LinkVisitadoCor, link.VisitedLinkColor);
                // Tree and list boxes take the darker CaixaEscuraFundoCor, while the form and
                // panel take ControleFundoCor.
                Assert.Equal(Estilo.CaixaEscuraFundoCor, arvore.BackColor);
                Assert.Equal(Estilo.CaixaEscuraFundoCor, lista.BackColor);
                Assert.Equal(FlatStyle.Flat, botao.FlatStyle);
                Assert.Equal(Estilo.CaixaFundoCor, botao.BackColor);
                // Both the form and a nested list must have double buffering turned on.
                Assert.True(BufferDuplo(formulario) && BufferDuplo(lista));
            }
        }

        // Colours as the designer writes them: known colours by name, others by ARGB.
        [Theory]
        [InlineData("Yellow", "TextoErroCor")]
        [InlineData("#FFFFC0", "TextoDestaqueCor")]
        [InlineData("#FFFF80", "TextoDestaqueCor")]
        [InlineData("Black", "TextoCor")]
        public void RotuloTrocaCorDoTemaClaro(string corClara, string corEscura)
        {
            using (Form formulario = new Form())
            {
                // ColorTranslator.FromHtml turns "Yellow" into a named colour and "#FFFFC0" into a
                // plain ARGB colour, so the theme is expected to recognise both forms.
                Label rotulo = new Label { Parent = formulario, ForeColor = ColorTranslator.FromHtml(corClara) };
                Estilo.TemaEscuroDefinir(formulario);
                // The expected colour is read by its field name from Estilo, for example
                // "TextoErroCor". GetField finds only fields, so the name must match a public
                // static field.
                Assert.Equal(typeof(Estilo).GetField(corEscura).GetValue(null), rotulo.ForeColor);
            }
        }

        [Fact]
        public void FonteDeOitoPontosPassaAOitoEUmQuarto()
        {
            using (Form formulario = new Form())
            {
                Label oito = new Label { Parent = formulario, Font = new Font(FontFamily.GenericSansSerif, 8f) };
                Label dez = new Label { Parent = formulario, Font = new Font(FontFamily.GenericSansSerif, 10f) };
                Estilo.TemaEscuroDefinir(formulario);
                // Only the 8-point font is changed; the 10-point one keeps its size.
                Assert.Equal(8.25f, oito.Font.Size);
                Assert.Equal(10f, dez.Font.Size);
            }
        }

        [Fact]
        public void TemaEscuroAplicadoSoNoFormularioTematizado()
        {
            using (Form formulario = new Form())
            {
                // The flag is false on a form that has not been themed and true after the theme is
                // applied.
                Assert.False(Estilo.TemaEscuroAplicado(formulario));
                Estilo.TemaEscuroDefinir(formulario);
                Assert.True(Estilo.TemaEscuroAplicado(formulario));
            }
        }

        [Fact]
        public void BarraRecebeDesenhistaEIcones()
        {
            using (Form formulario = new Form())
            {
                Bitmap propria = new Bitmap(20, 20);
                ToolStrip barra = new ToolStrip { Parent = formulario };
                ToolStripButton salvar = new ToolStripButton { Name = "btnSalvar" };
                ToolStripButton outro = new ToolStripButton { Name = "btnOutro", Image = propria };
                barra.Items.AddRange(new ToolStripItem[] { salvar, outro });
                MenuStrip menu = new MenuStrip { Parent = formulario };
                ToolStripMenuItem arquivo = new ToolStripMenuItem { Name = "mnuArquivo" };
                ToolStripMenuItem sair = new ToolStripMenuItem { Name = "mnuSair" };
                arquivo.DropDownItems.Add(sair);
                menu.Items.Add(arquivo);
                Estilo.TemaEscuroDefinir(formulario);

                Assert.IsType<Estilo.barraDesenhista>(barra.Renderer);
                Assert.IsType<Estilo.barraDesenhista>(menu.Renderer);
                // Items named btnSalvar and mnuSair receive 16 by 16 images. Assert.Same then
                // checks that an item with its own image keeps that exact bitmap.
                Assert.Equal(new Size(16, 16), salvar.Image.Size);
                Assert.Equal(new Size(16, 16), sair.Image.Size);
                Assert.Same(propria, outro.Image);
            }
        }
    }
}

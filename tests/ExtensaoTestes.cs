/*
 * Tests the behaviour the theme attaches to grids and text boxes, and checks that it can be
 * switched off. A grid's cell text takes the disabled colour while the grid is disabled. A plain
 * single-line box refuses Return, keeps its size as MinimumSize and loses pasted or assigned line
 * breaks. CaixaSonda raises the protected OnKeyDown to read whether a key is suppressed.
 */
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace Atualizacao.Testes
{
    public class ExtensaoTestes
    {
        class CaixaSonda : TextBox
        {
            public bool TeclaSuprimida(Keys tecla)
            {
                KeyEventArgs e = new KeyEventArgs(tecla);
                // Calling OnKeyDown runs any KeyDown handlers, and these may set SuppressKeyPress
                // on the same event args that are returned.
                OnKeyDown(e);
                return e.SuppressKeyPress;
            }
        }

        [Fact]
        public void GradeEscuraComLinksEAspectoDesativado()
        {
            using (Form formulario = new Form())
            {
                DataGridView grade = new DataGridView { Name = "grade", Parent = formulario };
                DataGridViewLinkColumn link = new DataGridViewLinkColumn { DataPropertyName = "Site" };
                grade.Columns.Add(link);
                formulario.Show();
                Estilo.TemaEscuroDefinir(formulario);
                DataTable tabela = new DataTable();
                tabela.Columns.Add("Site");
                tabela.Rows.Add("exemplo");
                // The data source is bound after theming, and DoEvents lets the grid process the
                // binding before the colours are checked.
                grade.DataSource = tabela;
                Application.DoEvents();

                Assert.Equal(Estilo.ControleFundoCor, grade.BackgroundColor);
                Assert.Equal(Estilo.CaixaEscuraFundoCor, grade.DefaultCellStyle.BackColor);
                // DataGridView uses its own header cell styles only when EnableHeadersVisualStyles
                // is false.
                Assert.False(grade.EnableHeadersVisualStyles);
                Assert.Equal(Estilo.LinkCor, link.LinkColor);
                grade.Enabled = false;
                // Toggling Enabled runs GradeExtensao's handler, which swaps the cell text colour
                // each time.
                Assert.Equal(Estilo.TextoDesativadoCor, grade.DefaultCellStyle.ForeColor);
                grade.Enabled = true;
                Assert.Equal(Estilo.TextoCor, grade.DefaultCellStyle.ForeColor);
            }
        }

        [Fact]
        public void CaixaDeUmaLinhaFicaEmUmaLinha()
        {
            using (Form formulario = new Form())
            {
                CaixaSonda caixa = new CaixaSonda { Name = "caixa", Parent = formulario };
                TextBox senha = new TextBox { Parent = formulario, PasswordChar = '*' };
                TextBox varias = new TextBox { Parent = formulario, Multiline = true };
                System.Drawing.Size tamanho = caixa.Size;
                Estilo.TemaEscuroDefinir(formulario);

                // After theming, the plain box reports Multiline, while the box with a
                // PasswordChar stays single-line.
                Assert.True(caixa.Multiline);
                Assert.False(senha.Multiline);
                Assert.True(caixa.TeclaSuprimida(Keys.Return));
                Assert.False(caixa.TeclaSuprimida(Keys.A));
                Assert.Equal(tamanho, caixa.MinimumSize);
                Assert.Equal(BorderStyle.None, caixa.BorderStyle);
                Assert.Equal(Estilo.CaixaFundoCor, caixa.BackColor);
                Assert.Equal(Estilo.CaixaEscuraFundoCor, varias.BackColor);
                // Setting Text raises TextChanged, and the breaks are removed, so "a\r\nb" becomes
                // "ab".
                caixa.Text = "a\r\nb";
                Assert.Equal("ab", caixa.Text);
                varias.Text = "a\r\nb";
                Assert.Equal("a\r\nb", varias.Text);
            }
        }

        [Fact]
        public void SemExtensaoQuandoIgnoradaOuDesligada()
        {
            foreach (bool estender in new[] { true, false })
                using (Form formulario = new Form())
                {
                    TextBox caixa = new TextBox { Name = "caixa", Parent = formulario };
                    DataGridView grade = new DataGridView { Name = "grade", Parent = formulario };
                    // With true, both controls are listed by name in the third argument; with
                    // false, extensions are off and the list is null. Either way, neither
                    // extension should act.
                    Estilo.TemaEscuroDefinir(formulario, estender, estender ? new[] { "caixa", "grade" } : null);
                    caixa.Text = "a\r\nb";
                    grade.Enabled = false;
                    // The line break stays and the disabled grid keeps TextoCor, so no extension
                    // is attached.
                    Assert.Equal("a\r\nb", caixa.Text);
                    Assert.Equal(Estilo.TextoCor, grade.DefaultCellStyle.ForeColor);
                }
        }
    }
}

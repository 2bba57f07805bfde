using System;
using System.Linq;
using System.Windows.Forms;

namespace Atualizacao
{
    /// <summary>
    /// Attached by Estilo to a themed text box. A box that is single-line when it attaches stays on
    /// one line: line breaks that reach its text, by a paste or from code, are removed.
    /// </summary>
    public class CaixaExtensao
    {
        public CaixaExtensao(TextBox Caixa)
        {
            if (Caixa.Multiline)
                return;
            Caixa.TextChanged += (object sender, EventArgs e) =>
            {
                if (Caixa.Text.IndexOfAny(new[] { '\r', '\n' }) < 0)
                    return;
                // The caret keeps its place in the text once the breaks before it are gone.
                int posicao = Caixa.SelectionStart - Caixa.Text.Take(Caixa.SelectionStart).Count(c => c == '\r' || c == '\n');
                Caixa.Text = Caixa.Text.Replace("\r", "").Replace("\n", "");
                Caixa.SelectionStart = posicao;
            };
        }
    }
}

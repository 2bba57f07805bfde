/*
 * Runs a sample window that shows the dark theme on a toolbar, a tab control, a bound grid, text
 * boxes, a label and a disabled button. The constructor adds every control first and calls
 * Estilo.TemaEscuroDefinir last. The Baixar button opens the download dialog without blocking the
 * form, and a UI timer fills its bar and then closes it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Atualizacao;

namespace Exemplo
{
    /// <summary>
    /// A caller's part: builds a form, applies the dark theme to it and drives the download dialog.
    /// </summary>
    static class Programa
    {
        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment for clipboard and
        /// drag-and-drop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new frmExemplo());
        }
    }

    class frmExemplo : Form
    {
        public frmExemplo()
        {
            Text = "Exemplo";
            ClientSize = new Size(600, 360);
            ToolStrip barra = new ToolStrip { Parent = this };
            // The tests show that an imageless toolbar button named btnSalvar is given a 16 by 16
            // icon by the theme, so the Name values matter.
            barra.Items.Add(new ToolStripButton("Salvar") { Name = "btnSalvar" });
            barra.Items.Add(new ToolStripButton("Abrir") { Name = "btnAbrir" });
            barra.Items.Add(new ToolStripButton("Executar") { Name = "btnExecutar" });

            // Estilo places the tab headers in the TabControl's parent, laid out for a TabControl
            // that fills it.
            Panel painelAbas = new Panel { Parent = this, Location = new Point(10, 40), Size = new Size(580, 270) };
            // Dock Fill makes the tab control fill the panel, which is the layout the header
            // placement described above expects.
            TabControl tab = new TabControl { Parent = painelAbas, Dock = DockStyle.Fill };
            tab.TabPages.Add("Dados");
            tab.TabPages.Add("Textos");
            tab.TabPages.Add("Avisos");

            DataTable tabela = new DataTable();
            tabela.Columns.Add("Nome");
            tabela.Columns.Add("Site");
            tabela.Rows.Add("Exemplo", "http://localhost/");
            // With AutoGenerateColumns off, only the two columns below appear, bound through
            // DataPropertyName to the table's column names.
            DataGridView grade = new DataGridView { Parent = tab.TabPages[0], Dock = DockStyle.Fill, AutoGenerateColumns = false };
            grade.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Nome", DataPropertyName = "Nome" });
            grade.Columns.Add(new DataGridViewLinkColumn { HeaderText = "Site", DataPropertyName = "Site" });
            grade.DataSource = tabela;

            new TextBox { Parent = tab.TabPages[1], Location = new Point(10, 10), Width = 300, Text = "Uma linha" };
            // Multiline boxes keep their line breaks under the theme, so the tab and the break in
            // this text survive.
            new TextBox { Parent = tab.TabPages[1], Location = new Point(10, 50), Size = new Size(300, 150), Multiline = true, Font = new Font("Consolas", 10f), Text = "se (a)\r\n\tb();" };
            // The tests show that a Yellow foreground is swapped for Estilo.TextoErroCor.
            new Label { Parent = tab.TabPages[2], Location = new Point(10, 10), AutoSize = true, ForeColor = Color.Yellow, Text = "Erro de exemplo" };
            new Button { Parent = tab.TabPages[2], Location = new Point(10, 40), Width = 120, Enabled = false, Text = "&Desativado" };

            Button baixar = new Button { Parent = this, Location = new Point(10, 320), Width = 120, Text = "Baixar" };
            baixar.Click += baixarClicado;

            Estilo.TemaEscuroDefinir(this);
        }

        // Fills the dialog's bar to 100 % with a timer, then closes it.
        private void baixarClicado(object sender, EventArgs e)
        {
            frmProgresso progresso = new frmProgresso();
            // A Windows Forms timer ticks on the UI thread, so the handler can touch the dialog's
            // controls directly.
            Timer temporizador = new Timer { Interval = 50 };
            temporizador.Tick += (object a, EventArgs b) =>
            {
                // Each tick adds 2, so from 0 the check below ends the run on the 50th tick, about
                // 2.5 s at 50 ms.
                progresso.Progresso.Value += 2;
                progresso.Mensagem.Text = "Baixando... " + progresso.Progresso.Value + " %";
                if (progresso.Progresso.Value < 100)
                    return;
                // Disposing the timer stops further ticks before the dialog closes.
                temporizador.Dispose();
                progresso.Close();
            };
            progresso.Show(this);
            temporizador.Start();
        }
    }
}

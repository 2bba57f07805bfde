using System;
using System.Windows.Forms;

namespace Atualizacao
{
    /// <summary>
    /// Attached by Estilo to a themed grid: while the grid is disabled its cells' text is drawn in
    /// TextoDesativadoCor, and in TextoCor again once it is enabled.
    /// </summary>
    public class GradeExtensao
    {
        public GradeExtensao(DataGridView Grade)
        {
            Grade.EnabledChanged += (object sender, EventArgs e) =>
            {
                Grade.DefaultCellStyle.ForeColor = Grade.Enabled ? Estilo.TextoCor : Estilo.TextoDesativadoCor;
            };
        }
    }
}

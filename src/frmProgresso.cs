/*
 * Progress window whose label and bar are exposed for callers to update; it is dark-themed on
 * creation and has no close button.
 */
using System;
using System.Windows.Forms;

namespace Atualizacao
{
    public partial class frmProgresso : Form
    {
        const int CP_NOCLOSE_BUTTON = 512;

        public frmProgresso()
        {
            InitializeComponent();
            Estilo.TemaEscuroDefinir(this);
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams parametros = base.CreateParams;
                // CP_NOCLOSE_BUTTON is the Win32 CS_NOCLOSE class style, which disables the
                // window's close command.
                parametros.ClassStyle = parametros.ClassStyle | CP_NOCLOSE_BUTTON;
                return parametros;
            }
        }
        private void Download_Load(object sender, EventArgs e)
        {
            // The title becomes "Download: " followed by the application's product name.
            this.Text = "Download: " + Application.ProductName;
        }

        public Label Mensagem
        {
            get { return DownloadLbl; }
        }

        public ProgressBar Progresso
        {
            get { return DownloadPrb; }
        }
    }
}

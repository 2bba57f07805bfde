/*
 * Applies a dark colour scheme to a Windows Forms control tree. TemaEscuroDefinir sets colours on
 * the control passed in, adds handling for its type, and then recurses into a snapshot of its
 * children, so one call on a form themes every control below it. Some types get Paint handlers
 * that draw borders or grey disabled text, and text boxes get an inner margin through a Win32
 * message. A TabControl has its header row replaced by buttons and panels placed in its parent.
 * Grids and text boxes can also receive extension objects, unless extension is turned off or the
 * control's name is in the ignore list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Atualizacao
{
    public class Estilo
    {
        /// <summary>
        /// Background for most controls. TemaEscuroAplicado also uses it as the marker that a form
        /// has been themed, so changing it changes that check too.
        /// </summary>
        public static Color ControleFundoCor = Color.FromArgb(45, 45, 48);
        public static Color TextoCor = Color.FromArgb(241, 241, 241);
        public static Color TextoDesativadoCor = Color.FromArgb(153, 153, 153);
        public static Color CaixaBordaCor = Color.FromArgb(67, 67, 70);
        public static Color CaixaFundoCor = Color.FromArgb(51, 51, 55);
        public static Color CaixaEscuraFundoCor = Color.FromArgb(30, 30, 30);
        public static Color BotaoBorda = Color.FromArgb(84, 84, 92);
        public static Color SelecionadoCor = Color.FromArgb(80, 80, 80);
        public static Color CabecalhoSelecionadoCor = Color.FromArgb(0, 122, 204);
        public static Color LinkCor = Color.FromArgb(138, 180, 248);
        public static Color LinkVisitadoCor = Color.FromArgb(59, 132, 235);
        public static Color ProgressoCor = Color.FromArgb(6, 176, 37);
        public static Color TextoDestaqueCor = Color.FromArgb(118, 201, 149);
        public static Color TextoErroCor = Color.FromArgb(242, 139, 130);

        /// <summary>
        /// Imports SendMessage under another name with a by-ref RetanguloObjeto, so a rectangle can
        /// be passed to the edit control.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern int SendMessageRefRect(IntPtr hWnd, uint msg, int wParam, ref RetanguloObjeto rect);

        /// <summary>
        /// Win32 EM_SETRECT, which sets the formatting rectangle of a multiline edit control.
        /// </summary>
        const int EM_SETRECT = 0xb3;

        /// <summary>
        /// Insets the text area of Caixa by Margem inside its client area. Example: a 100x20 client
        /// with Padding(3) gives Rectangle(3, 3, 94, 14), sent as left 3, top 3, right 97, bottom
        /// 17. The message only affects multiline edit controls, which is why the TextBox branch
        /// switches single-line boxes to Multiline.
        /// </summary>
        private static void caixaTextoMargemDefinir(TextBox Caixa, Padding Margem)
        {
            Rectangle r = new Rectangle(Margem.Left, Margem.Top, Caixa.ClientSize.Width - Margem.Left - Margem.Right, Caixa.ClientSize.Height - Margem.Top - Margem.Bottom);
            RetanguloObjeto retangulo = new RetanguloObjeto(r);
            SendMessageRefRect(Caixa.Handle, EM_SETRECT, 0, ref retangulo);
        }
        /// <summary>
        /// Draws a rectangle around Caixa in its parent's coordinates, because Caixa.Location is
        /// relative to the parent; callers pass the parent's Graphics. With Variacao 1 the
        /// rectangle starts one pixel up and left of the control.
        /// </summary>
        private static void bordaDesenhar(Graphics Grafico, Control Caixa, Color Cor, int Variacao = 1)
        {
            Pen caneta = new Pen(Cor);
            Grafico.DrawRectangle(caneta, new Rectangle(Caixa.Location.X - Variacao, Caixa.Location.Y - Variacao, Caixa.Width + Variacao, Caixa.Height + Variacao));
            caneta.Dispose();
        }
        /// <summary>
        /// Draws the control's text in TextoDesativadoCor over what the control painted, shifted
        /// right by CompensacaoX and down by CompensacaoY. The rectangle shrinks by the same
        /// amounts so it stays within the client area.
        /// </summary>
        private static void textoEscrever(Graphics Grafico, Control Controle, int CompensacaoX = 0, int CompensacaoY = 0)
        {
            TextRenderer.DrawText(Grafico, Controle.Text, Controle.Font, new Rectangle(Controle.ClientRectangle.X + CompensacaoX, Controle.ClientRectangle.Y + CompensacaoY, Controle.ClientRectangle.Width - CompensacaoX, Controle.ClientRectangle.Height - CompensacaoY), TextoDesativadoCor, TextFormatFlags.Default);
        }

        /// <summary>
        /// Renderer that keeps the system look but draws no ToolStrip border, because the border
        /// override is empty.
        /// </summary>
        public class barraDesenhista : ToolStripSystemRenderer
        {
            public barraDesenhista() { }
            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e) { }
        }

        /// <summary>
        /// Assigns an icon by item name. Each toolbar button and its menu counterpart share one
        /// image, and items with other names keep their image. Menu items are walked recursively so
        /// nested dropdown entries get icons too.
        /// </summary>
        private static void barraMenuItemTemaDefinir(ToolStripItem item)
        {
            if (item.Name == "btnSalvar" || item.Name == "mnuSalvar")
                item.Image = Properties.Resources.Save_16x;
            else if (item.Name == "btnAbrir" || item.Name == "mnuAbrir")
                item.Image = Properties.Resources.OpenFolder_16x;
            else if (item.Name == "btnNovo" || item.Name == "mnuNovo")
                item.Image = Properties.Resources.AddTextFile_16x;
            else if (item.Name == "btnExecutar" || item.Name == "mnuExecutar" || item.Name == "btnVisualizar" || item.Name == "mnuVisualizar")
                item.Image = Properties.Resources.Run_16x;
            else if (item.Name == "btnSair" || item.Name == "mnuSair")
                item.Image = Properties.Resources.Close_16x;
            if (item is ToolStripMenuItem)
            {
                foreach (ToolStripItem mnuItem in ((ToolStripMenuItem)item).DropDownItems)
                    barraMenuItemTemaDefinir(mnuItem);
            }
        }
        /// <summary>
        /// True when the form's background equals ControleFundoCor. TemaEscuroDefinir sets that
        /// colour on a Form, because Form is not among the excluded types.
        /// </summary>
        public static bool TemaEscuroAplicado(Form Formulario)
        {
            return Formulario.BackColor == ControleFundoCor;
        }


        /// <summary>
        /// Themes Controle and, recursively, every child. ControlesEstender and
        /// ControlesExtensaoIgnorar are passed on unchanged at each level and to the tab headers
        /// and buttons it creates. They only decide whether grids and text boxes get an extension
        /// object. Handlers are added on each call, so calling it again on the same control adds
        /// them again.
        /// </summary>
        public static void TemaEscuroDefinir(Control Controle, bool ControlesEstender = true, string[] ControlesExtensaoIgnorar = null)
        {
            Util.ControleBufferDuploDefinir(Controle);
            // Labels, link labels and picture boxes keep their own background.
            if (!(Controle is Label) && !(Controle is LinkLabel) && !(Controle is PictureBox))
                Controle.BackColor = ControleFundoCor;
            // Labels are skipped here so the Label branch below can still read the light-theme
            // ForeColor it maps from.
            if (!(Controle is PictureBox) && !(Controle is Label))
                Controle.ForeColor = TextoCor;

            // Only an exact size of 8 is raised to 8.25; other sizes are left as they are.
            if (Controle.Font.Size == 8)
                Controle.Font = new Font(Controle.Font.FontFamily, 8.25f, Controle.Font.Style);

            if (Controle is TreeView)
                Controle.BackColor = CaixaEscuraFundoCor;
            else if (Controle is LinkLabel)
            {
                LinkLabel ctrl = (LinkLabel)Controle;
                ctrl.VisitedLinkColor = LinkVisitadoCor;
                ctrl.LinkColor = LinkCor;
                ctrl.ActiveLinkColor = LinkVisitadoCor;
            }
            else if (Controle is ToolStrip)
            {
                ToolStrip ctrl = (ToolStrip)Controle;
                // Replaces the renderer to hide the border, then sets icons on each top-level
                // item; those calls recurse into submenus.
                ctrl.Renderer = new barraDesenhista();
                foreach (ToolStripItem item in ctrl.Items)
                {
                    barraMenuItemTemaDefinir(item);
                }
            }
            else if (Controle is TabControl)
            {
                TabControl tab = (TabControl)Controle;
                // The replacement border panels and header buttons are added to the tab's parent,
                // not to the tab.
                Control container = tab.Parent;
                List<Control> controlesLista = new List<Control>();
                // tab.Tag holds the list of every control created for this tab. The code below
                // uses that list to find those controls again.
                tab.Tag = controlesLista;
                // Those controls live in the parent, so they do not follow the tab's visibility on
                // their own; this handler copies it to each of them.
                tab.VisibleChanged += (object a, EventArgs b) =>
                {
                    foreach (Control ite in controlesLista)
                    {
                        ite.Visible = tab.Visible;
                    }
                };

                // Covers the tab's own border with four panels in the background colour.
                // Util.DpiEscalaObter(100) picks the height of the header strip to skip: 20 at
                // 100, 24 at 125, 28 at 150, and 30 for anything else. Example at 100, with the
                // tab at (10, 50) and height 200: the left panel sits at (10, 70), 4 wide and 180
                // high.
                Action bordasCriar = () => {
                    int tabBorda = 20;
                    switch (Util.DpiEscalaObter(100))
                    {
                        case 100:
                            tabBorda = 20;
                            break;
                        case 125:
                            tabBorda = 24;
                            break;
                        case 150:
                            tabBorda = 28;
                            break;
                        default:
                            tabBorda = 30;
                            break;
                    }
                    Color fundo = ControleFundoCor;
                    Panel tabBordaEsquerda = new Panel { BackColor = fundo };
                    tabBordaEsquerda.Location = new Point(tab.Location.X, tab.Location.Y + tabBorda);
                    tabBordaEsquerda.Size = new Size(4, tab.Height - tabBorda);
                    tabBordaEsquerda.Parent = container;
                    tabBordaEsquerda.BringToFront();
                    // Each panel is anchored to the side it covers, so it follows the tab when the
                    // parent resizes.
                    tabBordaEsquerda.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
                    controlesLista.Add(tabBordaEsquerda);
                    Panel tabBordaDireita = new Panel { BackColor = fundo };
                    tabBordaDireita.Location = new Point(tab.Location.X + tab.Width - 4, tab.Location.Y + tabBorda);
                    tabBordaDireita.Size = new Size(4, tab.Height - tabBorda);
                    tabBordaDireita.Parent = container;
                    tabBordaDireita.BringToFront();
                    tabBordaDireita.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                    controlesLista.Add(tabBordaDireita);
                    Panel tabBordaCima = new Panel { BackColor = fundo };
                    tabBordaCima.Location = new Point(tab.Location.X, tab.Location.Y + tabBorda);
                    tabBordaCima.Size = new Size(tab.Width, 2);
                    tabBordaCima.Parent = container;
                    tabBordaCima.BringToFront();
                    tabBordaCima.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    controlesLista.Add(tabBordaCima);
                    Panel tabBordaBaixo = new Panel { BackColor = fundo };
                    tabBordaBaixo.Location = new Point(tab.Location.X, tab.Location.Y + tab.Size.Height - 4);
                    tabBordaBaixo.Size = new Size(tab.Width, 4);
                    tabBordaBaixo.Parent = container;
                    tabBordaBaixo.BringToFront();
                    tabBordaBaixo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    controlesLista.Add(tabBordaBaixo);
                };
                // The border panels are built only once, here. The rebuilds below replace only the
                // headers, the filler panel and the scroll buttons.
                bordasCriar();
                int bordasAjuste = Util.DpiEscalaObter(4);
                // Colours each page's header button: the selected one in CabecalhoSelecionadoCor
                // and the rest in CaixaFundoCor. It relies on abasCriar having stored a Button in
                // every page's Tag, and on a page being selected.
                Action abaSelecionadaDestacar = () => {
                    TabPage tabSelecionada = tab.SelectedTab;
                    foreach (TabPage ite in tab.TabPages)
                    {
                        Button iteBotao = (Button)ite.Tag;
                        if (ite.Tag == tabSelecionada.Tag)
                            iteBotao.BackColor = CabecalhoSelecionadoCor;
                        else
                            iteBotao.BackColor = CaixaFundoCor;
                    }
                };
                // The last rebuild's Resize handler, which the next rebuild unsubscribes.
                EventHandler conteinerRedimensionado = null;
                // Rebuilds the header row. The previous filler panel is found by Tag == tab, and
                // previous headers and scroll buttons as buttons in controlesLista, which also finds
                // the header of a page already removed from this tab.
                Action abasCriar = () =>
                {
                    // remove os controles das abas criadas anteriormente
                    Panel painelApagar = container.Controls.OfType<Panel>().FirstOrDefault(ite => ite.Tag == tab);
                    if (painelApagar != null)
                        container.Controls.Remove(painelApagar);
                    while (container.Controls.OfType<Button>().FirstOrDefault(ite => controlesLista.Contains(ite)) != null)
                    {
                        Button anteAba = container.Controls.OfType<Button>().First(ite => controlesLista.Contains(ite));
                        container.Controls.Remove(anteAba);
                    }
                    // Headers start at the tab's left edge and sit on the tab's top row.
                    int esquerda = tab.Location.X;
                    int tabAltura = Util.DpiEscalaObter(23);
                    foreach (TabPage ite in tab.TabPages)
                    {
                        // Header width is the measured text width plus 10 px of padding.
                        int largura = TextRenderer.MeasureText(ite.Text, ite.Font).Width + 10;
                        // The button's Tag points to its page, and the page's Tag is set to the
                        // button just below. The click handler and abaSelecionadaDestacar follow
                        // these links.
                        Button abaBotao = new Button() { Text = ite.Text, TextAlign = ContentAlignment.TopCenter, Location = new Point(esquerda, tab.Location.Y), Size = new Size(largura, tabAltura), Parent = container, Tag = ite };
                        controlesLista.Add(abaBotao);
                        abaBotao.BringToFront();
                        Util.ControleBufferDuploDefinir(abaBotao);
                        ite.Tag = abaBotao;
                        // Gives the header the normal dark button styling; abaSelecionadaDestacar
                        // later overrides its background.
                        TemaEscuroDefinir(abaBotao, ControlesEstender, ControlesExtensaoIgnorar);
                        abaBotao.Click += (object sender, EventArgs e) =>
                        {
                            // Selects the page through its parent TabControl.
                            TabPage aba = (TabPage)abaBotao.Tag;
                            ((TabControl)aba.Parent).SelectedTab = aba;
                        };
                        // Headers overlap by one pixel so neighbouring borders share a line.
                        // Example: X 10 with widths 60 and 80 puts them at 10 and 69, leaving
                        // esquerda at 148.
                        esquerda = esquerda + largura - 1;
                    }
                    // cria um painel pra complemento e ater a opção dos botões pra ver abas posteriores
                    esquerda++;
                    // Fills the rest of the header row after the last header, which ends at esquerda
                    // - 1. Tag = tab lets the next rebuild find and remove it.
                    Panel painelComplementar = new Panel { Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, Location = new Point(esquerda, tab.Location.Y), Size = new Size(tab.Location.X + tab.Width - esquerda, tabAltura), Parent = container, Tag = tab };
                    // Added to controlesLista so it follows the tab's visibility and is found by
                    // later rebuilds.
                    controlesLista.Add(painelComplementar);
                    Util.ControleBufferDuploDefinir(painelComplementar);
                    painelComplementar.BringToFront();
                    TemaEscuroDefinir(painelComplementar, ControlesEstender, ControlesExtensaoIgnorar);
                    // Creates one scroll button with the given text, compensacao pixels left of
                    // the tab's right edge. Any button already in the container with the same text
                    // is reused and brought to the front, so repeated calls from Resize do not add
                    // a second one.
                    Action<Control, TabControl, int, string> botaoAnteriorPosteriorCriar = (Control container0, TabControl tab0, int compensacao, string texto) =>
                    {
                        Button botaoAnt = container0.Controls.OfType<Button>().FirstOrDefault(ite => ite.Text == texto);
                        if (botaoAnt != null)
                        {
                            botaoAnt.BringToFront();
                            return;
                        }
                        // Buttons are only created when the headers reach past the container's
                        // width. Example: with a 600-wide container, esquerda 480 creates none,
                        // and 650 creates them.
                        if (esquerda < container0.Width)
                            return;
                        Button botao = new Button();
                        Util.ControleBufferDuploDefinir(botao);
                        botao.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        botao.Text = texto;
                        botao.Size = new Size(20, tabAltura);
                        botao.Parent = container0;
                        // Placed above the container's top edge by the scaled 4 px.
                        botao.Top = -bordasAjuste;
                        // "-" uses compensacao 40 and "+" uses 20, so the two 20-wide buttons sit
                        // side by side against the tab's right edge.
                        botao.Left = tab0.Location.X + tab0.Width - compensacao;
                        botao.BringToFront();
                        controlesLista.Add(botao);
                        TemaEscuroDefinir(botao, ControlesEstender, ControlesExtensaoIgnorar);
                        botao.Click += (object sender, EventArgs e) =>
                        {
                            Button ctrlBotao = (Button)sender;
                            // Only this tab's headers are moved, so the scroll buttons themselves
                            // and other buttons in the container stay put.
                            Button[] botoes = container0.Controls.OfType<Button>().Where((ite) => ((ite.Tag is TabPage) && controlesLista.Contains(ite))).OrderBy((ite) => ite.Left).ToArray();
                            // "-" stops once the first header is back at the tab's X. "+" stops once
                            // the filler panel already starts inside the tab.
                            if ((ctrlBotao.Text == "-" && botoes[0].Left == tab0.Location.X) || (ctrlBotao.Text == "+" && painelComplementar.Left < tab0.Location.X + tab0.Width))
                                return;
                            // "-" shifts every header and the filler panel 100 px right, and "+"
                            // shifts them 100 px left. Example: headers at 10 and 69 move to -90
                            // and -31 after one "+".
                            int valor = texto == "-" ? 100 : -100;
                            foreach (Button ite in botoes)
                            {
                                ite.Left += valor;
                            }
                            painelComplementar.Left += valor;
                        };
                    };
                    Action botoesAnteriorPosteriorCriar = () =>
                    {
                        botaoAnteriorPosteriorCriar(container, tab, 40, "-");
                        botaoAnteriorPosteriorCriar(container, tab, 20, "+");
                    };
                    // cria os botões de abas anteriores e posteriores caso a distância do TabControl seja insuficiente para as abas
                    botoesAnteriorPosteriorCriar();
                    // atribui o evento de resize para recriar os botões caso o form/container mude de tamanho
                    container.Resize -= conteinerRedimensionado;
                    // The new handler is kept in conteinerRedimensionado so the next rebuild can
                    // unsubscribe it. It only re-runs the scroll-button step, not the header
                    // layout.
                    conteinerRedimensionado = (object sender, EventArgs e) =>
                    {
                        botoesAnteriorPosteriorCriar();
                    };
                    container.Resize += conteinerRedimensionado;
                    // New headers start with the default button colour, so the selection highlight
                    // is reapplied after each rebuild.
                    abaSelecionadaDestacar();
                };

                // redesenha as abas quando um TabPage é adicionado/removido do TabControl
                ControlEventHandler tabAdicionado = (object sender, ControlEventArgs e) =>
                {
                    // Adding a page rebuilds the header row at once.
                    abasCriar();
                };
                tab.ControlAdded -= tabAdicionado;
                tab.ControlAdded += tabAdicionado;
                ControlEventHandler tabRemovido = (object sender, ControlEventArgs e) =>
                {
                    // Removing a page runs the rebuild through Util.AssincronoExecutar with 100,
                    // instead of calling it directly.
                    Util.AssincronoExecutar(abasCriar, 100);
                };
                tab.ControlRemoved -= tabRemovido;
                tab.ControlRemoved += tabRemovido;
                EventHandler tabSelecionadoAlterado = (object sender, EventArgs e) =>
                {
                    // A selection change only recolours the headers.
                    abaSelecionadaDestacar();
                };
                tab.SelectedIndexChanged -= tabSelecionadoAlterado;
                tab.SelectedIndexChanged += tabSelecionadoAlterado;
                // Builds the first header row for the pages already present.
                abasCriar();
            }
            else if (Controle is CheckBox)
            {
                // Grey text is drawn only while the box is disabled and visible, offset 16 px
                // right and 1 px down.
                Controle.Paint += (object sender, PaintEventArgs e) =>
                {
                    if (!Controle.Enabled && Controle.Visible)
                        textoEscrever(e.Graphics, Controle, 16, 1);
                };
            }
            else if (Controle is DataGridView)
            {
                DataGridView grade = (DataGridView)Controle;
                // An extension is attached when ControlesEstender is true and the grid's name is
                // not in ControlesExtensaoIgnorar; a null list ignores nothing. The GradeExtensao
                // instance is not kept here.
                if (ControlesEstender && (ControlesExtensaoIgnorar == null || !ControlesExtensaoIgnorar.Contains(grade.Name)))
                    new GradeExtensao(grade);
                grade.BackgroundColor = ControleFundoCor;
                grade.BorderStyle = BorderStyle.None;
                grade.GridColor = CaixaBordaCor;
                // Header visual styles must be off for the header cell colours below to be used.
                grade.EnableHeadersVisualStyles = false;
                grade.RowHeadersDefaultCellStyle.BackColor = ControleFundoCor;
                grade.RowHeadersDefaultCellStyle.ForeColor = TextoCor;
                grade.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                grade.RowHeadersDefaultCellStyle.SelectionBackColor = SelecionadoCor;
                grade.ColumnHeadersDefaultCellStyle.BackColor = ControleFundoCor;
                grade.ColumnHeadersDefaultCellStyle.ForeColor = TextoCor;
                grade.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                grade.ColumnHeadersDefaultCellStyle.SelectionBackColor = ControleFundoCor;
                grade.DefaultCellStyle.BackColor = CaixaEscuraFundoCor;
                grade.DefaultCellStyle.ForeColor = TextoCor;
                grade.DefaultCellStyle.SelectionBackColor = SelecionadoCor;
                // Link columns are recoloured after each data binding; columns already in LinkCor
                // are skipped.
                grade.DataBindingComplete += (object sender, DataGridViewBindingCompleteEventArgs e) =>
                {
                    foreach (DataGridViewLinkColumn ite in grade.Columns.OfType<DataGridViewLinkColumn>())
                    {
                        if (ite.LinkColor == LinkCor) continue;
                        ite.LinkColor = LinkCor;
                        ite.ActiveLinkColor = LinkVisitadoCor;
                        ite.VisitedLinkColor = LinkVisitadoCor;
                    }
                };
            }
            else if (Controle is GroupBox)
            {
                GroupBox grupo = (GroupBox)Controle;

                grupo.FlatStyle = FlatStyle.Flat;
                // A disabled group box gets its caption redrawn in grey, 6 px from the left.
                grupo.Paint += (object sender, PaintEventArgs e) =>
                {
                    if (!grupo.Enabled && grupo.Visible)
                        textoEscrever(e.Graphics, Controle, 6, 0);
                };
            }
            else if (Controle is Button)
            {
                Button botao = (Button)Controle;

                botao.BackColor = CaixaFundoCor;
                botao.FlatStyle = FlatStyle.Flat;
                botao.FlatAppearance.BorderColor = BotaoBorda;

                // When the button is disabled, its caption is redrawn in grey, centred in the clip
                // rectangle. '&' characters are removed so mnemonic markers do not show as text.
                botao.Paint += (object sender, PaintEventArgs e) =>
                {
                    if (!botao.Enabled && botao.Visible)
                    {
                        SolidBrush pincel = new SolidBrush(TextoDesativadoCor);
                        StringFormat formatacao = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                        e.Graphics.DrawString(botao.Text.Replace("&", ""), botao.Font, pincel, e.ClipRectangle, formatacao);
                        pincel.Dispose();
                        formatacao.Dispose();
                    }
                };
            }
            else if (Controle is Label)
            {
                Label rotulo = (Label)Controle;

                // troca as cores das labels do tema claro pelas cores correspondentes do tema escuro
                if (Controle.ForeColor == Color.Yellow)
                    Controle.ForeColor = TextoErroCor;
                else if (Controle.ForeColor == Color.FromArgb(255, 255, 192) || Controle.ForeColor == Color.FromArgb(255, 255, 128))
                    Controle.ForeColor = TextoDestaqueCor;
                else
                    Controle.ForeColor = TextoCor;

                // A disabled label gets its text redrawn in grey across the whole client area.
                rotulo.Paint += (object sender, PaintEventArgs e) =>
                {
                    if (!rotulo.Enabled && rotulo.Visible)
                        TextRenderer.DrawText(e.Graphics, rotulo.Text, rotulo.Font, rotulo.ClientRectangle, TextoDesativadoCor, TextFormatFlags.Default);
                };
            }
            else if (Controle is ComboBox)
            {
                ComboBox combo = (ComboBox)Controle;

                combo.BackColor = CaixaFundoCor;
                combo.FlatStyle = FlatStyle.Popup;

                Control cont = combo.Parent;
                // The border is drawn on the parent's Paint because bordaDesenhar uses the combo's
                // Location, which is in the parent's coordinates.
                cont.Paint += (object sender, PaintEventArgs e) =>
                {
                    if (combo.Visible)
                        bordaDesenhar(e.Graphics, combo, CaixaBordaCor);
                };
            }
            else if (Controle is ListBox)
            {
                Controle.BackColor = CaixaEscuraFundoCor;
            }
            else if (Controle is TextBox)
            {
                TextBox caixa = (TextBox)Controle;
                // Same rule as for grids; the CaixaExtensao instance is not kept here.
                if (ControlesEstender && (ControlesExtensaoIgnorar == null || !ControlesExtensaoIgnorar.Contains(caixa.Name)))
                    new CaixaExtensao(caixa);
                // Fixes the current size as the minimum before the border is removed, so the box
                // keeps at least that size.
                caixa.MinimumSize = caixa.Size;
                caixa.BorderStyle = BorderStyle.None;
                caixa.BackColor = CaixaEscuraFundoCor;
                // Consolas or multiline boxes use the darker background, and other boxes use
                // CaixaFundoCor. Consolas boxes also get tab stops of 4 through
                // TabulacaoEspacoDefinir.
                if (caixa.Font.Name == "Consolas" || caixa.Multiline)
                {
                    caixa.BackColor = CaixaEscuraFundoCor;
                    if (caixa.Font.Name == "Consolas")
                        caixa.TabulacaoEspacoDefinir(4);
                }
                else
                    caixa.BackColor = CaixaFundoCor;
                // Single-line boxes without a password character become multiline so the
                // EM_SETRECT margin takes effect. Enter is suppressed so no line break can be
                // typed. Password boxes stay single-line and keep the default margins.
                if (!caixa.Multiline && caixa.PasswordChar == 0)
                {
                    caixa.Multiline = true;
                    caixa.KeyDown += (object sender, KeyEventArgs e) =>
                    {
                        if (e.KeyCode == Keys.Return)
                            e.SuppressKeyPress = true;
                    };
                }
                Control cont = caixa.Parent;
                // Each repaint of the parent draws the border and reapplies the 3 px margin, which
                // is computed from the box's current ClientSize.
                cont.Paint += (object sender, PaintEventArgs e) =>
                {
                    if (caixa.Visible)
                    {
                        bordaDesenhar(e.Graphics, caixa, CaixaBordaCor);
                        caixaTextoMargemDefinir(caixa, new Padding(3));
                    }
                };
            }
            // Children are copied to an array first, because the TabControl branch adds controls
            // to its parent, and that can be the collection walked here.
            Control[] conts = Controle.Controls.OfType<Control>().ToArray();
            foreach (Control ite in conts)
                TemaEscuroDefinir(ite, ControlesEstender, ControlesExtensaoIgnorar);
        }

        /// <summary>
        /// Same field order and types as the Win32 RECT (left, top, right, bottom as ints), which
        /// EM_SETRECT expects.
        /// </summary>
        private struct RetanguloObjeto
        {
            public readonly int Left;
            public readonly int Top;
            public readonly int Right;
            public readonly int Bottom;

            private RetanguloObjeto(int left, int top, int right,
            int bottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
            }

            /// <summary>
            /// Converts position and size to edges; for example, Rectangle(3, 3, 94, 14) becomes 3,
            /// 3, 97, 17.
            /// </summary>
            public RetanguloObjeto(Rectangle r)
                : this(r.Left, r.Top, r.Right, r.Bottom)
            { }
        }
    }
}

using Phoenix.UI.ViewModels.DEA.Models;
using Phoenix.UI.Views;
using Phoenix.UI.Views.Components.GunaCustoms;
using Phoenix.UI.Views.Components.UserControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Phoenix.UI.Views.ViewControllers.DEA {
    /// <summary>
    /// Base class for the day-review controllers. Subclasses supply HandlerControls and the render
    /// and load steps, while this class keeps the paging state (SliceButtonsPosition,
    /// CheckedButtonNumber) and the calendar in step with ModelViewComponents.
    /// </summary>
    public abstract class BaseViewController<MV, T, F> : IBaseViewController<MV, T>, IDisposable
        where MV : IDEAViewModel<T>, new()
        where T : UserControl
        where F : Form {
        #region propriedades

        protected bool _disposed = false;
        /// <summary>
        /// Obtém o número máximo de botões a serem exibidos na parte superior do formulário
        /// </summary>
        protected int MAX_BUTTONS_TO_SHOW { get; set; } = 6;

        /// <summary>
        /// Obtém o valor de offset de margem à esquerda do componente <see cref="MonthCalendarComponent"/>
        /// </summary>
        protected const int MARGIN_LEFT_CALENDAR_MONTH = 16;
        /// <summary>
        /// Obtém a quantidade de botões a serem ocultados caso o usuário clique nas setas de trocar slice de botões de data e hora na parte superior do formulário
        /// </summary>
        protected int COUNT_SLICE_BUTTONS { get; set; } = 6;
        /// <summary>
        /// Obtém o <see cref="HandlerViewControls"/> a ser utilizado para obter ou setar os componentes do controller. Ver implementação em: <see cref="A330ViewController.HandlerControls"/> como exemplo
        /// </summary>
        protected internal abstract HandlerViewControls HandlerControls { get; set; }
        /// <summary>
        /// Obtém e seta a posição do primeiro botão a ser exibido na parte superior do formulário. Essa variável armazena o número desse botão de ponto de partida.
        /// </summary>
        protected int CheckedButtonNumber { get; set; }
        /// <summary>
        /// Armazena a posição inicial da lista de botões a serem exibidos na parte superior do formulário
        /// </summary>
        protected int SliceButtonsPosition { get; set; }
        /// <summary>
        /// Obtém o formulário pai da classe.
        /// </summary>
        protected F FormMainPage { get; set; }
        /// <summary>
        /// Obtém a propriedade DateTimes do componente <see cref="MonthCalendarComponent.BoldedDates"/>
        /// </summary>
        protected List<DateTime> BoldDateTimes { get; set; }

        /// <summary>
        /// Obtém a variável que armazena a propriedade <see cref="MainPage.CalendarMonth"/>
        /// </summary>
        protected MonthCalendarComponent CalendarMonth { get; set; }
        /// <summary>
        /// Obtém a variável que armazena o model. Esse model é a classe <see cref="DEAViewModel{IComponents}"/> onde será pego seus componentes e datas para serem definidos na parte superior do formulário
        /// </summary>
        protected MV ModelViewComponents { get; set; }
        /// <summary>
        /// Variável que armazena uma <see cref="Thread"/> de segurança. Essa variável é usada para matar a thread em execução na classe <see cref="MainPage"/> que realiza o processamento DEA de algum arquivo. Esse tipo de processamento de algum arquivo pode levar alguns minutos, assim, o usuário pode acionar processamento desses arquivos e deslogar da conta. A thread deverá ser morta imediatamente pois se não o usuário poderia adentrar em outra conta enquanto a thread continua rodando
        /// </summary>
        protected Thread ThreadToLoadData { get; set; }
        /// <summary>
        /// Obtém a variável que armazena o semáforo para sincronizar chamadas de métodos que limpar o formulário inteiro
        /// </summary>
        protected SemaphoreSlim SyncSemaphore { get; set; }

        /// <summary>
        /// Obtém o texto do rótulo de período na parte superior do formulário
        /// </summary>
        protected string PeriodText { get; set; } = "Períodos:";

        #endregion
        #region metodos

        /// <summary>
        /// Define um novo objeto da classe <see cref="BaseViewController"/>
        /// </summary>
        /// <param name="formMain"> Formulário pai da classe. <seealso cref="MainPage"/> </param>
        public BaseViewController(F formMain) {
            this.FormMainPage = formMain;
        }

        ~BaseViewController()
        {
            this.Dispose(false);
        }
        /// <summary>
        /// Define a venda para executar com todos os componentes.
        /// </summary>
        protected internal abstract void SetPropertiesToInitialize();
        /// <summary>
        /// Render componentes utilizados durante a exibição do formulário.
        /// </summary>
        protected internal abstract void RenderNewComponents();
        /// <summary>
        /// Carrega os dados relacionados ao botão selecionado pelo usuário na parte superior do formulário
        /// </summary>
        protected internal abstract void LoadDataToMainComponentSelected();

        /// <summary>
        /// Função a ser executada na thread para preencher os dados de todos componentes do formulário
        /// </summary>
        /// <param name="indexToLookForRegisters">Posição do botão a ser carregado primeiramente na tela com todos os componentes a serem exibidos</param>
        protected internal abstract void SetMainComponentsToShow(int indexToLookForRegisters);

        /// <summary>
        /// Libera os dados utilizados
        /// </summary>
        public virtual void Dispose() {
            this.Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Libera os elementos da classe
        /// </summary>
        /// <param name="disposing"> deve ser <see langword="true"/> para liberar objetos <see cref="IDisposable"/> ou <see langword="false"/> para outros objetos </param>
        protected virtual void Dispose(bool disposing) {
            try {
                if (!this._disposed) {
                    if (disposing) {
                        // Remove a subscrição de evento para evitar sobrescrição de objeto no eventhandler e não liberar objetos da memória! Todo par [+= suscreve o evento; -= desubscreve o evento]
                        if (this.CalendarMonth != null)
                            this.CalendarMonth.DateSelected -= new DateRangeEventHandler(this.MonthCalendar_DateSelected);

                        // Objeto da classe DEAViewModel necessita implementar a interface IDisposable para ser liberado na memória, pois esse objeto contém outros objetos que também necessitam serem liberados
                        this.SyncSemaphore?.Dispose();
                        this.ModelViewComponents?.Dispose();
                        this.CalendarMonth?.Dispose();

                        // Thread.Abort raises ThreadAbortException in the loading thread, so it
                        // does not keep running after this controller is released.
                        ThreadToLoadData?.Abort();
                    }
                    // These lines run on both the Dispose and finalizer paths and only drop
                    // references. Once _disposed is set, later calls skip this block.
                    BoldDateTimes?.Clear();
                    this.FormMainPage = null;
                    this.BoldDateTimes = null;
                    this.SyncSemaphore = null;
                    this.CalendarMonth = null;
                    this._disposed = true;
                }
            }
            finally {
                // Liberando recursos da thread e da memória (GC=Garbage collection)
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
        }

        /// <summary>
        /// Define os eventos dos componentes.
        /// </summary>
        protected internal virtual void SetEventsToInitialize() {
            // CalendarMonth must be set before this is called. Dispose removes this same handler.
            this.CalendarMonth.DateSelected += new DateRangeEventHandler(this.MonthCalendar_DateSelected);
        }
        /// <summary>
        /// Obtém o valor máximo relacionado a quantidade de botões de data que estarão visíveis no formulário. Essa quantidade é calculada com base no tamanho total da tela e do tamanho estático dos botões de data e do componente de calendário
        /// Esse número pode ser usado no método <see cref="SetCountDateTimeButtons"/>
        /// </summary>
        protected internal void SetCountDateTimeButtons() {
            // Reads the size of a newly created button; every date button is assumed to share this
            // size.
            var sizeDateTimeButton = new ButtonDateTimeComponent().Size;
            int headerLeftPanelMinWidth = this.HandlerControls.HeaderLeftPanel.MinimumSize.Width;
            int headerLeftNavigationPanelMinWidth = this.HandlerControls.HeaderLeftNavigationPanel.MinimumSize.Width * 2;
            int headerRightPanelMinWidth = this.HandlerControls.HeaderRightPanel.MinimumSize.Width;
            // Uses the primary screen width, not the form width, and the cast truncates. Example:
            // width 1920, left panel 300, navigation panel 40 (80 after doubling), right panel
            // 200, button 120 gives (1920 - 8 - 300 - 80 - 200) / 120 = 11.1, so 11 buttons.
            this.MAX_BUTTONS_TO_SHOW = (int)((Screen.PrimaryScreen.Bounds.Size.Width - 8 - headerLeftPanelMinWidth - headerLeftNavigationPanelMinWidth - headerRightPanelMinWidth) / (double)sizeDateTimeButton.Width);
            // The step equals the window, so each page move shifts a whole window and the
            // (MAX_BUTTONS_TO_SHOW - COUNT_SLICE_BUTTONS) offsets used in paging become zero.
            this.COUNT_SLICE_BUTTONS = MAX_BUTTONS_TO_SHOW;
        }

        /// <summary>
        /// Executa a limpeza dos elementos e chama o método de uma thread para carregar os novos componentes na tela
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal virtual void OnGeneratedNewComponents(object sender, EventArgs e) {
            try {
                // Created once with count 1 and maximum 1, so only one day can load at a time. A
                // Release without a matching wait throws SemaphoreFullException.
                if (this.SyncSemaphore == null)
                    this.SyncSemaphore = new SemaphoreSlim(1, 1);
                this.CleanAllComponents();
                this.RenderNewComponents();
            }
            catch (Exception) { }
            finally {
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
        }
        /// <summary>
        /// Limpa os componentes principais e os componentes da parte superior do formulário
        /// </summary>
        protected internal virtual void CleanAllComponents() {
            try {
                this.CleanComponentsInHeaderPanel();
                this.CleanMainComponents();
            }
            catch (Exception e) {
                Console.WriteLine(string.Format("{0} - {1}", e.Message, e.Data));
            }
        }

        /// <summary>
        /// Limpa os componentes da parte superior do formulário
        /// </summary>
        protected internal virtual void CleanComponentsInHeaderPanel() {
            // Invoke runs the block on the UI thread and blocks the caller until it finishes, so
            // the header is cleared before CleanMainComponents starts.
            this.HandlerControls.HeaderPanel.Invoke(new MethodInvoker(delegate {
                this.HandlerControls.HeaderPanel.SuspendLayout();
                this.HandlerControls.HeaderLeftPanel.Enabled = false; // Impede que o usuário selecione novas datas enquanto a tela está limpa
                this.BoldDateTimes?.Clear();
                // MaxDate is widened before MinDate is lowered, so MinDate never exceeds MaxDate
                // at any step. The wide range lets the new data's dates be set regardless of the
                // bounds left from earlier data.
                this.CalendarMonth.MaxDate = DateTime.MaxValue;
                this.CalendarMonth.MinDate = new DateTime(1900, 1, 1, 0, 0, 0);
                this.SetInvisibleBackAndForwardButtons();
                this.HandlerControls.GroupButtonsDateTimes.Controls.Clear();
                this.HandlerControls.DaysRegisters.Text = string.Empty;
                if (HandlerControls.TotalEvents != null) {
                    this.HandlerControls.TotalEvents.Text = string.Empty;
                }
                this.HandlerControls.HeaderPanel.ResumeLayout();
            }));
        }
        /// <summary>
        /// Limpa os componentes principais do formulário
        /// </summary>
        protected internal virtual void CleanMainComponents() {
            this.HandlerControls.GroupMainControls.Invoke(new MethodInvoker(delegate {
                // Controls.Clear removes the child controls without disposing them.
                this.HandlerControls.GroupMainControls.Controls.Clear();
                this.HandlerControls.GroupMainControls.Hide();
                this.HandlerControls.GroupMainControls.SuspendLayout();
                this.HandlerControls.GroupMainControls.AutoScroll = false;
                this.HandlerControls.GroupMainControls.RowStyles.Clear();
                this.HandlerControls.GroupMainControls.RowCount = 0;
                //Require two calls!
                this.HandlerControls.GroupMainControls.ResumeLayout();
                this.HandlerControls.GroupMainControls.ResumeLayout();
                this.HandlerControls.GroupMainControls.Show();
                this.HandlerControls.GroupMainControls.AutoScroll = true;
            }));
        }

        /// <summary>
        /// Define os botões de avançar e trocar slice de botões de datas como invísiveis.
        /// </summary>
        protected internal virtual void SetInvisibleBackAndForwardButtons() {
            this.HandlerControls.ButtonBackwardAll.Hide();
            this.HandlerControls.ButtonStepBackward.Hide();
            this.HandlerControls.ButtonForwardAll.Hide();
            this.HandlerControls.ButtonStepForward.Hide();
        }

        /// <summary>
        /// Limpa os componentes da parte superior do formulário e define a mensagem "sem registros"
        /// </summary>
        protected internal virtual void SetViewWithoutComponents() {
            this.HandlerControls.DaysRegisters.Invoke(new MethodInvoker(delegate {
                this.HandlerControls.DaysRegisters.Hide();
                this.HandlerControls.DaysRegisters.SuspendLayout();
                this.HandlerControls.DaysRegisters.Text = "Sem registros";
                this.HandlerControls.DaysRegisters.ResumeLayout();
                this.HandlerControls.DaysRegisters.Show();
            }));
        }

        /// <summary>
        /// Escreve em negrito os dias contidos na propriedade <see cref="DEAViewModel{IComponents}.DateTimes"/>.
        /// </summary>
        protected internal virtual void SetInBoldDateTimes() {
            // BeginInvoke queues the block and returns at once, so the calendar is updated only
            // after this method has returned.
            this.CalendarMonth.BeginInvoke(new MethodInvoker(delegate {
                this.HandlerControls.HeaderLeftPanel.SuspendLayout();
                // Limits selection to one day, so DateSelected's e.Start is the single day picked.
                this.CalendarMonth.MaxSelectionCount = 1;
                this.CalendarMonth.SetDateTimesBold(this.ModelViewComponents.DateTimes);
                if (this.ModelViewComponents.DateTimes.Count > 0) {
                    var firstDate = this.ModelViewComponents.DateTimes.First();
                    this.CalendarMonth.SetDate(firstDate);
                    this.CalendarMonth.TodayDate = firstDate;
                }
                else {
                    // With an empty list the calendar falls back to its MinDate, which
                    // CleanComponentsInHeaderPanel sets to 1 January 1900.
                    this.CalendarMonth.SetDate(CalendarMonth.MinDate);
                    this.CalendarMonth.TodayDate = this.CalendarMonth.MinDate;
                }
                this.CalendarMonth.BoldedDates = this.ModelViewComponents.DateTimes.ToArray();
                this.HandlerControls.HeaderLeftPanel.ResumeLayout();
            }));
        }
        /// <summary>
        /// Exibe os botões de data na parte superior do formulário.
        /// Não executa mais de uma vez eventos de clique para o mesmo botão! Ex: Execução os botões são 14/01/2016 -> 25/01/2016 -> 11/02/2016 -> 12/02/2016 -> 13/02/2016. O evento de clique será executado apenas uma vez para cada botão, ou seja, a ordem de execução dos eventos de clique podem ocorrer da seguinte forma: 14/01/2016 -> 25/01/2016 -> 12/02/2016. Obs: Os forms principais de cada avião (Ex: <see cref="A330MainPage"/>) chamam esse método apenas em um evento, em <see cref="A330MainPage.textBoxChooseLogFiles_Leave(System.Object, EventArgs)"/> e também chamam esse método no método <see cref="MainPage.OnRenderComplete(object, EventArgs)"/> indiretamente, utilizando tasks
        /// </summary>
        protected internal virtual void RenderDateTimeButtons() {
            // First throws on an empty list, so this must only be called when there is at least
            // one button.
            var firstButton = this.ModelViewComponents.ButtonControls.First();
            // Centers the buttons vertically. Example: a panel 60 high and a button 40 high give
            // 10 above and 10 below.
            int yMargin = (this.HandlerControls.HeaderCenterPanelWithNavigationButtons.Height - firstButton.Height) / 2;

            for (int i = 0; i < this.ModelViewComponents.ButtonControls.Count; i++) {
                // The Tag is the button's position in ButtonControls. ButtonDateTime_Click stores
                // it in CheckedButtonNumber and uses it to index the panel.
                this.ModelViewComponents.ButtonControls[i].Tag = i;
                this.ModelViewComponents.ButtonControls[i].Margin = new Padding(0, yMargin, 0, yMargin);
                this.ModelViewComponents.ButtonControls[i].RegisterBtnClickEvent(new EventHandler(this.ButtonDateTime_Click));
                // Only the first window is shown and button 0 is checked, which matches
                // SliceButtonsPosition and CheckedButtonNumber both being 0.
                if (i < this.MAX_BUTTONS_TO_SHOW) {
                    if (i == 0) {
                        this.ModelViewComponents.ButtonControls[i].CheckButton(true);
                        this.ModelViewComponents.ButtonControls[i].EnableShadowDecoration(true);
                    }
                    this.ModelViewComponents.ButtonControls[i].Visible = true;
                }
                else {
                    this.ModelViewComponents.ButtonControls[i].Visible = false;
                }

                // Exibindo botões de trocar slice de botões na parte superior do formulário
                if (i == this.MAX_BUTTONS_TO_SHOW) {
                    this.HandlerControls.ButtonForwardAll.Visible = true;
                    this.HandlerControls.ButtonStepForward.Visible = true;
                }
            }

            // Runs after this method returns. The buttons are added in list order, which keeps
            // each one's panel index equal to its Tag.
            this.HandlerControls.HeaderCenterPanelWithNavigationButtons.BeginInvoke(new MethodInvoker(delegate {
                this.HandlerControls.HeaderCenterPanelWithNavigationButtons.Hide();
                this.HandlerControls.HeaderCenterPanelWithNavigationButtons.SuspendLayout();
                this.HandlerControls.GroupButtonsDateTimes.Hide();
                this.HandlerControls.GroupButtonsDateTimes.Controls.AddRange(this.ModelViewComponents.ButtonControls.ToArray());
                this.HandlerControls.GroupButtonsDateTimes.Show();
                this.HandlerControls.HeaderCenterPanelWithNavigationButtons.ResumeLayout(true);
                this.HandlerControls.HeaderCenterPanelWithNavigationButtons.Show();
            }));
        }

        /// <summary>
        /// Controla a exibição dos dados para a data presente no botão selecionado(<paramref name="sender"/>)
        /// </summary>
        /// <param name="sender">Botão de data pressionado</param>
        /// <param name="e">Evento de ação</param>
        protected internal virtual async void ButtonDateTime_Click(object sender, EventArgs e) {
            // Waits at most 10 ms for the single slot. A click that arrives while another day is
            // still loading is dropped, not queued. The semaphore is created in
            // OnGeneratedNewComponents, so that must have run before any date button can be
            // clicked.
            if (!await this.SyncSemaphore.WaitAsync(10))
                return;
            this.HandlerControls.GroupButtonsDateTimes.Invoke(new MethodInvoker(delegate {
                this.HandlerControls.GroupButtonsDateTimes.SuspendLayout();
                Components.UserControls.ButtonDateTimeComponent btnSelected = sender as ButtonDateTimeComponent;
                // Indexes the panel's Controls by CheckedButtonNumber. This relies on the buttons
                // having been added in Tag order, as RenderDateTimeButtons does, and on the panel
                // holding nothing else.
                Components.UserControls.ButtonDateTimeComponent btnPreviouslySelected = this.HandlerControls.GroupButtonsDateTimes.Controls[this.CheckedButtonNumber] as ButtonDateTimeComponent;
                // Tags are boxed ints, so != compares references. The result is "not equal" unless
                // both are the same button, and since every button gets its own index, that is the
                // same as comparing the numbers.
                if ((btnSelected.Tag != btnPreviouslySelected.Tag)) {
                    btnPreviouslySelected.CheckButton(false);
                    btnPreviouslySelected.EnableShadowDecoration(false);

                    btnSelected.CheckButton(true);
                    btnSelected.EnableShadowDecoration(true);

                    this.CheckedButtonNumber = (int)btnSelected.Tag;
                    this.HandlerControls.GroupButtonsDateTimes.ResumeLayout(true);
                    // On this path the slot taken above is not released here. It stays held while
                    // the day loads, so LoadDataToMainComponentSelected, or what it starts, must
                    // call Release, or every later click returns at the wait.
                    this.LoadDataToMainComponentSelected();
                }
                else {
                    this.HandlerControls.GroupButtonsDateTimes.ResumeLayout();
                    // Clicking the button that is already checked loads nothing, so the slot is
                    // given back at once.
                    this.SyncSemaphore.Release();
                }
            }));
        }

        /// <summary>
        /// Define o texto do rótulo de quantidade de elementos
        /// </summary>
        protected internal virtual void SetTextToInfoPeriod() {
            // Setando texto em: "Períodos X/Y" onde: X -> Indice de elemento selecionado; Y -> Quantidade total de elementos
            this.HandlerControls.DaysRegisters.BeginInvoke(new MethodInvoker(delegate {
                this.HandlerControls.DaysRegisters.SuspendLayout();
                // Example: CheckedButtonNumber 2 with 10 dates gives "Períodos: 3 / 10".
                this.HandlerControls.DaysRegisters.Text = this.PeriodText + " " + string.Format("{0} / {1}", this.CheckedButtonNumber + 1, this.ModelViewComponents.DateTimes.Count);
                this.HandlerControls.DaysRegisters.ResumeLayout();
            }));
        }

        /// <summary>
        /// Troca o slice dos botões a serem exibidos na parte superior do formulário, <see cref="COUNT_SLICE_BUTTONS"/> botões por vez
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void SliceForward(object sender, EventArgs e) {
            this.HandlerControls.HeaderCenterPanelWithNavigationButtons.SuspendLayout();
            this.HandlerControls.GroupButtonsDateTimes.Hide();
            this.HandlerControls.GroupButtonsDateTimes.SuspendLayout();
            HandlerControls.ButtonBackwardAll.Visible = true;
            HandlerControls.ButtonStepBackward.Visible = true;
            this.ModelViewComponents.ButtonControls.Skip(this.SliceButtonsPosition).Take(this.COUNT_SLICE_BUTTONS).ToList().ForEach(b => b.Hide());
            this.SliceButtonsPosition += this.COUNT_SLICE_BUTTONS;
            // Shows the COUNT_SLICE_BUTTONS buttons that follow the previous window. Example with
            // window and step 6: position 0 hides 0–5, moves to 6 and shows 6–11. Take stops early
            // at the end of the list.
            this.ModelViewComponents.ButtonControls.Skip(this.SliceButtonsPosition + (this.MAX_BUTTONS_TO_SHOW - this.COUNT_SLICE_BUTTONS)).Take(this.COUNT_SLICE_BUTTONS).ToList().ForEach(b => b.Show());
            this.SetVisibilityForwardButtons();
            this.HandlerControls.GroupButtonsDateTimes.ResumeLayout();
            this.HandlerControls.GroupButtonsDateTimes.Show();
            this.HandlerControls.HeaderCenterPanelWithNavigationButtons.ResumeLayout();
        }

        /// <summary>
        /// Troca o slice dos botões a serem exibidos na parte superior do formulário. Todos os botões restantes são exibidos (<see cref="MAX_BUTTONS_TO_SHOW"/> botões)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void SliceForwardAll(object sender, EventArgs e) {
            this.HandlerControls.HeaderCenterPanelWithNavigationButtons.SuspendLayout();
            this.HandlerControls.GroupButtonsDateTimes.Hide();
            this.HandlerControls.GroupButtonsDateTimes.SuspendLayout();
            this.HandlerControls.ButtonBackwardAll.Visible = true;
            this.HandlerControls.ButtonStepBackward.Visible = true;
            // Hides the whole current window, since the last page can hold fewer buttons than a
            // full one.
            this.ModelViewComponents.ButtonControls.Skip(this.SliceButtonsPosition).Take(this.MAX_BUTTONS_TO_SHOW).ToList().ForEach(b => b.Hide());
            // Walks forward one step at a time from the current position and keeps the last start
            // that still has a button in range, so pages stay on the same grid as the step
            // buttons. Example: 20 buttons, step 6, position 0 gives i = 0, 6, 12, 18; 18 < 20, so
            // the last page starts at 18 and shows buttons 18 and 19.
            for (int i = this.SliceButtonsPosition; i < this.ModelViewComponents.ButtonControls.Count; i += this.COUNT_SLICE_BUTTONS) {
                if (i + (this.MAX_BUTTONS_TO_SHOW - this.COUNT_SLICE_BUTTONS) < this.ModelViewComponents.ButtonControls.Count)
                    this.SliceButtonsPosition = i;
            }
            this.ModelViewComponents.ButtonControls.Skip(this.SliceButtonsPosition).Take(this.MAX_BUTTONS_TO_SHOW).ToList().ForEach(b => b.Show());
            this.HandlerControls.ButtonForwardAll.Visible = false;
            this.HandlerControls.ButtonStepForward.Visible = false;
            this.HandlerControls.GroupButtonsDateTimes.ResumeLayout();
            this.HandlerControls.GroupButtonsDateTimes.Show();
            this.HandlerControls.HeaderCenterPanelWithNavigationButtons.ResumeLayout();
        }

        /// <summary>
        /// Troca o slice dos botões a serem exibidos na parte superior do formulário. Botões retrocedidos para exibição
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void SliceBackward(object sender, EventArgs e) {
            this.HandlerControls.HeaderCenterPanelWithNavigationButtons.SuspendLayout();
            this.HandlerControls.GroupButtonsDateTimes.Hide();
            this.HandlerControls.GroupButtonsDateTimes.SuspendLayout();
            this.HandlerControls.ButtonForwardAll.Visible = true;
            this.HandlerControls.ButtonStepForward.Visible = true;

            // Mirror of SliceForward: hides the tail of the current window before stepping back.
            // The back buttons are hidden whenever the position is 0.
            this.ModelViewComponents.ButtonControls.Skip(this.SliceButtonsPosition + (this.MAX_BUTTONS_TO_SHOW - this.COUNT_SLICE_BUTTONS)).Take(this.COUNT_SLICE_BUTTONS).ToList().ForEach(b => b.Hide());
            this.SliceButtonsPosition -= this.COUNT_SLICE_BUTTONS;
            this.ModelViewComponents.ButtonControls.Skip(this.SliceButtonsPosition).Take(this.COUNT_SLICE_BUTTONS).ToList().ForEach(b => b.Show());
            this.SetVisibilityBackwardButtons();
            this.HandlerControls.GroupButtonsDateTimes.ResumeLayout();
            this.HandlerControls.GroupButtonsDateTimes.Show();
            this.HandlerControls.HeaderCenterPanelWithNavigationButtons.ResumeLayout();
        }

        /// <summary>
        /// Troca o slice dos botões a serem exibidos na parte superior do formulário. Botões retrocedidos para exibição
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void SliceBackAll(object sender, EventArgs e) {
            this.HandlerControls.HeaderCenterPanelWithNavigationButtons.SuspendLayout();
            this.HandlerControls.GroupButtonsDateTimes.Hide();
            this.HandlerControls.GroupButtonsDateTimes.SuspendLayout();
            this.HandlerControls.ButtonForwardAll.Visible = true;
            this.HandlerControls.ButtonStepForward.Visible = true;

            this.ModelViewComponents.ButtonControls.Skip(this.SliceButtonsPosition).Take(this.MAX_BUTTONS_TO_SHOW).ToList().ForEach(b => b.Hide());
            this.SliceButtonsPosition = 0;
            this.ModelViewComponents.ButtonControls.Skip(this.SliceButtonsPosition).Take(this.MAX_BUTTONS_TO_SHOW).ToList().ForEach(b => b.Show());
            this.HandlerControls.ButtonBackwardAll.Visible = false;
            this.HandlerControls.ButtonStepBackward.Visible = false;
            this.HandlerControls.GroupButtonsDateTimes.ResumeLayout();
            this.HandlerControls.GroupButtonsDateTimes.Show();
            this.HandlerControls.HeaderCenterPanelWithNavigationButtons.ResumeLayout();
        }

        /// <summary>
        /// Define a visibilidade dos botões de troca de slice de botões de datas, parte frontal, no formulário
        /// </summary>
        protected internal virtual void SetVisibilityForwardButtons() {
            // True while buttons remain beyond the shown window. Example: 20 buttons, position 12,
            // window 6 gives 20 - 18 = 2, so the forward buttons stay visible; at position 18 the
            // result is -4 and they are hidden.
            if ((this.ModelViewComponents.ButtonControls.Count - (this.SliceButtonsPosition + this.MAX_BUTTONS_TO_SHOW)) > 0) {
                this.HandlerControls.ButtonForwardAll.Visible = true;
                this.HandlerControls.ButtonStepForward.Visible = true;
            }
            else {
                this.HandlerControls.ButtonForwardAll.Visible = false;
                this.HandlerControls.ButtonStepForward.Visible = false;
            }
        }

        /// <summary>
        /// Define a visibilidade dos botões de troca de slice de botões de datas, parte traseira, no formulário
        /// </summary>
        protected internal virtual void SetVisibilityBackwardButtons() {
            if (this.SliceButtonsPosition > 0) {
                this.HandlerControls.ButtonBackwardAll.Visible = true;
                this.HandlerControls.ButtonStepBackward.Visible = true;
            }
            else {
                this.HandlerControls.ButtonBackwardAll.Visible = false;
                this.HandlerControls.ButtonStepBackward.Visible = false;
            }
        }

        /// <summary>
        /// Exibe ou oculta o calendário no formulário.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void ToogleCalendar(object sender, EventArgs e) => this.ToogleCalendar();
        /// <summary>
        /// Returns false when the calendar is gone or reading its state throws, e.g. after Dispose.
        /// </summary>
        public bool IsCalendarOpened() {
            try {
                if (CalendarMonth == null)
                    return false;
                return CalendarMonth.CalendarOpened;
            }
            catch (Exception) {
                return false;
            }
        }
        /// <summary>
        /// Exibe ou oculta o calendário no formulário.
        /// </summary>
        public void ToogleCalendar() {
            this.CalendarMonth.ToogleCalendar();
        }
        /// <summary>
        /// Obtém os limites do componente de calendário quando ele é exibido na tela
        /// </summary>
        /// <returns></returns>
        public Rectangle? GetCalendarMonthBounds() => this.CalendarMonth?.Bounds;
        /// <summary>
        /// Evento associado ao componente de calendário
        /// </summary>
        /// <param name="sender">Objeto disparador do evento</param>
        /// <param name="e">Evento que foi realizado (evento de datas)</param>
        protected internal virtual void MonthCalendar_DateSelected(object sender, DateRangeEventArgs e) {
            // Only days that have records react; picking any other day leaves the calendar open
            // and changes nothing. The index into DateTimes is used as a button index, so
            // DateTimes and ButtonControls must have the same count and order.
            if (this.ModelViewComponents.DateTimes.Contains(e.Start.Date)) {
                this.ToogleCalendar();
                int index = this.ModelViewComponents.DateTimes.IndexOf(e.Start.Date);

                // Botões dentro do slice exibido no formulário (<see cref="SliceButtonsPosition"/>)
                if (index >= this.SliceButtonsPosition) {
                    if (index <= (this.SliceButtonsPosition + this.MAX_BUTTONS_TO_SHOW) - 1) {
                        var newStart = this.ModelViewComponents.ButtonControls[index];
                        // ButtonDateTime_Click is async void, so this call returns at its first
                        // await and does not wait for the day to load.
                        this.ButtonDateTime_Click(newStart, new EventArgs());
                    }
                    else {
                        // Botões não incluso no slice atual
                        this.HandlerControls.HeaderCenterPanelWithNavigationButtons.SuspendLayout();
                        this.HandlerControls.GroupButtonsDateTimes.Hide();
                        this.HandlerControls.GroupButtonsDateTimes.SuspendLayout();
                        this.ModelViewComponents.ButtonControls.Skip(this.SliceButtonsPosition).Take(this.MAX_BUTTONS_TO_SHOW).ToList().ForEach(b => b.Hide());

                        // Steps forward from the current position by COUNT_SLICE_BUTTONS until a
                        // window holds the chosen index, keeping the same page grid as the step
                        // buttons. Example: position 0, window and step 6, index 14: 0 and 6 fail,
                        // and 12 holds 12–17, so the position becomes 12.
                        for (int i = this.SliceButtonsPosition; i < this.ModelViewComponents.ButtonControls.Count; i += this.COUNT_SLICE_BUTTONS) {
                            if (i == index) {
                                this.SliceButtonsPosition = i;
                                break;
                            }
                            if ((i <= (index)) && (index <= (i + this.MAX_BUTTONS_TO_SHOW) - 1)) {
                                this.SliceButtonsPosition = i;
                                break;
                            }
                        }

                        this.ModelViewComponents.ButtonControls.Skip(this.SliceButtonsPosition).Take(this.MAX_BUTTONS_TO_SHOW).ToList().ForEach(b => b.Show());
                        // The target lies past the current window, so the new position is at least
                        // one step above zero and the back buttons apply.
                        HandlerControls.ButtonBackwardAll.Visible = true;
                        HandlerControls.ButtonStepBackward.Visible = true;
                        this.SetVisibilityForwardButtons();
                        this.HandlerControls.HeaderCenterPanelWithNavigationButtons.ResumeLayout();
                        this.HandlerControls.GroupButtonsDateTimes.ResumeLayout();
                        this.HandlerControls.GroupButtonsDateTimes.Show();
                        var newStart = this.ModelViewComponents.ButtonControls[index];
                        this.ButtonDateTime_Click(newStart, new EventArgs());
                    }
                }
                // Botões antes do slice exibido no formulário (<see cref="SliceButtonsPosition"/>)
                else {
                    this.HandlerControls.HeaderCenterPanelWithNavigationButtons.SuspendLayout();
                    this.HandlerControls.GroupButtonsDateTimes.Hide();
                    this.HandlerControls.GroupButtonsDateTimes.SuspendLayout();
                    this.ModelViewComponents.ButtonControls.Skip(this.SliceButtonsPosition).Take(this.MAX_BUTTONS_TO_SHOW).ToList().ForEach(b => b.Hide());
                    // Same search going backwards. Example: position 12, step 6, index 3: 12 and 6
                    // fail, and 0 holds 0–5, so the position becomes 0.
                    for (int i = this.SliceButtonsPosition; i >= 0; i -= this.COUNT_SLICE_BUTTONS) {
                        if (i == index) {
                            this.SliceButtonsPosition = i;
                            break;
                        }
                        if ((i <= (index)) && (index <= (i + this.MAX_BUTTONS_TO_SHOW) - 1)) {
                            this.SliceButtonsPosition = i;
                            break;
                        }
                    }

                    this.ModelViewComponents.ButtonControls.Skip(this.SliceButtonsPosition).Take(this.MAX_BUTTONS_TO_SHOW).ToList().ForEach(b => b.Show());
                    this.HandlerControls.ButtonForwardAll.Visible = true;
                    this.HandlerControls.ButtonStepForward.Visible = true;
                    this.SetVisibilityBackwardButtons();
                    this.HandlerControls.HeaderCenterPanelWithNavigationButtons.ResumeLayout();
                    this.HandlerControls.GroupButtonsDateTimes.ResumeLayout();
                    this.HandlerControls.GroupButtonsDateTimes.Show();
                    var newStart = this.ModelViewComponents.ButtonControls[index];
                    this.ButtonDateTime_Click(newStart, new EventArgs());
                }
            }
        }
        #endregion
    }
}

using Phoenix.Application.Interfaces.UseCases.App;
using Phoenix.UI.Components.MainPage.MainPageControl.SubComponents;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Main
{
    /// <summary>
    /// The home page: one card each to open extracted log files, to transfer them from the device
    /// over USB and to configure the device, and, when earlier extracted files are kept, a card
    /// that offers them again (OnRequiredProcessFiles with the files chosen).
    /// </summary>
    public class MainPageControl : UserControl
    {
        public event EventHandler OnOpenFilesClick;
        public event EventHandler OnSettingsClick;
        public event EventHandler OnUsbDataTransferClick;
        public event EventHandler<List<string>> OnRequiredProcessFiles;

        private readonly FlowLayoutPanel FLPCards;
        private readonly CardMainChildControl CardOpenFiles;
        private readonly CardMainChildControl CardUsbDataTransfer;
        private readonly CardMainChildControl CardSettings;
        private readonly CardMainChildControl CardHistoryFiles;

        public MainPageControl()
        {
            BackColor = Color.White;
            FLPCards = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(48), AutoScroll = true };
            CardOpenFiles = BuildCard("Abrir arquivos", "Abra os arquivos de leitura já extraídos do equipamento",
                (s, e) => OnOpenFilesClick?.Invoke(this, EventArgs.Empty));
            CardUsbDataTransfer = BuildCard("Extração de dados", "Extraia os arquivos de leitura do seu equipamento",
                (s, e) => OnUsbDataTransferClick?.Invoke(this, EventArgs.Empty));
            CardSettings = BuildCard("Configurações", "Configure o seu equipamento",
                (s, e) => OnSettingsClick?.Invoke(this, EventArgs.Empty));
            CardHistoryFiles = BuildCard("Histórico de arquivos", "Abra novamente os arquivos extraídos anteriormente",
                CardHistoryFiles_Click);
            CardHistoryFiles.Visible = false;
            FLPCards.Controls.AddRange(new Control[] { CardOpenFiles, CardUsbDataTransfer, CardSettings, CardHistoryFiles });
            Controls.Add(FLPCards);
        }

        private CardMainChildControl BuildCard(string title, string description, EventHandler onClick)
        {
            // At its designed size: Mono's layout grows the card's nested AutoSize panels and
            // anchored labels without end.
            var card = new CardMainChildControl { Title = title, Description = description, Margin = new Padding(0, 0, 24, 24), Cursor = Cursors.Hand, AutoSize = false };
            // A press on any part of the card reaches its Click through the card's own WndProc.
            card.Click += onClick;
            return card;
        }

        public void ShouldVisibleCardHistoryFiles(bool visible) => CardHistoryFiles.Visible = visible;

        private async void CardHistoryFiles_Click(object sender, EventArgs e)
        {
            List<string> historyFiles = await Program.GetTypeService<IAppConfigStorageUseCase>().GetListHistoryFilesAsync();
            if (historyFiles == null || historyFiles.Count == 0)
            {
                ShouldVisibleCardHistoryFiles(false);
                return;
            }

            List<string> selectedFiles = SelectHistoryFiles(historyFiles);
            if (selectedFiles.Count > 0) OnRequiredProcessFiles?.Invoke(this, selectedFiles);
        }

        /// <summary>
        /// Lists the kept files, the newest first, and returns those the user checks.
        /// </summary>
        private List<string> SelectHistoryFiles(List<string> historyFiles)
        {
            using (var dialog = new Form { Text = "Histórico de arquivos", Size = new Size(720, 420), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false })
            using (var listFiles = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true })
            using (var btnOpen = new Button { Text = "Abrir", Dock = DockStyle.Bottom, Height = 36, DialogResult = DialogResult.OK })
            {
                listFiles.Items.AddRange(historyFiles.AsEnumerable().Reverse().ToArray<object>());
                dialog.Controls.Add(listFiles);
                dialog.Controls.Add(btnOpen);
                dialog.AcceptButton = btnOpen;
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK) return new List<string>();
                return listFiles.CheckedItems.Cast<string>().ToList();
            }
        }
    }
}

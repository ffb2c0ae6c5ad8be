using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Phoenix.UI.Components.MainPage.MainPageControl.SubComponents
{
    public partial class CardMainChildControl
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CardMainChildControl));
            PanelBorder = new Guna.UI2.WinForms.Guna2Panel();
            TLPOwner = new System.Windows.Forms.TableLayoutPanel();
            Icon = new Guna.UI2.WinForms.Guna2PictureBox();
            TLPText = new System.Windows.Forms.TableLayoutPanel();
            LblDescription = new System.Windows.Forms.Label();
            LblTitle = new System.Windows.Forms.Label();
            PanelBorder.SuspendLayout();
            TLPOwner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Icon).BeginInit();
            TLPText.SuspendLayout();
            SuspendLayout();

            PanelBorder.AutoSize = true;
            PanelBorder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            PanelBorder.BackColor = System.Drawing.Color.WhiteSmoke;
            PanelBorder.BorderColor = System.Drawing.Color.FromArgb(233, 234, 237);
            PanelBorder.BorderRadius = 2;
            PanelBorder.Controls.Add(TLPOwner);
            PanelBorder.Cursor = System.Windows.Forms.Cursors.Hand;
            PanelBorder.CustomBorderColor = System.Drawing.Color.FromArgb(233, 234, 237);
            PanelBorder.CustomBorderThickness = new System.Windows.Forms.Padding(2);
            PanelBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            PanelBorder.Location = new System.Drawing.Point(0, 0);
            PanelBorder.Margin = new System.Windows.Forms.Padding(0);
            PanelBorder.Name = "PanelBorder";
            PanelBorder.Padding = new System.Windows.Forms.Padding(32, 16, 32, 16);
            PanelBorder.Size = new System.Drawing.Size(660, 106);
            PanelBorder.TabIndex = 1;

            TLPOwner.AutoSize = true;
            TLPOwner.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            TLPOwner.BackColor = System.Drawing.Color.Transparent;
            TLPOwner.ColumnCount = 2;
            TLPOwner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            TLPOwner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            TLPOwner.Controls.Add(Icon, 0, 0);
            TLPOwner.Controls.Add(TLPText, 1, 0);
            TLPOwner.Cursor = System.Windows.Forms.Cursors.Hand;
            TLPOwner.Dock = System.Windows.Forms.DockStyle.Fill;
            TLPOwner.Location = new System.Drawing.Point(32, 16);
            TLPOwner.Margin = new System.Windows.Forms.Padding(0);
            TLPOwner.Name = "TLPOwner";
            TLPOwner.RowCount = 1;
            TLPOwner.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TLPOwner.Size = new System.Drawing.Size(596, 74);
            TLPOwner.TabIndex = 0;

            Icon.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Icon.BackColor = System.Drawing.Color.Transparent;
            Icon.Cursor = System.Windows.Forms.Cursors.Hand;
            Icon.FillColor = System.Drawing.Color.Transparent;
            Icon.Image = (System.Drawing.Image)resources.GetObject("Icon.Image");
            Icon.ImageRotate = 0F;
            Icon.Location = new System.Drawing.Point(12, 12);
            Icon.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            Icon.MinimumSize = new System.Drawing.Size(50, 50);
            Icon.Name = "Icon";
            Icon.Size = new System.Drawing.Size(50, 50);
            Icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            Icon.TabIndex = 4;
            Icon.TabStop = false;

            TLPText.ColumnCount = 1;
            TLPText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TLPText.Controls.Add(LblDescription, 0, 1);
            TLPText.Controls.Add(LblTitle, 0, 0);
            TLPText.Dock = System.Windows.Forms.DockStyle.Fill;
            TLPText.Location = new System.Drawing.Point(74, 0);
            TLPText.Margin = new System.Windows.Forms.Padding(0);
            TLPText.Name = "TLPText";
            TLPText.RowCount = 2;
            TLPText.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            TLPText.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            TLPText.Size = new System.Drawing.Size(522, 74);
            TLPText.TabIndex = 5;

            LblDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            LblDescription.AutoEllipsis = true;
            LblDescription.AutoSize = true;
            LblDescription.BackColor = System.Drawing.Color.Transparent;
            LblDescription.Font = new System.Drawing.Font("Segoe UI", 12F);
            LblDescription.ForeColor = System.Drawing.Color.FromArgb(120, 120, 133);
            LblDescription.Location = new System.Drawing.Point(3, 40);
            LblDescription.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            LblDescription.Name = "LblDescription";
            LblDescription.Size = new System.Drawing.Size(519, 21);
            LblDescription.TabIndex = 9;
            LblDescription.Text = "Extraia os arquivos de leitura do seu equipamento";
            LblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            LblTitle.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            LblTitle.AutoEllipsis = true;
            LblTitle.AutoSize = true;
            LblTitle.BackColor = System.Drawing.Color.Transparent;
            LblTitle.Font = new System.Drawing.Font("Segoe UI", 18F);
            LblTitle.ForeColor = System.Drawing.Color.FromArgb(82, 82, 93);
            LblTitle.Location = new System.Drawing.Point(0, 4);
            LblTitle.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            LblTitle.Name = "LblTitle";
            LblTitle.Size = new System.Drawing.Size(522, 32);
            LblTitle.TabIndex = 8;
            LblTitle.Text = "Extração de dados";
            LblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(PanelBorder);
            Margin = new System.Windows.Forms.Padding(0);
            MinimumSize = new System.Drawing.Size(652, 106);
            Name = "CardMainChildControl";
            Size = new System.Drawing.Size(660, 106);

            PanelBorder.ResumeLayout(false);
            PanelBorder.PerformLayout();
            TLPOwner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)Icon).EndInit();
            TLPText.ResumeLayout(false);
            TLPText.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Guna.UI2.WinForms.Guna2Panel PanelBorder;
        private TableLayoutPanel TLPOwner;
        private Guna.UI2.WinForms.Guna2PictureBox Icon;
        private TableLayoutPanel TLPText;
        private Label LblDescription;
        private Label LblTitle;
    }
}

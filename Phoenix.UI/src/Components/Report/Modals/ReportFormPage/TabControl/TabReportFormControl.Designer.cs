namespace Phoenix.UI.Components.Report.Modals.ReportFormPage.TabControl
{
    public partial class TabReportFormControl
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
            FLPTabButtons = new System.Windows.Forms.FlowLayoutPanel();
            TabButtonOne = new Phoenix.UI.Components.Shared.TabControl.SubComponents.TabButtonChildControl();
            TabButtonTwo = new Phoenix.UI.Components.Shared.TabControl.SubComponents.TabButtonChildControl();
            TabButtonThree = new Phoenix.UI.Components.Shared.TabControl.SubComponents.TabButtonChildControl();
            FooterSeparator = new Guna.UI2.WinForms.Guna2Separator();
            FLPTabButtons.SuspendLayout();
            SuspendLayout();

            FLPTabButtons.AutoSize = true;
            FLPTabButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            FLPTabButtons.BackColor = System.Drawing.Color.Transparent;
            FLPTabButtons.Controls.Add(TabButtonOne);
            FLPTabButtons.Controls.Add(TabButtonTwo);
            FLPTabButtons.Controls.Add(TabButtonThree);
            FLPTabButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            FLPTabButtons.Location = new System.Drawing.Point(0, 0);
            FLPTabButtons.Margin = new System.Windows.Forms.Padding(0);
            FLPTabButtons.Name = "FLPTabButtons";
            FLPTabButtons.Size = new System.Drawing.Size(473, 46);
            FLPTabButtons.TabIndex = 2;

            TabButtonOne.AutoSize = true;
            TabButtonOne.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            TabButtonOne.Checked = false;
            TabButtonOne.Cursor = System.Windows.Forms.Cursors.Hand;
            TabButtonOne.Location = new System.Drawing.Point(0, 0);
            TabButtonOne.Margin = new System.Windows.Forms.Padding(0);
            TabButtonOne.MinimumSize = new System.Drawing.Size(0, 42);
            TabButtonOne.Name = "TabButtonOne";
            TabButtonOne.Size = new System.Drawing.Size(142, 46);
            TabButtonOne.TabIndex = 0;
            TabButtonOne.Title = "01 - Equipamento";
            TabButtonOne.Click += TabButton_Click;

            TabButtonTwo.AutoSize = true;
            TabButtonTwo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            TabButtonTwo.Checked = false;
            TabButtonTwo.Cursor = System.Windows.Forms.Cursors.Hand;
            TabButtonTwo.Location = new System.Drawing.Point(154, 0);
            TabButtonTwo.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            TabButtonTwo.MinimumSize = new System.Drawing.Size(0, 42);
            TabButtonTwo.Name = "TabButtonTwo";
            TabButtonTwo.Size = new System.Drawing.Size(107, 46);
            TabButtonTwo.TabIndex = 1;
            TabButtonTwo.Title = "02 - Paciente";
            TabButtonTwo.Click += TabButton_Click;

            TabButtonThree.AutoSize = true;
            TabButtonThree.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            TabButtonThree.Checked = false;
            TabButtonThree.Cursor = System.Windows.Forms.Cursors.Hand;
            TabButtonThree.Location = new System.Drawing.Point(273, 0);
            TabButtonThree.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            TabButtonThree.MinimumSize = new System.Drawing.Size(0, 42);
            TabButtonThree.Name = "TabButtonThree";
            TabButtonThree.Size = new System.Drawing.Size(200, 46);
            TabButtonThree.TabIndex = 2;
            TabButtonThree.Title = "03 - Local do atendimento";
            TabButtonThree.Click += TabButton_Click;

            FooterSeparator.BackColor = System.Drawing.Color.Transparent;
            FooterSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
            FooterSeparator.FillColor = System.Drawing.Color.FromArgb(233, 234, 237);
            FooterSeparator.Location = new System.Drawing.Point(0, 46);
            FooterSeparator.Margin = new System.Windows.Forms.Padding(0);
            FooterSeparator.Name = "FooterSeparator";
            FooterSeparator.Size = new System.Drawing.Size(473, 6);
            FooterSeparator.TabIndex = 3;

            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(FLPTabButtons);
            Controls.Add(FooterSeparator);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "TabReportFormControl";
            Size = new System.Drawing.Size(473, 52);
            FLPTabButtons.ResumeLayout(false);
            FLPTabButtons.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private Phoenix.UI.Components.Shared.TabControl.SubComponents.TabButtonChildControl TabButtonThree;
        private System.Windows.Forms.FlowLayoutPanel FLPTabButtons;
        private Phoenix.UI.Components.Shared.TabControl.SubComponents.TabButtonChildControl TabButtonOne;
        private Phoenix.UI.Components.Shared.TabControl.SubComponents.TabButtonChildControl TabButtonTwo;
        private Guna.UI2.WinForms.Guna2Separator FooterSeparator;
    }
}

namespace Weldavex.Win.Forms
{
    partial class ActivityForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivityForm));
            ctlWeb = new Microsoft.Web.WebView2.WinForms.WebView2();
            label1 = new System.Windows.Forms.Label();
            ctlOkved = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            ctlSearchText = new System.Windows.Forms.TextBox();
            ctlSearch = new System.Windows.Forms.Button();
            ctlToolTip = new System.Windows.Forms.ToolTip(components);
            ctlClearFilter = new System.Windows.Forms.Button();
            ctlFoundCount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)ctlWeb).BeginInit();
            SuspendLayout();
            // 
            // ctlWeb
            // 
            ctlWeb.AllowExternalDrop = true;
            ctlWeb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ctlWeb.CreationProperties = null;
            ctlWeb.DefaultBackgroundColor = System.Drawing.Color.White;
            ctlWeb.Location = new System.Drawing.Point(1, 75);
            ctlWeb.Name = "ctlWeb";
            ctlWeb.Size = new System.Drawing.Size(1263, 621);
            ctlWeb.TabIndex = 7;
            ctlWeb.ZoomFactor = 1D;
            ctlWeb.NavigationCompleted += ctlWeb_NavigationCompleted;
            ctlWeb.WebMessageReceived += ctlWeb_WebMessageReceived;
            // 
            // label1
            // 
            label1.Cursor = System.Windows.Forms.Cursors.Help;
            label1.Image = Properties.Resources.help16;
            label1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            label1.Location = new System.Drawing.Point(9, 10);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(67, 15);
            label1.TabIndex = 0;
            label1.Text = "ОКВЭД:";
            ctlToolTip.SetToolTip(label1, resources.GetString("label1.ToolTip"));
            // 
            // ctlOkved
            // 
            ctlOkved.AutoSize = true;
            ctlOkved.Location = new System.Drawing.Point(80, 10);
            ctlOkved.Name = "ctlOkved";
            ctlOkved.Size = new System.Drawing.Size(199, 15);
            ctlOkved.TabIndex = 1;
            ctlOkved.Text = "пожалуйста укажите  класс ОКВЭД";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(7, 50);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(42, 15);
            label3.TabIndex = 2;
            label3.Text = "Поиск";
            // 
            // ctlSearchText
            // 
            ctlSearchText.Location = new System.Drawing.Point(62, 46);
            ctlSearchText.Name = "ctlSearchText";
            ctlSearchText.Size = new System.Drawing.Size(264, 23);
            ctlSearchText.TabIndex = 3;
            ctlSearchText.KeyPress += ctlSearchText_KeyPress;
            // 
            // ctlSearch
            // 
            ctlSearch.Location = new System.Drawing.Point(332, 46);
            ctlSearch.Name = "ctlSearch";
            ctlSearch.Size = new System.Drawing.Size(75, 23);
            ctlSearch.TabIndex = 4;
            ctlSearch.Text = "Найти";
            ctlSearch.UseVisualStyleBackColor = true;
            ctlSearch.Click += ctlSearch_Click;
            // 
            // ctlToolTip
            // 
            ctlToolTip.AutomaticDelay = 0;
            ctlToolTip.AutoPopDelay = 5000;
            ctlToolTip.InitialDelay = 500;
            ctlToolTip.IsBalloon = true;
            ctlToolTip.ReshowDelay = 100;
            // 
            // ctlClearFilter
            // 
            ctlClearFilter.Location = new System.Drawing.Point(413, 45);
            ctlClearFilter.Name = "ctlClearFilter";
            ctlClearFilter.Size = new System.Drawing.Size(75, 23);
            ctlClearFilter.TabIndex = 5;
            ctlClearFilter.Text = "Очистить";
            ctlClearFilter.UseVisualStyleBackColor = true;
            ctlClearFilter.Click += ctlClearFilter_Click;
            // 
            // ctlFoundCount
            // 
            ctlFoundCount.AutoSize = true;
            ctlFoundCount.Location = new System.Drawing.Point(567, 50);
            ctlFoundCount.Name = "ctlFoundCount";
            ctlFoundCount.Size = new System.Drawing.Size(10, 15);
            ctlFoundCount.TabIndex = 6;
            ctlFoundCount.Text = ".";
            // 
            // ActivityForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1264, 696);
            Controls.Add(ctlClearFilter);
            Controls.Add(ctlSearch);
            Controls.Add(ctlSearchText);
            Controls.Add(ctlFoundCount);
            Controls.Add(label3);
            Controls.Add(ctlOkved);
            Controls.Add(label1);
            Controls.Add(ctlWeb);
            MinimizeBox = false;
            Name = "ActivityForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "ОКВЭД";
            Load += OnLoad;
            ((System.ComponentModel.ISupportInitialize)ctlWeb).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Microsoft.Web.WebView2.WinForms.WebView2 ctlWeb;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label ctlOkved;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox ctlSearchText;
        private System.Windows.Forms.Button ctlSearch;
        private System.Windows.Forms.ToolTip ctlToolTip;
        private System.Windows.Forms.Button ctlClearFilter;
        private System.Windows.Forms.Label ctlFoundCount;
    }
}

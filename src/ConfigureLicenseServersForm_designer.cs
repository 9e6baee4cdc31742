/*
 * Builds the dialog's controls in code, sets their layout and grid options, and connects their
 * events to the handlers of the form class. Dispose releases the component container before the
 * base form disposal.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace LicenseWizard
{
    partial class ConfigureLicenseServersForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block makes the base disposal run even if disposing the components
                // throws.
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // When the call comes from the finalizer, only the base class runs, because
                // managed members must not be touched there.
                base.Dispose(false);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonTestServer = new System.Windows.Forms.Button();
            this.labelHostName = new System.Windows.Forms.Label();
            this.textBoxHostName = new System.Windows.Forms.TextBox();
            this.buttonAddServer = new System.Windows.Forms.Button();
            this.buttonRemoveServer = new System.Windows.Forms.Button();
            this.dataGridViewServerList = new System.Windows.Forms.DataGridView();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewServerList)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonTestServer
            // 
            this.buttonTestServer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonTestServer.Location = new System.Drawing.Point(444, 6);
            this.buttonTestServer.Name = "buttonTestServer";
            this.buttonTestServer.Size = new System.Drawing.Size(125, 23);
            this.buttonTestServer.TabIndex = 2;
            this.buttonTestServer.Text = "Test Server";
            this.buttonTestServer.UseVisualStyleBackColor = true;
            this.buttonTestServer.Click += new System.EventHandler(this.buttonTestServer_Click);
            // 
            // labelHostName
            // 
            this.labelHostName.AutoSize = true;
            this.labelHostName.Location = new System.Drawing.Point(6, 9);
            this.labelHostName.Name = "labelHostName";
            this.labelHostName.Size = new System.Drawing.Size(63, 13);
            this.labelHostName.TabIndex = 27;
            this.labelHostName.Text = "Host Name:";
            // 
            // textBoxHostName
            // 
            this.textBoxHostName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxHostName.Location = new System.Drawing.Point(113, 6);
            this.textBoxHostName.MaxLength = 255;
            this.textBoxHostName.Name = "textBoxHostName";
            this.textBoxHostName.Size = new System.Drawing.Size(325, 20);
            this.textBoxHostName.TabIndex = 1;
            this.textBoxHostName.TextChanged += new System.EventHandler(this.textBoxHostName_TextChanged);
            // 
            // buttonAddServer
            // 
            this.buttonAddServer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAddServer.Location = new System.Drawing.Point(444, 35);
            this.buttonAddServer.Name = "buttonAddServer";
            this.buttonAddServer.Size = new System.Drawing.Size(125, 23);
            this.buttonAddServer.TabIndex = 3;
            this.buttonAddServer.Text = "Add Server";
            this.buttonAddServer.UseVisualStyleBackColor = true;
            this.buttonAddServer.Click += new System.EventHandler(this.buttonAddServer_Click);
            // 
            // buttonRemoveServer
            // 
            this.buttonRemoveServer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRemoveServer.Location = new System.Drawing.Point(444, 64);
            this.buttonRemoveServer.Name = "buttonRemoveServer";
            this.buttonRemoveServer.Size = new System.Drawing.Size(125, 23);
            this.buttonRemoveServer.TabIndex = 4;
            this.buttonRemoveServer.Text = "Remove Server";
            this.buttonRemoveServer.UseVisualStyleBackColor = true;
            this.buttonRemoveServer.Click += new System.EventHandler(this.buttonRemoveServer_Click);
            // 
            // dataGridViewServerList
            // 
            this.dataGridViewServerList.AllowUserToAddRows = false;
            this.dataGridViewServerList.AllowUserToDeleteRows = false;
            this.dataGridViewServerList.AllowUserToResizeColumns = false;
            this.dataGridViewServerList.AllowUserToResizeRows = false;
            this.dataGridViewServerList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewServerList.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewServerList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewServerList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewServerList.ColumnHeadersVisible = false;
            this.dataGridViewServerList.EnableHeadersVisualStyles = false;
            this.dataGridViewServerList.Location = new System.Drawing.Point(113, 33);
            this.dataGridViewServerList.MultiSelect = false;
            this.dataGridViewServerList.Name = "dataGridViewServerList";
            this.dataGridViewServerList.ReadOnly = true;
            this.dataGridViewServerList.RowHeadersVisible = false;
            this.dataGridViewServerList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewServerList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewServerList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewServerList.ShowEditingIcon = false;
            this.dataGridViewServerList.Size = new System.Drawing.Size(325, 166);
            this.dataGridViewServerList.TabIndex = 6;
            this.dataGridViewServerList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewServerList_CellContentClick);
            this.dataGridViewServerList.SelectionChanged += new System.EventHandler(this.dataGridViewServerList_SelectionChanged);
            // 
            // buttonClose
            // 
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.Location = new System.Drawing.Point(444, 176);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(125, 23);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // ConfigureLicenseServersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(575, 206);
            this.ControlBox = false;
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.dataGridViewServerList);
            this.Controls.Add(this.buttonRemoveServer);
            this.Controls.Add(this.buttonAddServer);
            this.Controls.Add(this.textBoxHostName);
            this.Controls.Add(this.labelHostName);
            this.Controls.Add(this.buttonTestServer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureLicenseServersForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure License Servers";
            this.Load += new System.EventHandler(this.ConfigureLicenseServersForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewServerList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Button buttonTestServer;
        private Label labelHostName;
        private TextBox textBoxHostName;
        private Button buttonAddServer;
        private Button buttonRemoveServer;
        private DataGridView dataGridViewServerList;
        private Button buttonClose;
    }
}

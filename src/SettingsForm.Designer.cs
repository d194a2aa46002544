namespace QUAMEFEN
{
    partial class SettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.serveradresLabel = new System.Windows.Forms.Label();
            this.serveradresTextBox = new System.Windows.Forms.TextBox();
            this.serverpoortLabel = new System.Windows.Forms.Label();
            this.serverpoortTextBox = new System.Windows.Forms.TextBox();
            this.serverqueueLabel = new System.Windows.Forms.Label();
            this.serverqueueTextBox = new System.Windows.Forms.TextBox();
            this.servertopicLabel = new System.Windows.Forms.Label();
            this.servertopicTextBox = new System.Windows.Forms.TextBox();
            this.clientidLabel = new System.Windows.Forms.Label();
            this.clientidTextBox = new System.Windows.Forms.TextBox();
            this.consumeridLabel = new System.Windows.Forms.Label();
            this.consumeridTextBox = new System.Windows.Forms.TextBox();
            this.alarmroodLabel = new System.Windows.Forms.Label();
            this.alarmroodNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.alarmoranjeLabel = new System.Windows.Forms.Label();
            this.alarmoranjeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.alarmnieuwticketLabel = new System.Windows.Forms.Label();
            this.alarmnieuwticketNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.opslaanButton = new System.Windows.Forms.Button();
            this.annulerenButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.alarmroodNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmoranjeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmnieuwticketNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // serveradresLabel
            // 
            this.serveradresLabel.AutoSize = true;
            this.serveradresLabel.Location = new System.Drawing.Point(15, 18);
            this.serveradresLabel.Name = "serveradresLabel";
            this.serveradresLabel.Text = "Serveradres:";
            // 
            // serveradresTextBox
            // 
            this.serveradresTextBox.Location = new System.Drawing.Point(150, 15);
            this.serveradresTextBox.Name = "serveradresTextBox";
            this.serveradresTextBox.Size = new System.Drawing.Size(200, 20);
            this.serveradresTextBox.TabIndex = 0;
            // 
            // serverpoortLabel
            // 
            this.serverpoortLabel.AutoSize = true;
            this.serverpoortLabel.Location = new System.Drawing.Point(15, 46);
            this.serverpoortLabel.Name = "serverpoortLabel";
            this.serverpoortLabel.Text = "Serverpoort:";
            // 
            // serverpoortTextBox
            // 
            this.serverpoortTextBox.Location = new System.Drawing.Point(150, 43);
            this.serverpoortTextBox.Name = "serverpoortTextBox";
            this.serverpoortTextBox.Size = new System.Drawing.Size(200, 20);
            this.serverpoortTextBox.TabIndex = 1;
            // 
            // serverqueueLabel
            // 
            this.serverqueueLabel.AutoSize = true;
            this.serverqueueLabel.Location = new System.Drawing.Point(15, 74);
            this.serverqueueLabel.Name = "serverqueueLabel";
            this.serverqueueLabel.Text = "Wachtrij:";
            // 
            // serverqueueTextBox
            // 
            this.serverqueueTextBox.Location = new System.Drawing.Point(150, 71);
            this.serverqueueTextBox.Name = "serverqueueTextBox";
            this.serverqueueTextBox.Size = new System.Drawing.Size(200, 20);
            this.serverqueueTextBox.TabIndex = 2;
            // 
            // servertopicLabel
            // 
            this.servertopicLabel.AutoSize = true;
            this.servertopicLabel.Location = new System.Drawing.Point(15, 102);
            this.servertopicLabel.Name = "servertopicLabel";
            this.servertopicLabel.Text = "Topic:";
            // 
            // servertopicTextBox
            // 
            this.servertopicTextBox.Location = new System.Drawing.Point(150, 99);
            this.servertopicTextBox.Name = "servertopicTextBox";
            this.servertopicTextBox.Size = new System.Drawing.Size(200, 20);
            this.servertopicTextBox.TabIndex = 3;
            // 
            // clientidLabel
            // 
            this.clientidLabel.AutoSize = true;
            this.clientidLabel.Location = new System.Drawing.Point(15, 130);
            this.clientidLabel.Name = "clientidLabel";
            this.clientidLabel.Text = "Client-id:";
            // 
            // clientidTextBox
            // 
            this.clientidTextBox.Location = new System.Drawing.Point(150, 127);
            this.clientidTextBox.Name = "clientidTextBox";
            this.clientidTextBox.Size = new System.Drawing.Size(200, 20);
            this.clientidTextBox.TabIndex = 4;
            // 
            // consumeridLabel
            // 
            this.consumeridLabel.AutoSize = true;
            this.consumeridLabel.Location = new System.Drawing.Point(15, 158);
            this.consumeridLabel.Name = "consumeridLabel";
            this.consumeridLabel.Text = "Consumer-id:";
            // 
            // consumeridTextBox
            // 
            this.consumeridTextBox.Location = new System.Drawing.Point(150, 155);
            this.consumeridTextBox.Name = "consumeridTextBox";
            this.consumeridTextBox.Size = new System.Drawing.Size(200, 20);
            this.consumeridTextBox.TabIndex = 5;
            // 
            // alarmroodLabel
            // 
            this.alarmroodLabel.AutoSize = true;
            this.alarmroodLabel.Location = new System.Drawing.Point(15, 186);
            this.alarmroodLabel.Name = "alarmroodLabel";
            this.alarmroodLabel.Text = "Alarm rood:";
            // 
            // alarmroodNumericUpDown
            // 
            this.alarmroodNumericUpDown.Location = new System.Drawing.Point(150, 183);
            this.alarmroodNumericUpDown.Name = "alarmroodNumericUpDown";
            this.alarmroodNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.alarmroodNumericUpDown.TabIndex = 6;
            this.alarmroodNumericUpDown.Maximum = new decimal(new int[] { 27, 0, 0, 0 });
            this.alarmroodNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // alarmoranjeLabel
            // 
            this.alarmoranjeLabel.AutoSize = true;
            this.alarmoranjeLabel.Location = new System.Drawing.Point(15, 214);
            this.alarmoranjeLabel.Name = "alarmoranjeLabel";
            this.alarmoranjeLabel.Text = "Alarm oranje:";
            // 
            // alarmoranjeNumericUpDown
            // 
            this.alarmoranjeNumericUpDown.Location = new System.Drawing.Point(150, 211);
            this.alarmoranjeNumericUpDown.Name = "alarmoranjeNumericUpDown";
            this.alarmoranjeNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.alarmoranjeNumericUpDown.TabIndex = 7;
            this.alarmoranjeNumericUpDown.Maximum = new decimal(new int[] { 27, 0, 0, 0 });
            this.alarmoranjeNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // alarmnieuwticketLabel
            // 
            this.alarmnieuwticketLabel.AutoSize = true;
            this.alarmnieuwticketLabel.Location = new System.Drawing.Point(15, 242);
            this.alarmnieuwticketLabel.Name = "alarmnieuwticketLabel";
            this.alarmnieuwticketLabel.Text = "Alarm nieuw ticket:";
            // 
            // alarmnieuwticketNumericUpDown
            // 
            this.alarmnieuwticketNumericUpDown.Location = new System.Drawing.Point(150, 239);
            this.alarmnieuwticketNumericUpDown.Name = "alarmnieuwticketNumericUpDown";
            this.alarmnieuwticketNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.alarmnieuwticketNumericUpDown.TabIndex = 8;
            this.alarmnieuwticketNumericUpDown.Maximum = new decimal(new int[] { 27, 0, 0, 0 });
            this.alarmnieuwticketNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // opslaanButton
            // 
            this.opslaanButton.Location = new System.Drawing.Point(150, 277);
            this.opslaanButton.Name = "opslaanButton";
            this.opslaanButton.Size = new System.Drawing.Size(95, 25);
            this.opslaanButton.TabIndex = 9;
            this.opslaanButton.Text = "Opslaan";
            this.opslaanButton.UseVisualStyleBackColor = true;
            this.opslaanButton.Click += new System.EventHandler(this.opslaanButton_Click);
            // 
            // annulerenButton
            // 
            this.annulerenButton.Location = new System.Drawing.Point(255, 277);
            this.annulerenButton.Name = "annulerenButton";
            this.annulerenButton.Size = new System.Drawing.Size(95, 25);
            this.annulerenButton.TabIndex = 10;
            this.annulerenButton.Text = "Annuleren";
            this.annulerenButton.UseVisualStyleBackColor = true;
            this.annulerenButton.Click += new System.EventHandler(this.annulerenButton_Click);
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.opslaanButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.annulerenButton;
            this.ClientSize = new System.Drawing.Size(370, 317);
            this.Controls.Add(this.serveradresLabel);
            this.Controls.Add(this.serveradresTextBox);
            this.Controls.Add(this.serverpoortLabel);
            this.Controls.Add(this.serverpoortTextBox);
            this.Controls.Add(this.serverqueueLabel);
            this.Controls.Add(this.serverqueueTextBox);
            this.Controls.Add(this.servertopicLabel);
            this.Controls.Add(this.servertopicTextBox);
            this.Controls.Add(this.clientidLabel);
            this.Controls.Add(this.clientidTextBox);
            this.Controls.Add(this.consumeridLabel);
            this.Controls.Add(this.consumeridTextBox);
            this.Controls.Add(this.alarmroodLabel);
            this.Controls.Add(this.alarmroodNumericUpDown);
            this.Controls.Add(this.alarmoranjeLabel);
            this.Controls.Add(this.alarmoranjeNumericUpDown);
            this.Controls.Add(this.alarmnieuwticketLabel);
            this.Controls.Add(this.alarmnieuwticketNumericUpDown);
            this.Controls.Add(this.opslaanButton);
            this.Controls.Add(this.annulerenButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.Text = "Instellingen";
            ((System.ComponentModel.ISupportInitialize)(this.alarmroodNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmoranjeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmnieuwticketNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label serveradresLabel;
        private System.Windows.Forms.TextBox serveradresTextBox;
        private System.Windows.Forms.Label serverpoortLabel;
        private System.Windows.Forms.TextBox serverpoortTextBox;
        private System.Windows.Forms.Label serverqueueLabel;
        private System.Windows.Forms.TextBox serverqueueTextBox;
        private System.Windows.Forms.Label servertopicLabel;
        private System.Windows.Forms.TextBox servertopicTextBox;
        private System.Windows.Forms.Label clientidLabel;
        private System.Windows.Forms.TextBox clientidTextBox;
        private System.Windows.Forms.Label consumeridLabel;
        private System.Windows.Forms.TextBox consumeridTextBox;
        private System.Windows.Forms.Label alarmroodLabel;
        private System.Windows.Forms.NumericUpDown alarmroodNumericUpDown;
        private System.Windows.Forms.Label alarmoranjeLabel;
        private System.Windows.Forms.NumericUpDown alarmoranjeNumericUpDown;
        private System.Windows.Forms.Label alarmnieuwticketLabel;
        private System.Windows.Forms.NumericUpDown alarmnieuwticketNumericUpDown;
        private System.Windows.Forms.Button opslaanButton;
        private System.Windows.Forms.Button annulerenButton;
    }
}

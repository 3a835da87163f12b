/*
 * Shows a dialog with a logo, the product version and license text. On load it sets the version
 * label from the executing assembly's file version info. Then, if the license file exists, it
 * reads the file line by line as UTF-8 and joins the lines into the read-only multiline text box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using ComponentFactory.Krypton.Toolkit;
using System.Windows.Forms;
using System.Diagnostics;
using Brarimex.Window.BaseForm;

public class LicenseForm : BaseForm_V
{
    private const string LicenseFilePath = "Licenses\\license.txt";
    private System.ComponentModel.IContainer components;
    private KryptonTextBox Content;
    private PictureBox LogoPictureBox;
    private KryptonButton CloseButton;
    private KryptonLabel InfoLabel;
    private KryptonLabel TitleLabel;
    private KryptonLabel Version;

    public LicenseForm()
    {
        this.InitializeComponent();
        this.Load += this.License_Load;
    }

    private string LicenseText
    {
        set => this.Content.Text = value;
    }

    private void License_Load(object sender, EventArgs e)
    {
        var fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
        this.Version.Text = fileVersionInfo.ProductVersion;

        // A missing file returns early, leaving the text box empty while the version label is
        // already set.
        if (!File.Exists(StringDecoder.Decode("sV\\ZQLZLcSV\\ZQLZ\u0011KGK")))
        {
            return;
        }

        var licenseText = ReadLines(StringDecoder.Decode("sV\\ZQLZLcSV\\ZQLZ\u0011KGK"), Encoding.UTF8);
        LicenseLineAppender appender = new LicenseLineAppender();
        appender.text = StringDecoder.Decode("");
        // Each line gets the decoded suffix appended, so lines a and b give a+S+b+S, with S that
        // suffix; an empty file leaves only the initial text.
        licenseText.ForEach(appender.AppendLine);
        this.LicenseText = appender.text;
    }

    /// <summary>
    /// Reads until ReadLine returns null at end of stream; the using block closes the reader even
    /// if a read throws.
    /// </summary>
    private List<string> ReadLines(string path, Encoding encoding)
    {
        var licenseText = new List<string>();
        using (StreamReader sr = new StreamReader(path, encoding))
        {
            while (true)
            {
                var line = sr.ReadLine();
                if (line == null)
                {
                    break;
                }
                licenseText.Add(line);
            }
        }

        return licenseText;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// CloseButton is both AcceptButton and CancelButton and returns DialogResult.Cancel, so Enter
    /// and Esc both close the dialog.
    /// </summary>
    private void InitializeComponent()
    {
        this.Content = new KryptonTextBox();
        this.CloseButton = new KryptonButton();
        this.InfoLabel = new KryptonLabel();
        this.TitleLabel = new KryptonLabel();
        this.Version = new KryptonLabel();
        this.LogoPictureBox = new PictureBox();
        ((System.ComponentModel.ISupportInitialize)this.LogoPictureBox).BeginInit();
        this.SuspendLayout();
        this.Content.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.Content.Location = new Point(14, 261);
        this.Content.Margin = new Padding(3, 4, 3, 4);
        this.Content.Multiline = true;
        this.Content.Name = StringDecoder.Decode("SV\\ZQLZkZGK}PG");
        this.Content.ReadOnly = true;
        this.Content.ScrollBars = ScrollBars.Vertical;
        this.Content.Size = new Size(564, 167);
        this.Content.TabIndex = 2;
        this.CloseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.CloseButton.DialogResult = DialogResult.Cancel;
        this.CloseButton.Location = new Point(488, 435);
        this.CloseButton.Name = StringDecoder.Decode("\\SPLZ}JKKPQ");
        this.CloseButton.Size = new Size(90, 25);
        this.CloseButton.TabIndex = 0;
        this.CloseButton.Values.Text = StringDecoder.Decode("");
        this.InfoLabel.Location = new Point(14, 233);
        this.InfoLabel.Margin = new Padding(3, 4, 3, 4);
        this.InfoLabel.Name = StringDecoder.Decode("TMFOKPQs^]ZS\r");
        this.InfoLabel.Size = new Size(369, 20);
        this.InfoLabel.TabIndex = 7;
        this.InfoLabel.Values.Text = StringDecoder.Decode("");
        this.TitleLabel.Location = new Point(14, 185);
        this.TitleLabel.Name = StringDecoder.Decode("TMFOKPQs^]ZS\u000E");
        this.TitleLabel.Size = new Size(133, 41);
        this.TitleLabel.StateCommon.ShortText.Font = new Font(StringDecoder.Decode(""), 18F, FontStyle.Regular, GraphicsUnit.Point, 128);
        this.TitleLabel.TabIndex = 8;
        this.TitleLabel.Values.Text = StringDecoder.Decode("f^R^]JTV");
        this.Version.Location = new Point(153, 185);
        this.Version.Name = StringDecoder.Decode("");
        this.Version.Size = new Size(78, 41);
        this.Version.StateCommon.ShortText.Font = new Font(StringDecoder.Decode(""), 18F, FontStyle.Regular, GraphicsUnit.Point, 128);
        this.Version.TabIndex = 9;
        this.Version.Values.Text = StringDecoder.Decode("");
        this.LogoPictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.LogoPictureBox.Image = Brarimex.Editor.Properties.Resources.Image_Logo;
        this.LogoPictureBox.Location = new Point(14, 18);
        this.LogoPictureBox.Margin = new Padding(3, 4, 3, 4);
        this.LogoPictureBox.Name = StringDecoder.Decode("OV\\KJMZ}PG\u000E");
        this.LogoPictureBox.Size = new Size(564, 160);
        this.LogoPictureBox.TabIndex = 3;
        this.LogoPictureBox.TabStop = false;
        this.AcceptButton = this.CloseButton;
        this.AutoScaleDimensions = new SizeF(7F, 18F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.CloseButton;
        this.ClientSize = new Size(592, 472);
        this.Controls.Add(this.Version);
        this.Controls.Add(this.TitleLabel);
        this.Controls.Add(this.InfoLabel);
        this.Controls.Add(this.CloseButton);
        this.Controls.Add(this.LogoPictureBox);
        this.Controls.Add(this.Content);
        this.Font = new Font(StringDecoder.Decode(""), 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Margin = new Padding(3, 4, 3, 4);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringDecoder.Decode("");
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = StringDecoder.Decode("");
        ((System.ComponentModel.ISupportInitialize)this.LogoPictureBox).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private sealed class LicenseLineAppender
    {
        public string text;

        public void AppendLine(string line)
        {
            this.text = this.text + line + StringDecoder.Decode("25");
        }
    }
}

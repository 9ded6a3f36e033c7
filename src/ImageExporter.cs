using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using PostSharp.Aspects;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class ImageExporter : Quadruple
{
    private bool CopyImageWithOptionToClipboard()
    {
        this.ExportImage(true, true);
        return true;
    }
    private bool CopyImageToClipboard()
    {
        this.ExportImage(false, true);
        return true;
    }
    private bool SaveImageWithOptionToFile()
    {
        this.ExportImage(true, false);
        return true;
    }
    private bool SaveImageToFile()
    {
        this.ExportImage(false, false);
        return true;
    }
    /// <summary>
    /// Shared path for the four commands: withFindings is passed to GetImage to pick the image
    /// variant, toClipboard chooses clipboard (true) or file (false).
    /// </summary>
    private void ExportImage(bool withFindings, bool toClipboard)
    {
        var image = this.GetImage(withFindings);
        // A null image stops here after the message, so neither the clipboard nor the save dialog
        // is reached.
        if (image == null)
        {
            MessageBox.Show(string.Concat("$Я6брсЂизпЭˆб(Th(SЊЦš(Lbщч)|Dќgmrц)?іЃййЛНѕnзл", Environment.NewLine, "hнбчЮЯ–Sф§ш/pВоѕчй:Oбиˇйпфj(ZВих-9ІВњйђ/ї«гХ-(Ь№«њ4ƒф( ¤уюзъС4ъrгд`vС”ODтЄоЛъ"));
            return;
        }

        if (toClipboard)
        {
            Clipboard.SetImage(image);
            return;
        }

        var fileName = this.ShowDialog();
        // An empty name means the dialog was not confirmed with OK; nothing is written.
        if (fileName == "")
            return;

        // Always JPEG, whatever extension the user typed in the name.
        image.Save(fileName, ImageFormat.Jpeg);
    }

    /// <summary>
    /// The picture of the active plan window, with the findings of its analysis (withFindings) or
    /// the plan alone; null when the active document is no plan.
    /// </summary>
    private Image GetImage(bool withFindings)
    {
        Control plan = this.Host.Shell.ActiveShowPlan;
        if (plan == null)
            return null;
        List<Control> findings = plan.Controls.OfType<GroupedBarChart>().Concat<Control>(plan.Controls.OfType<SearchBox>()).ToList();
        findings.ForEach(control => control.Visible = withFindings);
        // The plan is taken from the screen as it shows there: DrawToBitmap draws no child
        // controls under Mono.
        plan.Refresh();
        Application.DoEvents();
        var image = new Bitmap(plan.Width, plan.Height);
        using (Graphics graphics = Graphics.FromImage(image))
            graphics.CopyFromScreen(plan.PointToScreen(Point.Empty), Point.Empty, plan.Size);
        findings.ForEach(control => control.Visible = true);
        return image;
    }

    private string ShowDialog()
    {
        string result = default(String);
        using (var saveFileDialog = new SaveFileDialog())
        {
            saveFileDialog.Title = "Чьйž6GЈђ3џŽˆБSщ( услшьС#ЖЎ7ЮьщЏ7іwьЗтТьяsфКыџ.";
            // Choosing an existing file asks before it is replaced.
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.Filter = "pDaЬїЛGiƒў:ммуaИШmЙ(;\"љЩв­иJ АЛятаМаёqooтS(тпиъАП = *.jpg";
            saveFileDialog.RestoreDirectory = false;

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                result = "";
            else
                result = saveFileDialog.FileName;
        }
        return result;
    }
}

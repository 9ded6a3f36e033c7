using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The licence's activation: the product and the machine it is for, and the refresh of the
/// licence, whose refusal it shows.
/// </summary>
internal sealed class ActivationForm : Form
{
    public ActivationForm(LicenseCheck owner)
    {
        Text = "Activation";
        ClientSize = new Size(420, 120);
        StartPosition = FormStartPosition.CenterParent;
        var details = new Label { Dock = DockStyle.Fill, Padding = new Padding(8), Text = "Product: " + owner.productName + Environment.NewLine + "Machine: " + Silent.MachineGuid };
        var refresh = new Button { Text = "Refresh licence", Dock = DockStyle.Bottom };
        refresh.Click += (sender, e) =>
        {
            try
            {
                owner.GetThird();
            }
            catch (Exception refused)
            {
                details.Text = refused.Message;
            }
        };
        Controls.AddRange(new Control[] { details, refresh });
    }
}

/*
 * Lets the user choose a search in one of three ways, one per button: the options button shows or
 * hides a radio-group popup whose selection fills the text box, the edit button makes the text box
 * editable and submits typed text, and the clear button resets the box. Subscribers added with
 * AddChanged receive a PageEventArgs holding text and a number: HandleButton passes 1 for the
 * selected option, ApplySearch 2 for typed text, and the clear branch 3. searchMode stores the
 * last button pressed (0, 1 or 2), or 3 once the text box loses focus. HandleButton reads it
 * before the click handler updates it.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

internal sealed partial class SearchBox
{
    /// <summary>
    /// Multicast list of subscribers, changed only through the compare-exchange loops below.
    /// </summary>
    private EventHandler<PageEventArgs> changed;
    private RadioGroupPanel optionsPanel;
    private int searchMode;

    /// <summary>
    /// Combines the handler with the current list and retries if another thread replaced the field
    /// between the read and the exchange, so no concurrent addition is lost.
    /// </summary>
    internal void AddChanged(EventHandler<PageEventArgs> handler)
    {
        var current = this.changed;
        while (true)
        {
            var expected = current;
            var value = (EventHandler<PageEventArgs>)Delegate.Combine(expected, handler);
            current = Interlocked.CompareExchange(ref this.changed, value, expected);
            if (current == expected)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Same retry loop as AddChanged; removing a handler that is not in the list leaves it
    /// unchanged.
    /// </summary>
    internal void RemoveChanged(EventHandler<PageEventArgs> handler)
    {
        EventHandler<PageEventArgs> current = this.changed;
        EventHandler<PageEventArgs> value;
        while (true)
        {
            EventHandler<PageEventArgs> expected = current;
            value = (EventHandler<PageEventArgs>)Delegate.Remove(expected, handler);
            current = Interlocked.CompareExchange<EventHandler<PageEventArgs>>(ref this.changed, value, expected);
            if (current == expected)
            {
                break;
            }
        }
    }

    internal SearchBox()
    {
        this.InitializeComponent();
        // -1 makes the call below take the toggle branch. The panel starts visible, so it is
        // toggled to hidden and HandleButton returns without raising an event.
        this.searchMode = -1;
        this.toolTip.SetToolTip(this.optionsButton, StringLookup.fi(56484));
        this.toolTip.SetToolTip(this.editButton, StringLookup.fi(56516));
        this.toolTip.SetToolTip(this.clearButton, StringLookup.fi(56337));
        // Not parented yet; the first options click attaches it to this control's Parent.
        this.optionsPanel = new RadioGroupPanel();
        this.optionsPanel.Visible = true;
        this.optionsPanel.AddSelectionChanged(this.OnOptionSelected);
        this.HandleButton(this.optionsButton);
    }

    internal string GetStatusText()
    {
        return this.statusLabel.Text;
    }

    internal void SetStatusText(string text)
    {
        // Any text longer than three characters is replaced by one fixed string.
        if (text.Length > 3)
        {
            this.statusLabel.Text = StringLookup.fi(56467);
            return;
        }
        this.statusLabel.Text = text;
    }

    internal string GetQueryText()
    {
        return this.searchTextBox.Text;
    }

    internal int GetSearchMode()
    {
        return this.searchMode;
    }

    private void OnOptionSelected(object sender, PageEventArgs e)
    {
        // The text box is only refreshed from the selection while someone is subscribed.
        if (this.changed != null)
        {
            this.searchTextBox.Text = this.optionsPanel.GetSelectedText();
            this.changed(sender, e);
        }
    }

    private void OptionsButton_Click(object sender, EventArgs e)
    {
        // The popup is added to the Parent once; while Parent is null it stays detached.
        if (this.Parent != null && this.optionsPanel.Parent == null)
        {
            this.Parent.Controls.Add(this.optionsPanel);
        }
        // HandleButton runs before searchMode changes, so it sees the previous mode.
        this.HandleButton(sender as Button);
        this.searchMode = 0;
    }

    private void EditButton_Click(object sender, EventArgs e)
    {
        this.HandleButton(sender as Button);
        this.searchMode = 1;
    }

    private void ClearButton_Click(object sender, EventArgs e)
    {
        this.HandleButton(sender as Button);
        this.searchMode = 2;
    }

    private void HandleButton(Button button)
    {
        this.searchTextBox.ReadOnly = true;
        if (button == this.optionsButton)
        {
            this.searchTextBox.Text = this.optionsPanel.GetSelectedText();
            this.searchTextBox.BackColor = Color.White;
            this.searchTextBox.BackColor = Color.DarkGreen;
            // Only when the previous mode was options or the initial -1 does a click toggle the
            // popup. After edit or clear it stays hidden, but kind 1 is still raised.
            if (this.searchMode <= 0)
            {
                this.optionsPanel.Visible = !this.optionsPanel.Visible;
                if (!this.optionsPanel.Visible)
                {
                    return;
                }
                this.optionsPanel.BringToFront();
                this.optionsPanel.Location = new Point(button.Right + IntConstants.fm(47), button.Bottom - button.Height / 2 + 2);
                this.optionsPanel.Focus();
            }
            this.OnOptionSelected(this.optionsPanel, new PageEventArgs(this.optionsPanel.GetSelectedText(), 1));
            return;
        }
        if (button == this.editButton)
        {
            this.optionsPanel.Visible = false;
            this.searchTextBox.BackColor = Color.RoyalBlue;
            this.searchTextBox.ForeColor = Color.White;
            this.searchTextBox.ReadOnly = false;
            // A second edit click in a row submits the text. After the box lost focus (3) the text
            // is kept; in any other case it is cleared.
            if (this.searchMode == 1)
            {
                this.ApplySearch(this.searchTextBox);
            }
            else if (this.searchMode != 3)
            {
                this.searchTextBox.Text = "";
            }
            this.searchTextBox.Focus();
            return;
        }
        if (button == this.clearButton)
        {
            this.searchTextBox.ForeColor = Color.White;
            this.searchTextBox.BackColor = Color.DarkRed;
            this.searchTextBox.Text = StringLookup.fi(56471);
            this.searchTextBox.Font = new Font(this.searchTextBox.Font, FontStyle.Regular);
            this.optionsPanel.Visible = false;
            if (this.changed != null)
            {
                // Kind 3 tells subscribers the search was cleared.
                this.changed(this, new PageEventArgs(StringLookup.fi(58239), 3));
            }
        }
    }

    private void SearchTextBox_KeyUp(object sender, KeyEventArgs e)
    {
        TextBox textBox = sender as TextBox;
        // Enter submits. Any other key switches back to regular weight to mark the text as
        // unsubmitted, and the replaced font is disposed.
        if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
        {
            this.ApplySearch(textBox);
            return;
        }
        Font font = textBox.Font;
        textBox.Font = new Font(textBox.Font.FontFamily, textBox.Font.Size, FontStyle.Regular);
        font.Dispose();
    }

    private void ApplySearch(TextBox textBox)
    {
        // Empty text is ignored. Bold marks submitted text, and the caret moves to the end.
        if (textBox.Text.Length > 0)
        {
            textBox.Font = new Font(textBox.Font.FontFamily, textBox.Font.Size, FontStyle.Bold);
            textBox.SelectionLength = 0;
            textBox.SelectionStart = textBox.Text.Length;
            if (this.changed != null)
            {
                this.changed(this, new PageEventArgs(textBox.Text, 2));
            }
        }
    }

    private void SearchTextBox_Leave(object sender, EventArgs e)
    {
        // Mode 3 lets the next edit click keep the typed text.
        this.searchMode = 3;
    }
}

/*
 * Collects a search text, a search kind and two options, and reports user actions to subscribers
 * through three handler lists. Find All, Enter in the text box and the shortcut link all run
 * SaveSearchWord, which records the text in the autocomplete history, stores the chosen kind and
 * raises the search event. When a search handler is attached, the options panel is then swapped
 * for the results panel. The handler reads the inputs through the getter methods and reports back
 * with SetMatchCount, then SetCurrentMatch. History and the last search kind are read from
 * SearchTabPageSettings when the form is built and loaded, and written back when it closes.
 */
using System;
using System.Windows.Forms;
using SSMSToolsPackFeatures.Search;

internal sealed partial class SearchForm : Form
{

    /// <summary>
    /// Autocomplete source for the text box; it is also the list that is saved to settings on
    /// closing.
    /// </summary>
    private AutoCompleteStringCollection _stringCollection;
    private EventHandler _searchRequested;
    private EventHandler _nextRequested;
    private EventHandler _previousRequested;
    /// <summary>
    /// Kept so SetCurrentMatch can rebuild the label text on its own.
    /// </summary>
    private long _matchCount;
    private long _currentMatch;

    #region Delegates Events

    /// <summary>
    /// Lock-free add: if another thread replaces the field between the read and the swap,
    /// CompareExchange returns the newer value and the loop combines again with it.
    /// </summary>
    public void AddSearchRequested(EventHandler value)
    {
        EventHandler expected;
        EventHandler current = _searchRequested;
        do
        {
            expected = current;
            EventHandler updated = (EventHandler)Delegate.Combine(expected, value);
            current = System.Threading.Interlocked.CompareExchange(ref _searchRequested, updated, expected);
        } while (current != expected);
    }

    /// <summary>
    /// Same retry loop as the add method; Delegate.Remove leaves the list unchanged when the
    /// handler is not in it.
    /// </summary>
    public void RemoveSearchRequested(EventHandler value)
    {
        EventHandler expected;
        EventHandler current = _searchRequested;
        do
        {
            expected = current;
            EventHandler updated = (EventHandler)Delegate.Remove(expected, value);
            current = System.Threading.Interlocked.CompareExchange(ref _searchRequested, updated, expected);
        } while (current != expected);
    }

    public void AddNextRequested(EventHandler value)
    {
        EventHandler expected;
        EventHandler current = _nextRequested;
        do
        {
            expected = current;
            EventHandler updated = (EventHandler)Delegate.Combine(expected, value);
            current = System.Threading.Interlocked.CompareExchange(ref _nextRequested, updated, expected);
        } while (current != expected);
    }

    public void RemoveNextRequested(EventHandler value)
    {
        EventHandler expected;
        EventHandler current = _nextRequested;
        do
        {
            expected = current;
            EventHandler updated = (EventHandler)Delegate.Remove(expected, value);
            current = System.Threading.Interlocked.CompareExchange(ref _nextRequested, updated, expected);
        } while (current != expected);
    }

    public void AddPreviousRequested(EventHandler value)
    {
        EventHandler expected;
        EventHandler current = _previousRequested;
        do
        {
            expected = current;
            EventHandler updated = (EventHandler)Delegate.Combine(expected, value);
            current = System.Threading.Interlocked.CompareExchange(ref _previousRequested, updated, expected);
        } while (current != expected);
    }

    public void RemovePreviousRequested(EventHandler value)
    {
        EventHandler expected;
        EventHandler current = _previousRequested;
        do
        {
            expected = current;
            EventHandler updated = (EventHandler)Delegate.Remove(expected, value);
            current = System.Threading.Interlocked.CompareExchange(ref _previousRequested, updated, expected);
        } while (current != expected);
    }

    #endregion

    public SearchForm()
    {
        InitializeComponent();

        #region form

        _stringCollection = new AutoCompleteStringCollection();
        // Past search texts become the suggestions offered as the user types.
        foreach (var str in SearchTabPageSettings.GetSettings().SearchItems)
        {
            _stringCollection.Add(str);
        }
        searchTextBox.AutoCompleteCustomSource = _stringCollection;

        // A blank or whitespace-only setting keeps the designer's "Display" text.
        if (SearchTabPageSettings.GetSettings().RunSearchShortCut.Trim() != "")
        {
            runSearchShortCutLinkLabel.Text = SearchTabPageSettings.GetSettings().RunSearchShortCut;
        }

        #endregion
    }

    public string GetSearchText()
    {
        return searchTextBox.Text;
    }

    /// <summary>
    /// The kind is matched on the displayed text, so any other text, including the blank item,
    /// gives Link.All.
    /// </summary>
    public Link GetSearchType()
    {
        if (searchTypeCB.Text == @"Name")
        {
            return Link.Name;
        }
        if (searchTypeCB.Text == @"Definition")
        {
            return Link.Definition;
        }
        if (searchTypeCB.Text == @"Row Data")
        {
            return Link.RowData;
        }
        if (searchTypeCB.Text == @"Regex")
        {
            return Link.Regex;
        }
        return Link.All;
    }

    public bool IsMatchCaseChecked()
    {
        return matchCaseCB.Checked;
    }

    /// <summary>
    /// The shortcut's link runs the search, as the shortcut does.
    /// </summary>
    private void RunSearchShortCutLL_Click(object sender, LinkLabelLinkClickedEventArgs e)
    {
        SaveSearchWord();
    }

    public bool IsSynchronizeChecked()
    {
        return searchObjectExplorerSyncCB.Checked;
    }

    public void SetSearchButtonEnabled(bool enabled)
    {
        buttonFindAll.Enabled = enabled;
    }

    public void SetMatchCount(long matchCount)
    {
        _matchCount = matchCount;
    }

    public void SetCurrentMatch(long currentMatch)
    {
        _currentMatch = currentMatch;
        // Match 3 of 12 reads "3/12"; SetMatchCount must run first or the previous total is shown.
        matchLabel.Text = string.Concat(_currentMatch.ToString(), "/", _matchCount.ToString());
    }

    public void FocusSearchBox()
    {
        Focus();
        searchTextBox.Focus();
    }

    /// <summary>
    /// Shared by the button, Enter and the shortcut link, so all three act alike.
    /// </summary>
    private void SaveSearchWord()
    {
        // The Contains check keeps a repeated search from adding a duplicate history entry.
        if (!_stringCollection.Contains(searchTextBox.Text))
            _stringCollection.Add(searchTextBox.Text);
        DialogResult = DialogResult.OK;

        // Saved here so the next Load restores this kind.
        SearchTabPageSettings.GetSettings().LastSearchTypeIndex = searchTypeCB.SelectedIndex;

        // With no handler attached, nothing is raised and the options panel stays visible.
        if (_searchRequested != null)
        {
            _searchRequested(this, new EventArgs());
            resultsPanel.Visible = true;
            optionsPanel.Visible = false;
            // Focus on the Next button lets Up and Down step through matches straight away.
            nextButton.Focus();
        }
    }

    private void SearchAndReplacePatternForm_Load(object sender, EventArgs e)
    {
        searchTextBox.Focus();
        // Restores the kind from the previous search; this index must lie within the five items of
        // the list.
        searchTypeCB.SelectedIndex = SearchTabPageSettings.GetSettings().LastSearchTypeIndex;
        highLowCB.SelectedIndex = 0;
    }

    private void ButtonFindAll_Click(object sender, EventArgs e)
    {
        SaveSearchWord();
    }

    private void SearchTextBox_KeyDown(object sender, KeyEventArgs e)
    {
        // Any key in the text box counts as editing, so the result controls are hidden and the
        // options return.
        resultsPanel.Visible = false;
        optionsPanel.Visible = true;
        // Delete removes the current text from the history only when it matches an entry exactly,
        // then clears the box.
        if (e.KeyCode == Keys.Delete)
        {
            TextBox textBox = sender as TextBox;
            if (_stringCollection.Contains(textBox.Text))
            {
                _stringCollection.Remove(textBox.Text);
                textBox.Text = "";
            }
        }
        else if ((e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter))
        {
            SaveSearchWord();
        }
    }

    private void SearchAndReplacePatternForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // The settings list is rebuilt from the autocomplete collection, so entries removed with
        // Delete stay removed after Save.
        SearchTabPageSettings.GetSettings().SearchItems.Clear();
        foreach (var str in _stringCollection)
        {
            SearchTabPageSettings.GetSettings().SearchItems.Add(str.ToString());
        }
        SearchTabPageSettings.GetSettings().Save();
    }

    private void PreviousButton_Click(object sender, EventArgs e)
    {
        _previousRequested?.Invoke(this, new EventArgs());
    }

    private void NextButton_Click(object sender, EventArgs e)
    {
        _nextRequested?.Invoke(this, new EventArgs());
    }

    /// <summary>
    /// Marking Up and Down as input keys makes the button receive them in KeyDown instead of losing
    /// focus to them; this only applies while results are shown.
    /// </summary>
    private void PreviousButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        if (resultsPanel.Visible)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                e.IsInputKey = true;
            }
        }
    }

    private void NextButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        if (resultsPanel.Visible)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                e.IsInputKey = true;
            }
        }
    }

    /// <summary>
    /// Both Up and Down request the next match here; on the Previous button both request the
    /// previous one.
    /// </summary>
    private void NextButton_KeyDown(object sender, KeyEventArgs e)
    {
        if (_nextRequested != null)
        {
            if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
            {
                _nextRequested(this, new EventArgs());
            }
        }
    }

    private void PreviousButton_KeyDown(object sender, KeyEventArgs e)
    {
        if (_previousRequested != null)
        {
            if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
            {
                _previousRequested(this, new EventArgs());
            }
        }
    }

    /// <summary>
    /// The form's KeyPreview setting lets Escape close it even while a child control has focus.
    /// </summary>
    private void SearchAndReplacePatternForm_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Escape)
        {
            Close();
        }
    }
}

using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SSMSToolsPackFeatures.CrudGenerator;
using System.Configuration;
using System.Runtime.InteropServices;

[ComVisible(false)]
public partial class CrudGeneratorOptionsPage : Quadruple
{
    #region Structs, Enums

    private struct ConnectionDetails
    {
        public string ServerName;

        public string UserName;

        public string Password;

        public string DatabaseName;

        public UIConnectionInfo ConnectionInfo;

        public string Title;

        public string Tag;
    }

    #endregion

    #region Fields

    private ServiceHost serviceHost;

    #endregion

    #region Methods

    static CrudGeneratorOptionsPage()
    {
        // Runs once per type, so the shared default settings get this context entry before
        // Settings returns them.
        CRUDGeneratorSettings.GetDefault().Context[StringLookup.Get(122677)] = StringLookup.Get(122627);
    }

    public override ApplicationSettingsBase Settings
    {
        get
        {
            return CRUDGeneratorSettings.GetDefault();
        }
    }

    public bool ProcessInBackground(Triple worker)
    {
        // Progress is reported before the cancellation check, so a cancelled run still shows this
        // first step.
        worker.ReportProgress(IntConstants.Get(4));
        if (worker.CancellationPending)
        {
            // Returning false on cancellation leaves Result unset, so no script is produced for
            // insertion.
            return false;
        }
        worker.Result = this.GenerateScript(worker);
        worker.ReportProgress(IntConstants.Get(66));
        return true;
    }

    public bool InsertIntoActiveDocument(Triple worker)
    {
        EnvDTE.Window window = base.Host.Ide.GetActiveWindow();
        if (window == null)
        {
            return false;
        }
        // Either missing window or missing text document makes the insert a no-op reported as
        // false.
        TextDocument document = Combo.GetFirst(window);
        if (document == null)
        {
            return false;
        }
        // Text goes at the document start, ahead of any existing content.
        document.StartPoint.CreateEditPoint().Insert(worker.Result.ToString());
        return true;
    }

    private bool ShowGeneratorDialog()
    {
        using (CrudGeneratorDialog dialog = new CrudGeneratorDialog(serviceHost))
        {
            dialog.ShowDialog();
        }
        return true;
    }

    private string FormatTypeLength(string typeName, int precision, int scale, int maxLength)
    {
        string result = string.Empty;
        if (typeName == StringLookup.Get(124696) || typeName == StringLookup.Get(124688))
        {
            result = string.Concat(StringLookup.Get(124904), precision.ToString(), StringLookup.Get(124910), scale.ToString(), StringLookup.Get(124899));
        }
        else if (typeName == StringLookup.Get(124897) || typeName == StringLookup.Get(124927) || typeName == StringLookup.Get(124872))
        {
            result = string.Concat(StringLookup.Get(124904), scale.ToString(), StringLookup.Get(124899));
        }
        else if (typeName == StringLookup.Get(124867) || typeName == StringLookup.Get(124891) || typeName == StringLookup.Get(124882)
            || typeName == StringLookup.Get(124885) || typeName == StringLookup.Get(124847) || typeName == StringLookup.Get(124837))
        {
            // A maxLength of -1 gets its own fixed text instead of a number in the concatenated
            // form.
            if (maxLength == -1)
            {
                result = StringLookup.Get(124862);
            }
            else
            {
                result = string.Concat(StringLookup.Get(124904), maxLength.ToString(), StringLookup.Get(124899));
            }
        }
        // Types matching none of the lists get an empty string, so no length is appended.
        return result;
    }

    #endregion
}

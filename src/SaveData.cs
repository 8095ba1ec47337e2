/*
 * Declares the controls and per-instance state of a Windows Forms dialog, and releases its
 * designer-owned components when the form is disposed. The fields hold a source tree view,
 * destination and filter inputs, progress and status display, a worker thread with its start
 * delegate, two Aspose PST storage handles, and log-writing state. The only behavior here is the
 * Dispose override, which cleans up the components container before handing off to the base Form.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Aspose.Email.Storage.Pst;
using System.Threading;
using BrightIdeasSoftware;
using MRG.Controls.UI;
using Microsoft.Exchange.WebServices.Data;
using Aspose.Email.Mapi;
using System.Management;

namespace AlbeZo
{
  public partial class SaveData : Form
  {
    /// <summary>
    /// Container for non-control components such as the image list and folder browser. Dispose
    /// releases only what is registered here, so a component that is never added to it is not freed
    /// by that call.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TextBox destinationTextBox;
    private System.Windows.Forms.GroupBox SelectionGroup;
    private System.Windows.Forms.GroupBox destinationGroup;
    private System.Windows.Forms.LinkLabel destinationCaption;
    private System.Windows.Forms.Button browseButton;
    private System.Windows.Forms.Button ExportButton;
    private System.Windows.Forms.Button closeButton;
    private System.Windows.Forms.ProgressBar ExportProgress;
    private System.Windows.Forms.Label StatusLabel;
    private System.Windows.Forms.FolderBrowserDialog folderBrowser;
    private System.Windows.Forms.LinkLabel CurrentFolderLink;
    private System.Windows.Forms.TreeView sourceTreeView;
    private System.Windows.Forms.StatusStrip statusStrip;
    private System.Windows.Forms.Panel dividerPanel;
    private System.Windows.Forms.ImageList folderIcons;
    private System.Windows.Forms.RadioButton radioBlueCategory;
    private System.Windows.Forms.RadioButton radioReminder;
    private System.Windows.Forms.RadioButton radioPurpleCategory;
    private System.Windows.Forms.RadioButton radioFollowUp;
    private System.Windows.Forms.RadioButton radioOrangeFlag;
    private System.Windows.Forms.RadioButton radioNoCategory;
    private System.Windows.Forms.LinkLabel optionsCaption;
    private System.Windows.Forms.RadioButton radioYellowFlag;
    private System.Windows.Forms.RadioButton radioGreenCategory;
    private System.Windows.Forms.CheckBox numberFilesCheckBox;
    private System.Windows.Forms.Label filterLabel;
    private System.Windows.Forms.GroupBox OptionsGroup;
    private System.Windows.Forms.Label sizeLimitLabel;
    private System.Windows.Forms.ComboBox SizeLimitBox;
    private System.Windows.Forms.GroupBox DateFilterGroup;
    private System.Windows.Forms.DateTimePicker startDatePicker;
    private System.Windows.Forms.Label startDateLabel;
    private System.Windows.Forms.Label endDateLabel;
    private System.Windows.Forms.DateTimePicker endDatePicker;
    private System.Windows.Forms.CheckBox useDateFilterCheck;
    private System.Windows.Forms.GroupBox statusGroup;
    private System.Windows.Forms.RadioButton radioOneFilePerStore;
    private System.Windows.Forms.Panel ProgressPanel;
    private MRG.Controls.UI.LoadingCircle LoadingSpinner;
    private System.Windows.Forms.Label loadingLabel;
    private System.Windows.Forms.RadioButton radioThisRecipient;
    private BrightIdeasSoftware.FastObjectListView ExportOptionsList;
    private BrightIdeasSoftware.OLVColumn nameColumn;
    private BrightIdeasSoftware.OLVColumn descriptionColumn;
    private System.Windows.Forms.CheckBox saveAsEmlCheckBox;
    /// <summary>
    /// Reference-type fields like this have no initializer, so they are null until some code
    /// assigns them. Any reader must check for null or assign the field first.
    /// </summary>
    private string selectedOption;
    private string outputFolder;
    private Mime currentMime;
    private System.Threading.Thread workerThread;
    private System.Threading.ThreadStart workerThreadStart;
    private Aspose.Email.Storage.Pst.PersonalStorage sourceStorage;
    private Aspose.Email.Storage.Pst.PersonalStorage personalStorage;
    private Aspose.Email.Storage.Pst.FolderInfo currentFolder;
    private string exportStatus;
    /// <summary>
    /// Int fields such as this counter, cancelRequested and errorCount start at 0 because they have
    /// no initializer.
    /// </summary>
    private int fileCounter;
    private string storeFileName;
    private string pstFullPath;
    private int cancelRequested;
    private int errorCount;
    private string logText;
    private System.IO.StreamWriter textWriter;
    private bool isDragging;
    private System.Drawing.Point lastMouseLocation;
    private System.Drawing.Point dragOffset;
    /// <summary>
    /// The list fields are not created at declaration, so each stays null until assigned, and
    /// calling Add on it before then throws NullReferenceException.
    /// </summary>
    private System.Collections.Generic.List<System.Windows.Forms.TreeNode> allNodes;
    private System.Collections.Generic.List<ExportDataOption> exportOptions;
    private System.Windows.Forms.TreeView folderTree;
    private string sourceStoreName;
    private string destinationStoreName;
    private string sourceOstPath;
    private System.Collections.Generic.List<clsFolderList> folderList;
    private Product licenseProduct;
    private System.Collections.Generic.List<sourceFileList> sourceFiles;
    private string tempFolderPath;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      // Managed cleanup runs only when disposing is true, which means an explicit Dispose call
      // rather than finalization. The null check covers a form whose designer never created the
      // container.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      // Runs in both branches, after this class's own components are released, so the base Form
      // can still tear down its child controls and window handle. Leaving it out would leak those
      // resources.
      base.Dispose(disposing);
    }
  }
}

/*
 * Converts every opened source store into the chosen output format on a background worker, writing
 * under outputFolder. The run first locks the form's controls. For each store it then sets the
 * shared per-store fields, opens any single-file writer, opens the store, and runs one format
 * branch over the checked folders. The branches are: PST through
 * CreatePST/AddFolder/initFolder/currentFolder; one file per item (.msg, .vcf, .ics); .eml staged
 * for an external converter; MBOX; and two HTML variants. After each store the writers are closed.
 * Item failures are skipped silently, while store-level failures end the run through the outer
 * catch, which unlocks the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data;
using Microsoft.Win32;
using System.Data.OleDb;
using Aspose.Email;
using Aspose.Email.Storage;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Mapi;
using System.Security.Cryptography;
using System.Text;
using Aspose.Email.Storage.Mbox;
using System.Diagnostics;
using AlreLio_PSTtoMBOXConverter.Properties;

namespace AlbeZo
{
    public partial class SaveData : Form
    {

        /// <summary>
        /// Runs as a background worker's DoWork handler. Every control access goes through Invoke
        /// when it is called off the UI thread. For each source store it exports the checked
        /// folders in selectedFormat, then re-enables the form and opens the output folder.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadData(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            // This is set only by the message-format branch and read after the store loop body by
            // the external converter step, within the same store's pass.
            string directoryPathTopLevel = "";
            // This holds the per-store output directory, outputFolder joined with
            // DestinationStoreName, or outputFolder itself when that directory cannot be created.
            string directoryPath = "";

            // This is declared outside the try so the outer catch can dispose it. In single-file
            // mode one writer spans a whole store; in per-folder mode each mail folder replaces it
            // with a new one.
            MboxrdStorageWriter mboxWriter = null;
            // With a null list nothing runs at all. The controls are not locked, no progress is
            // shown and no completion message appears.
            if (sourceFileListData != null)
            {
                // Everything from locking the controls to the completion message is inside this
                // try, so any exception that escapes a store ends the whole run.
                try
                {
                    // This holds the PST size limit in gigabytes, read from SizeLimitBox on the
                    // UI thread. It starts at 1 so it has a value even if the read does not
                    // happen; empty or non-numeric text reads as 0, no limit.
                    int sizeLimitGb = 1;
                    // Controls are disabled for the whole run so that folder selection and output
                    // settings cannot change while the worker reads them.
                    if (InvokeRequired)
                    {
                        // Invoke blocks until the delegate has run on the UI thread, so
                        // sizeLimitGb, captured by the delegate, already holds the parsed value
                        // when the store loop reads it.
                        Invoke(new MethodInvoker(delegate
                        {
                            SelectionGroup.Enabled = false;
                            folderTree.Enabled = false;
                            ExportButton.Enabled = false;
                            OptionsGroup.Enabled = false;
                            DateFilterGroup.Enabled = false;
                            ExportOptionsList.Enabled = false;
                            int.TryParse(SizeLimitBox.Text, out sizeLimitGb);
                            ProgressPanel.Visible = true;
                            LoadingSpinner.Active = true;
                        }));
                    }
                    else
                    {
                        // This is the same locking and reading, done directly when LoadData runs
                        // on the UI thread.
                        SelectionGroup.Enabled = false;
                        folderTree.Enabled = false;
                        ExportButton.Enabled = false;
                        OptionsGroup.Enabled = false;
                        DateFilterGroup.Enabled = false;
                        ExportOptionsList.Enabled = false;
                        int.TryParse(SizeLimitBox.Text, out sizeLimitGb);
                        ProgressPanel.Visible = true;
                        LoadingSpinner.Active = true;
                    }
                    // Stores are processed one after another in the order they were opened.
                    foreach (sourceFileList sl in sourceFileListData)
                    {
                        // These fields are per-store state shared with the helpers. They are
                        // overwritten on each pass, so the helpers always see the store currently
                        // being processed.
                        SourceOSTPath = sl.FilePath;
                        FolderList = sl.FolderList;
                        // The output name is the prefix resource plus the source file name without
                        // extension. For example, "archive.pst" yields StorePrefix followed by
                        // "archive".
                        DestinationStoreName = Resources.StorePrefix + sl.FileName;
                        // Every per-folder path below is built under this directory, except in the
                        // message-format branch, which uses directoryPathTopLevel.
                        directoryPath = outputFolder + Resources.ForwardSash + DestinationStoreName;
                        // If the per-store directory cannot be created, output falls back to the
                        // top-level output folder. Files from several stores may then share one
                        // directory.
                        try
                        {
                            // Create the directory it does not exist.
                            Directory.CreateDirectory(directoryPath);
                        }
                        catch
                        {
                            directoryPath = outputFolder;
                        }
                        try
                        {
                            // With radioOneFilePerStore checked, all contacts, calendar items or MBOX
                            // messages of a store go into one file opened here. Otherwise one file
                            // is written per item, or one MBOX per folder.
                            if ((selectedFormat == ".vcf") && radioOneFilePerStore.Checked)
                            {
                                // The combined vCard file's name is directoryPath with the
                                // extension appended, not a file placed inside directoryPath.
                                // Passing false overwrites any existing file of that name.
                                textWriter = new StreamWriter(directoryPath + Resources.vCardExetension, false, System.Text.Encoding.UTF8);
                            }
                            if (selectedFormat == ".ics" && radioOneFilePerStore.Checked)
                            {
                                textWriter = new StreamWriter(directoryPath + Resources.iCalendarExetension, false, System.Text.Encoding.UTF8);
                            }

                            // The shared MBOX file goes inside the per-store directory and is
                            // named after the store.
                            if (selectedFormat == Resources.MozillaThunderBirdMailbox && radioOneFilePerStore.Checked)
                            {
                                mboxWriter = new MboxrdStorageWriter(directoryPath + Resources.ForwardSash + DestinationStoreName + Resources.Mbox, true);
                            }
                        }
                        catch
                        {
                            // A single file that can't be created ends the run; the catch below
                            // reports it.
                            throw;
                        }
                        // Without a folder list the store is not opened, but the converter step
                        // and the writer closing below still run for it.
                        if (FolderList != null)
                        {
                            // Each source store is opened once. The finally block disposes it even
                            // if a format branch throws.
                            PersonalStorage objStore = sourceStorage = PersonalStorage.FromFile(SourceOSTPath);
                            try
                            {
                                if (selectedFormat == Resources.PSTExtension)
                                {
                                    storeFileName = "";
                                    // Every store converted to PST starts a new output file, and
                                    // storeFileName is cleared first so the new file's name is
                                    // derived again.
                                    CreatePST(getPSTPath(useExcelData), DestinationStoreName);
                                    // FolderList is in parent-before-child order, so output
                                    // folders are created in tree order.
                                    foreach (clsFolderList folder in FolderList)
                                    {
                                        // Only folders whose node is checked are exported. Each
                                        // one is looked up by the same FullPath key built when the
                                        // file was opened.
                                        if (IsNodeChecked(folder.FullPath))
                                        {
                                            try
                                            {

                                                FolderInfo objFolderInfo1;
                                                // The folder is fetched again from the storage
                                                // opened here by its EntryId, so it belongs to this
                                                // run's store rather than the store the form opened.
                                                objFolderInfo1 = sourceStorage.GetFolderById(folder.folderInfo.EntryId);

                                                // Size splitting applies only when the numbering box
                                                // is checked and a non-zero limit was read. It is
                                                // re-checked before every folder.
                                                if (numberFilesCheckBox.Checked && sizeLimitGb != 0)
                                                {
                                                    // The product is evaluated in long arithmetic, so
                                                    // 1 gives 1073741824 and 2048 gives 2 TB; the check
                                                    // below only goes ahead when the result is positive.
                                                    pstSizeLimit = (long)sizeLimitGb * 1024 * 1024 * 1024;
                                                    // A negative entry such as -1 gives -1073741824,
                                                    // which fails this test, so no split happens.
                                                    if (pstSizeLimit > 0)
                                                    {

                                                        // When the current output PST has reached the limit,
                                                        // a fresh PST is created before this folder is
                                                        // added. A single folder is therefore never split
                                                        // across files, and a file can exceed the limit by
                                                        // up to one folder's worth of items.
                                                        if (new FileInfo(pstFullPath).Length >= pstSizeLimit)
                                                        {
                                                            // The new file reuses DestinationStoreName, and
                                                            // getPSTPath chooses its path from useExcelData.
                                                            CreatePST(getPSTPath(useExcelData), DestinationStoreName);
                                                        }

                                                    }
                                                }

                                                // AddFolder and initFolder must run in this order.
                                                // currentFolder, which receives the messages below,
                                                // has to refer to the folder in the PST that is
                                                // being written.
                                                AddFolder(objFolderInfo1.RetrieveFullPath().ToString(), objFolderInfo1.ContainerClass);

                                                initFolder(objFolderInfo1.RetrieveFullPath().ToString());
                                                try
                                                {

                                                    // The generic FolderPath text is shown while the
                                                    // folder's contents are being read. The folder's own
                                                    // path replaces it once the count is known.
                                                    if (CurrentFolderLink.InvokeRequired)
                                                    {
                                                        Invoke(new MethodInvoker(delegate { CurrentFolderLink.Text = Resources.FolderPath; }));
                                                    }
                                                    else
                                                        CurrentFolderLink.Text = Resources.FolderPath;

                                                    // The progress maximum is the item count plus one,
                                                    // so ExportProgress.Value can reach the count without
                                                    // going over the maximum. For example, 12 items give
                                                    // a maximum of 13.
                                                    var messageInfoCollection = objFolderInfo1.GetContents();


                                                    if (CurrentFolderLink.InvokeRequired)
                                                    {
                                                        Invoke(new MethodInvoker(delegate
                                                        {
                                                            // This runs on the UI thread because the progress
                                                            // bar and link belong to the form.
                                                            ExportProgress.Maximum = messageInfoCollection.Count + 1;
                                                            CurrentFolderLink.Text = Resources.Bracket + objFolderInfo1.RetrieveFullPath().ToString() + Resources.EndBracket;
                                                        }));


                                                    }
                                                    else
                                                    {

                                                        ExportProgress.Maximum = messageInfoCollection.Count + 1;
                                                        CurrentFolderLink.Text = Resources.Bracket + objFolderInfo1.RetrieveFullPath().ToString() + Resources.EndBracket;
                                                    }
                                                    // An empty folder still gets its folder in the
                                                    // output PST, since AddFolder ran, but no item loop.
                                                    if (messageInfoCollection.Count > 0)
                                                    {
                                                        int i = 0;
                                                        // counter stays at the folder's total and is shown
                                                        // as the "out of" figure, while i advances.
                                                        int counter = messageInfoCollection.Count;

                                                        foreach (MessageInfo message in messageInfoCollection)
                                                        {
                                                            // The break leaves only this folder's loop. Later
                                                            // checked folders are still visited, and each stops
                                                            // at its first item while cancelRequested stays 1.
                                                            if (cancelRequested == 1) break;
                                                            // This caps the loop at 30 items per folder, i from
                                                            // 0 to 29, whenever SoftwareAs differs from
                                                            // Resources.FreeSoftware.
                                                            if (SoftwareAs != Resources.FreeSoftware)
                                                            {
                                                                if (i > 29)
                                                                {
                                                                    break;
                                                                }
                                                            }
                                                            try
                                                            {
                                                                // Each item is extracted in full from the source
                                                                // store before the date test.
                                                                MapiMessage message1 = sourceStorage.ExtractMessage(message);

                                                                // outsideDateRange set to true means the item falls outside
                                                                // the chosen date range and is skipped. When date
                                                                // filtering is off, every item passes.
                                                                bool outsideDateRange = false;
                                                                if (useDateFilterCheck.Checked == true)
                                                                {
                                                                    // The delivery time is tested against the two
                                                                    // pickers' values as they are when the item is
                                                                    // reached.
                                                                    if (IsWithinRange(message1.DeliveryTime, startDatePicker.Value, endDatePicker.Value) == true)
                                                                    {
                                                                        outsideDateRange = false;
                                                                    }
                                                                    else
                                                                    {
                                                                        outsideDateRange = true;
                                                                    }
                                                                }
                                                                if (outsideDateRange == false)
                                                                {
                                                                    // The message is written into the folder that
                                                                    // initFolder selected in the output PST.
                                                                    currentFolder.AddMessage(message1);
                                                                }
                                                                // In this branch i counts every extracted item,
                                                                // including those filtered out by date, so the count
                                                                // shown reflects progress through the folder.
                                                                i++;

                                                                // Only the status text is updated here. An item with
                                                                // a null subject leaves the previous text showing.
                                                                if (StatusLabel.InvokeRequired)
                                                                {
                                                                    Invoke(new MethodInvoker(delegate
                                                                    {
                                                                        if (message1.Subject != null)
                                                                            StatusLabel.Text = Resources.MessageCount + i + Resources.MessageCountOutOf + counter + Resources.Subject + message1.Subject + Resources.EndBracket;
                                                                    }));
                                                                }
                                                                else if (message1.Subject != null)
                                                                    StatusLabel.Text = Resources.MessageCount + i + Resources.MessageCountOutOf + counter + Resources.Subject + message1.Subject + Resources.EndBracket;

                                                            }
                                                            catch
                                                            {
                                                            }

                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {

                                                }


                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }
                                    }

                                }

                                else if (selectedFormat == Resources.ComaSeparatedValue || selectedFormat == ".vcf" || selectedFormat == ".ics" || selectedFormat == Resources.TabSeperatedValue || selectedFormat == Resources.ExportToExcel)
                                {
                                    // These five selections share one branch. They differ only in
                                    // the per-item handling further down, which is keyed on
                                    // selectedFormat.
                                    foreach (clsFolderList folder in FolderList)
                                    {
                                        if (IsNodeChecked(folder.FullPath))
                                        {
                                            try
                                            {
                                                FolderInfo objFolderInfo;
                                                // As in the PST branch, the folder is fetched again
                                                // from this run's store by EntryId.
                                                objFolderInfo = sourceStorage.GetFolderById(folder.folderInfo.EntryId);

                                                // The output folder for this source folder sits
                                                // under the per-store directory and is named from
                                                // the folder's full path after StripDecorations.
                                                string directoryPath2 = directoryPath + Resources.ForwardSash + StripDecorations(objFolderInfo.RetrieveFullPath().ToString());

                                                // A separate directory per folder is needed only
                                                // when items are written as separate files.
                                                // Single-file vCard and iCalendar output skips it.
                                                if (!radioOneFilePerStore.Checked || selectedFormat != ".vcf")
                                                {
                                                    if (!radioOneFilePerStore.Checked || selectedFormat != ".ics")
                                                    {
                                                        Directory.CreateDirectory(directoryPath2);
                                                    }
                                                }
                                                if (CurrentFolderLink.InvokeRequired)
                                                {
                                                    Invoke(new MethodInvoker(delegate { CurrentFolderLink.Text = Resources.FolderPath; }));
                                                }
                                                else
                                                    CurrentFolderLink.Text = Resources.FolderPath;

                                                // GetContents lists the folder's item headers. The
                                                // items themselves are extracted one at a time
                                                // inside the loop.
                                                var messageInfoCollection = objFolderInfo.GetContents();

                                                if (CurrentFolderLink.InvokeRequired)
                                                {
                                                    Invoke(new MethodInvoker(delegate
                                                    {
                                                        // The maximum is set per folder, so the bar restarts
                                                        // for each folder.
                                                        ExportProgress.Maximum = messageInfoCollection.Count + 1;
                                                        CurrentFolderLink.Text = Resources.Bracket + objFolderInfo.RetrieveFullPath().ToString() + Resources.EndBracket;
                                                    }));


                                                }
                                                else
                                                {

                                                    ExportProgress.Maximum = messageInfoCollection.Count + 1;
                                                    CurrentFolderLink.Text = Resources.Bracket + objFolderInfo.RetrieveFullPath().ToString() + Resources.EndBracket;
                                                }
                                                // Empty folders skip the loop, but their directory
                                                // has already been created above.
                                                if (messageInfoCollection.Count > 0)
                                                {
                                                    // In this branch i is incremented after the item is
                                                    // handled, so the first file carries the suffix 0
                                                    // and the bar value after n items is n.
                                                    int i = 0;
                                                    int counter = messageInfoCollection.Count;

                                                    foreach (MessageInfo message in messageInfoCollection)
                                                    {
                                                        // A cancel request stops this folder at its next
                                                        // item, as in the PST branch.
                                                        if (cancelRequested == 1) break;
                                                        // The same 30-item cap as the PST branch applies,
                                                        // counted with this branch's i.
                                                        if (SoftwareAs != Resources.FreeSoftware)
                                                        {
                                                            if (i > 29)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                        try
                                                        {
                                                            // Extraction happens before the date test, so every
                                                            // listed item is read even when it will be filtered
                                                            // out.
                                                            MapiMessage msg = sourceStorage.ExtractMessage(message);

                                                            bool outsideDateRange = false;
                                                            if (useDateFilterCheck.Checked == true)
                                                            {
                                                                // An item outside the range skips every write below,
                                                                // but it still advances i and the progress bar.
                                                                if (IsWithinRange(msg.DeliveryTime, startDatePicker.Value, endDatePicker.Value) == true)
                                                                {
                                                                    outsideDateRange = false;
                                                                }
                                                                else
                                                                {
                                                                    outsideDateRange = true;
                                                                }
                                                            }
                                                            if (outsideDateRange == false)
                                                            {
                                                                // The subject becomes part of the file name. A null
                                                                // or empty subject becomes an empty string, and the
                                                                // characters removed below are taken out so the name
                                                                // is a usable path segment.
                                                                string subject = msg.Subject;
                                                                if (string.IsNullOrEmpty(subject))
                                                                {
                                                                    subject = "";
                                                                }

                                                                subject = subject.Replace(Resources.Slash, "");
                                                                subject = subject.Replace(Resources.LessThan, "");
                                                                subject = subject.Replace(Resources.Greater, "");
                                                                subject = subject.Replace(Resources.Slash, "");
                                                                subject = subject.Replace(Resources.Star, "");
                                                                subject = subject.Replace(Resources.ForwardSash, "");
                                                                subject = subject.Replace(Resources.MessageCountOutOf, "");
                                                                subject = subject.Replace(Resources.Quote, "");
                                                                subject = subject.Replace(Resources.Pipe, "");
                                                                subject = subject.Replace(Resources.Question, "");
                                                                // The running index i is appended to every file
                                                                // name. This keeps names distinct when subjects
                                                                // repeat or are empty, for example "Re Meeting3.msg"
                                                                // and "Re Meeting4.msg".
                                                                if (SafeLength(directoryPath2 + Resources.ForwardSash + subject + i.ToString()) > 250)
                                                                {
                                                                    // Only the subject is cut, to its first 25
                                                                    // characters; the directory part stays as is.
                                                                    // Math.Min keeps a subject shorter than 25 intact.
                                                                    subject = subject.Substring(0, Math.Min(25, subject.Length));
                                                                }
                                                                // From here the format decides the item's output: a
                                                                // vCard, an iCalendar event, or a .msg file.
                                                                if (selectedFormat == ".vcf")
                                                                {
                                                                    try
                                                                    {
                                                                        // Only items in a contacts-class folder are exported
                                                                        // as vCards. Items in other checked folders are
                                                                        // skipped without error.
                                                                        if (objFolderInfo.ContainerClass.ToLower().Contains(Resources.CONTACT))
                                                                        {
                                                                            // The new instance is immediately replaced by the
                                                                            // cast result below.
                                                                            MapiContact contact = new MapiContact();
                                                                            // The item is converted to a MapiContact, and the
                                                                            // cast throws for non-contact items. The surrounding
                                                                            // catch then skips that item.
                                                                            contact = (MapiContact)msg.ToMapiMessageItem();
                                                                            if (radioOneFilePerStore.Checked)
                                                                            {
                                                                                try
                                                                                {
                                                                                    // In single-file mode each contact is saved to a
                                                                                    // temp file, read back, appended to textWriter with
                                                                                    // a line break, and then deleted. This concatenates
                                                                                    // the individual vCards into one file.
                                                                                    string contactFile = System.IO.Path.GetTempPath() + Resources.ForwardSash + subject + i.ToString() + Resources.vcf;
                                                                                    contact.Save(contactFile, ContactSaveFormat.VCard);
                                                                                    // The reader is closed before File.Delete so the
                                                                                    // temp file is no longer held open when it is
                                                                                    // removed.
                                                                                    StreamReader reader = new StreamReader(contactFile);
                                                                                    string content = reader.ReadToEnd();
                                                                                    reader.Close();
                                                                                    // textWriter is the store-wide writer opened before
                                                                                    // the folder loop. Contacts from every checked
                                                                                    // contacts folder of the store end up in it.
                                                                                    textWriter.Write(content);
                                                                                    textWriter.Write(Resources.LineBreak);
                                                                                    File.Delete(contactFile);
                                                                                }
                                                                                catch
                                                                                {
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                // In per-item mode each contact becomes its own .vcf
                                                                                // file in the folder's directory.
                                                                                contact.Save(directoryPath2 + Resources.ForwardSash + subject + i.ToString() + Resources.vcf, ContactSaveFormat.VCard);
                                                                            }
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                                else if (selectedFormat == ".ics")
                                                                {
                                                                    try
                                                                    {
                                                                        // Calendar export works the same way as contacts.
                                                                        // Only folders whose container class matches
                                                                        // appointments are exported, and in single-file mode
                                                                        // each event is appended to one .ics file.
                                                                        if (objFolderInfo.ContainerClass.ToLower().Contains(Resources.APPOINTMENT))
                                                                        {
                                                                            MapiCalendar calendar = new MapiCalendar();
                                                                            // The cast throws for items that are not calendar
                                                                            // items. The catch around it then skips the item.
                                                                            calendar = (MapiCalendar)msg.ToMapiMessageItem();
                                                                            if (radioOneFilePerStore.Checked)
                                                                            {
                                                                                try
                                                                                {
                                                                                    // This follows the same temp-file round trip as the
                                                                                    // vCard case, using the .ics extension.
                                                                                    string calendarFile = System.IO.Path.GetTempPath() + Resources.ForwardSash + subject + i.ToString() + Resources.ics;
                                                                                    calendar.Save(calendarFile, Aspose.Email.Calendar.AppointmentSaveFormat.Ics);
                                                                                    StreamReader reader = new StreamReader(calendarFile);
                                                                                    string content = reader.ReadToEnd();
                                                                                    reader.Close();
                                                                                    // Events from every checked calendar folder of the
                                                                                    // store are appended to the one store-wide file.
                                                                                    textWriter.Write(content);
                                                                                    textWriter.Write(Resources.LineBreak);
                                                                                    File.Delete(calendarFile);
                                                                                }
                                                                                catch
                                                                                {
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                // In per-item mode each event becomes its own .ics
                                                                                // file in the folder's directory.
                                                                                calendar.Save(directoryPath2 + Resources.ForwardSash + subject + i.ToString() + Resources.ics, Aspose.Email.Calendar.AppointmentSaveFormat.Ics);
                                                                            }
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // CSV, TSV and Excel selections reach this branch
                                                                    // and are saved as one .msg file per item.
                                                                    msg.Save(directoryPath2 + Resources.ForwardSash + subject + i.ToString() + Resources.msg);
                                                                }
                                                            }
                                                            // This runs whether or not the item was written, so
                                                            // suffixes follow the item's position in the folder.
                                                            i++;

                                                            if (StatusLabel.InvokeRequired)
                                                            {
                                                                Invoke(new MethodInvoker(delegate
                                                                {
                                                                    // i never exceeds counter here, and the maximum is
                                                                    // counter plus one, so the value stays within range.
                                                                    ExportProgress.Value = i;
                                                                    if (msg.Subject != null)
                                                                        StatusLabel.Text = Resources.MessageCount + i + Resources.MessageCountOutOf + counter + Resources.Subject + msg.Subject + Resources.EndBracket;
                                                                }));
                                                            }
                                                            else
                                                            {
                                                                // The same progress and status update, done directly
                                                                // when already on the UI thread.
                                                                ExportProgress.Value = i;
                                                                if (msg.Subject != null)
                                                                    StatusLabel.Text = Resources.MessageCount + i + Resources.MessageCountOutOf + counter + Resources.Subject + msg.Subject + Resources.EndBracket;
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }


                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }

                                    }
                                }
                                else if (selectedFormat == Resources.MessageFromat || selectedFormat == Resources.EnhancedOutlookMessage)
                                {
                                    // This branch writes .eml files. The enhanced variant stages
                                    // them for the external converter, and the plain variant keeps
                                    // them as the result.
                                    if (selectedFormat == Resources.EnhancedOutlookMessage)
                                    {
                                        // The enhanced format first stages .eml files in a
                                        // per-store temp directory. Any leftovers from an earlier
                                        // run are deleted first, and a failed delete is ignored.
                                        directoryPathTopLevel = System.IO.Path.GetTempPath() + Resources.ForwardSash + DestinationStoreName;
                                        try
                                        {
                                            RecursiveDelete(new DirectoryInfo(directoryPathTopLevel));
                                        }
                                        catch
                                        {
                                        }
                                        Directory.CreateDirectory(directoryPathTopLevel);
                                    }
                                    else
                                    {
                                        // For the plain message format the .eml files go under
                                        // outputFolder itself, in a directory named from each
                                        // folder's stripped path, not under directoryPath.
                                        directoryPathTopLevel = outputFolder;
                                    }
                                    foreach (clsFolderList folder in FolderList)
                                    {
                                        if (IsNodeChecked(folder.FullPath))
                                        {
                                            try
                                            {

                                                FolderInfo objFolderInfo1;
                                                // The folder is re-fetched by EntryId from this
                                                // run's store.
                                                objFolderInfo1 = sourceStorage.GetFolderById(folder.folderInfo.EntryId);
                                                // In the enhanced variant this path points into the
                                                // temp staging directory, so the converter later
                                                // sees one directory per source folder.
                                                string directoryPath2 = directoryPathTopLevel + Resources.ForwardSash + StripDecorations(objFolderInfo1.RetrieveFullPath().ToString());

                                                // The folder's directory is created even when the
                                                // folder turns out to be empty.
                                                System.IO.Directory.CreateDirectory(directoryPath2);
                                                if (CurrentFolderLink.InvokeRequired)
                                                {
                                                    Invoke(new MethodInvoker(delegate { CurrentFolderLink.Text = Resources.FolderPath; }));
                                                }
                                                else
                                                    CurrentFolderLink.Text = Resources.FolderPath;

                                                var messageInfoCollection = objFolderInfo1.GetContents();

                                                if (CurrentFolderLink.InvokeRequired)
                                                {
                                                    Invoke(new MethodInvoker(delegate
                                                    {
                                                        // The maximum of count plus one leaves room for i,
                                                        // which here reaches count after the last item.
                                                        ExportProgress.Maximum = messageInfoCollection.Count + 1;
                                                        CurrentFolderLink.Text = Resources.Bracket + objFolderInfo1.RetrieveFullPath().ToString() + Resources.EndBracket;
                                                    }));


                                                }
                                                else
                                                {

                                                    ExportProgress.Maximum = messageInfoCollection.Count + 1;
                                                    CurrentFolderLink.Text = Resources.Bracket + objFolderInfo1.RetrieveFullPath().ToString() + Resources.EndBracket;
                                                }
                                                // Empty folders leave just their empty directory
                                                // behind.
                                                if (messageInfoCollection.Count > 0)
                                                {
                                                    int i = 0;
                                                    int counter = messageInfoCollection.Count;

                                                    foreach (MessageInfo message in messageInfoCollection)
                                                    {
                                                        // A cancel request stops this folder at its next
                                                        // item.
                                                        if (cancelRequested == 1) break;
                                                        if (SoftwareAs != Resources.FreeSoftware)
                                                        {
                                                            // Because i was already incremented for the item
                                                            // before, the cap check sees the number of items
                                                            // handled so far; it stops after 30.
                                                            if (i > 29)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                        try
                                                        {

                                                            MapiMessage msg = sourceStorage.ExtractMessage(message);
                                                            // In these branches i is incremented right after
                                                            // extraction. The first item is therefore numbered
                                                            // 1, and the progress value equals the number of
                                                            // items handled.
                                                            i++;

                                                            bool outsideDateRange = false;
                                                            if (useDateFilterCheck.Checked == true)
                                                            {
                                                                // Items outside the range are counted by i but not
                                                                // written.
                                                                if (IsWithinRange(msg.DeliveryTime, startDatePicker.Value, endDatePicker.Value) == true)
                                                                {
                                                                    outsideDateRange = false;
                                                                }
                                                                else
                                                                {
                                                                    outsideDateRange = true;
                                                                }
                                                            }

                                                            // Appointments, contacts, sticky notes, tasks and
                                                            // journal entries are excluded, so only mail items
                                                            // are written in this format.
                                                            if (outsideDateRange == false && msg.MessageClass.ToLower().Contains(Resources.APPOINTMENT) == false && msg.MessageClass.ToLower().Contains(Resources.CONTACT) == false && msg.MessageClass.ToLower().Contains(Resources.STICKYNOTE) == false && msg.MessageClass.ToLower().Contains(Resources.TASK) == false && msg.MessageClass.ToLower().Contains(Resources.JOURNAL) == false)
                                                            {
                                                                string subject = msg.Subject;
                                                                if (string.IsNullOrEmpty(subject))
                                                                {
                                                                    subject = "";
                                                                }

                                                                subject = subject.Replace(Resources.Slash, "");
                                                                subject = subject.Replace(Resources.LessThan, "");
                                                                subject = subject.Replace(Resources.Greater, "");
                                                                subject = subject.Replace(Resources.Slash, "");
                                                                subject = subject.Replace(Resources.Star, "");
                                                                subject = subject.Replace(Resources.ForwardSash, "");
                                                                subject = subject.Replace(Resources.MessageCountOutOf, "");
                                                                subject = subject.Replace(Resources.Quote, "");
                                                                subject = subject.Replace(Resources.Pipe, "");
                                                                subject = subject.Replace(Resources.Question, "");
                                                                if (SafeLength(directoryPath2 + Resources.ForwardSash + subject + i.ToString()) > 250)
                                                                {
                                                                    subject = subject.Substring(0, Math.Min(25, subject.Length));
                                                                }

                                                                // Each mail item becomes one .eml file whose name
                                                                // ends with its position i. For example, the fifth
                                                                // item with subject "Hello" becomes "Hello5.eml".
                                                                msg.Save(directoryPath2 + Resources.ForwardSash + subject + i + Resources.eml, Aspose.Email.SaveOptions.DefaultEml);



                                                            }
                                                            // The progress and status are updated for every
                                                            // extracted item, including filtered and non-mail
                                                            // items.
                                                            if (StatusLabel.InvokeRequired)
                                                            {
                                                                Invoke(new MethodInvoker(delegate
                                                                {
                                                                    ExportProgress.Value = i;
                                                                    // Unlike the other branches, an empty subject also
                                                                    // leaves the status text unchanged.
                                                                    if (!string.IsNullOrEmpty(msg.Subject))
                                                                        StatusLabel.Text = Resources.MessageCount + i + Resources.MessageCountOutOf + counter + Resources.Subject + msg.Subject + Resources.EndBracket;
                                                                }));
                                                            }
                                                            else
                                                            {
                                                                ExportProgress.Value = i;
                                                                if (!string.IsNullOrEmpty(msg.Subject))
                                                                    StatusLabel.Text = Resources.MessageCount + i + Resources.MessageCountOutOf + counter + Resources.Subject + msg.Subject + Resources.EndBracket;
                                                            }


                                                        }
                                                        catch
                                                        {
                                                        }


                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }

                                        }


                                    }
                                }

                                else if (selectedFormat == Resources.MozillaThunderBirdMailbox)
                                {
                                    // This is the MBOX branch. Messages pass through temp .eml
                                    // files into either the store-wide writer or a per-folder
                                    // writer.
                                    foreach (clsFolderList folder in FolderList)
                                    {
                                        if (IsNodeChecked(folder.FullPath))
                                        {
                                            try
                                            {
                                                FolderInfo objFolderInfo1;
                                                // The folder is re-fetched by EntryId from this
                                                // run's store.
                                                objFolderInfo1 = sourceStorage.GetFolderById(folder.folderInfo.EntryId);
                                                // This directory name comes from the folder's
                                                // stripped full path under the per-store directory.
                                                string directoryPath2 = directoryPath + Resources.ForwardSash + StripDecorations(objFolderInfo1.RetrieveFullPath().ToString());
                                                // The MBOX path has the same character replaced with
                                                // a space, so the folder path stays a valid
                                                // directory name.
                                                directoryPath2 = directoryPath2.Replace(Resources.MessageCountOutOf, Resources.Space);

                                                if (!(radioOneFilePerStore.Checked))
                                                {
                                                    // In single-file mode nothing is written per folder,
                                                    // so no folder directory is made.
                                                    System.IO.Directory.CreateDirectory(directoryPath2);
                                                }
                                                // MBOX files are produced only for mail folders.
                                                // Folders of the excluded container classes get no
                                                // writer and no output.
                                                if (
                                                    !(objFolderInfo1.ContainerClass.ToLower().Contains(Resources.CONTACT))
                                                         &&
                                                    !(objFolderInfo1.ContainerClass.ToLower().Contains(Resources.STICKYNOTE))
                                                         &&
                                                    !(objFolderInfo1.ContainerClass.ToLower().Contains(Resources.TASK))
                                                         &&
                                                    !(objFolderInfo1.ContainerClass.ToLower().Contains(Resources.APPOINTMENT))
                                                        && !(objFolderInfo1.ContainerClass.ToLower().Contains(Resources.JOURNAL))
                                                   )
                                                {
                                                    // In per-folder mode each mail folder gets its own
                                                    // MBOX file named after its display name. The writer
                                                    // is disposed after the folder's loop.
                                                    if (!(radioOneFilePerStore.Checked))
                                                    {
                                                        // The MBOX file name is the folder's display name
                                                        // with the listed characters turned into spaces, so
                                                        // it stays one path segment.
                                                        String mboxFileName = objFolderInfo1.DisplayName.
                                                            Replace(Resources.Slash, Resources.Space)
                                                            .Replace(Resources.ForwardSash, Resources.Space)
                                                            .Replace(Resources.Pipe, Resources.Space)
                                                            .Replace(Resources.MessageCountOutOf, Resources.Space);
                                                        // A new per-folder writer replaces the reference in
                                                        // mboxWriter. It is disposed after this folder's
                                                        // loop.
                                                        mboxWriter = new MboxrdStorageWriter(directoryPath2 + Resources.ForwardSash + mboxFileName + Resources.Mbox, true);
                                                    }
                                                    try
                                                    {
                                                        if (CurrentFolderLink.InvokeRequired)
                                                        {
                                                            Invoke(new MethodInvoker(delegate { CurrentFolderLink.Text = Resources.FolderPath; }));
                                                        }
                                                        else
                                                            CurrentFolderLink.Text = Resources.FolderPath;

                                                        // This listing is read inside the try, so a failure
                                                        // here skips the folder but still reaches the
                                                        // disposal below.
                                                        var messageInfoCollection = objFolderInfo1.GetContents();

                                                        if (CurrentFolderLink.InvokeRequired)
                                                        {
                                                            Invoke(new MethodInvoker(delegate
                                                            {
                                                                // The bar's maximum is reset for each folder.
                                                                ExportProgress.Maximum = messageInfoCollection.Count + 1;
                                                                CurrentFolderLink.Text = Resources.Bracket + objFolderInfo1.RetrieveFullPath().ToString() + Resources.EndBracket;
                                                            }));


                                                        }
                                                        else
                                                        {

                                                            ExportProgress.Maximum = messageInfoCollection.Count + 1;
                                                            CurrentFolderLink.Text = Resources.Bracket + objFolderInfo1.RetrieveFullPath().ToString() + Resources.EndBracket;
                                                        }
                                                        // An empty mail folder still produces its MBOX file,
                                                        // created with no messages written to it.
                                                        if (messageInfoCollection.Count > 0)
                                                        {
                                                            int i = 0;
                                                            int counter = messageInfoCollection.Count;

                                                            // Items are written in the order GetContents returns
                                                            // them, which becomes their order in the MBOX file.
                                                            foreach (MessageInfo message in messageInfoCollection)
                                                            {
                                                                // A cancel request stops this folder at its next
                                                                // item.
                                                                if (cancelRequested == 1) break;
                                                                if (SoftwareAs != Resources.FreeSoftware)
                                                                {
                                                                    // The same 30-item cap as the other branches
                                                                    // applies, checked against items handled so far.
                                                                    if (i > 29)
                                                                    {
                                                                        break;
                                                                    }
                                                                }
                                                                try
                                                                {

                                                                    // As in the .eml branch, i is incremented right
                                                                    // after extraction, so the first message is numbered
                                                                    // 1.
                                                                    MapiMessage msg = sourceStorage.ExtractMessage(message);
                                                                    i++;

                                                                    bool outsideDateRange = false;
                                                                    if (useDateFilterCheck.Checked == true)
                                                                    {
                                                                        if (IsWithinRange(msg.DeliveryTime, startDatePicker.Value, endDatePicker.Value) == true)
                                                                        {
                                                                            outsideDateRange = false;
                                                                        }
                                                                        else
                                                                        {
                                                                            outsideDateRange = true;
                                                                        }
                                                                    }
                                                                    // Besides the folder-level check above, each
                                                                    // message's own class is tested, so non-mail items
                                                                    // inside a mail folder are skipped too.
                                                                    if (outsideDateRange == false && msg.MessageClass.ToLower().Contains(Resources.APPOINTMENT) == false && msg.MessageClass.ToLower().Contains(Resources.CONTACT) == false && msg.MessageClass.ToLower().Contains(Resources.STICKYNOTE) == false && msg.MessageClass.ToLower().Contains(Resources.TASK) == false && msg.MessageClass.ToLower().Contains(Resources.JOURNAL) == false)
                                                                    {
                                                                        string subject = msg.Subject;
                                                                        if (string.IsNullOrEmpty(subject))
                                                                        {
                                                                            subject = "";
                                                                        }

                                                                        subject = subject.Replace(Resources.Slash, "");
                                                                        subject = subject.Replace(Resources.LessThan, "");
                                                                        subject = subject.Replace(Resources.Greater, "");
                                                                        subject = subject.Replace(Resources.Slash, "");
                                                                        subject = subject.Replace(Resources.Star, "");
                                                                        subject = subject.Replace(Resources.ForwardSash, "");
                                                                        subject = subject.Replace(Resources.MessageCountOutOf, "");
                                                                        subject = subject.Replace(Resources.Quote, "");
                                                                        subject = subject.Replace(Resources.Pipe, "");
                                                                        subject = subject.Replace(Resources.Question, "");
                                                                        // This applies the same 250 length test and
                                                                        // 25-character cut as the other branches, measured
                                                                        // against the output folder path even though the
                                                                        // temp file is written under tempPath.
                                                                        if (SafeLength(directoryPath2 + Resources.ForwardSash + subject + i.ToString()) > 250)
                                                                        {
                                                                            subject = subject.Substring(0, Math.Min(25, subject.Length));
                                                                        }

                                                                        // Each message is written to a temp .eml file,
                                                                        // reloaded as a MailMessage and passed to the MBOX
                                                                        // writer. The temp file is deleted only after a
                                                                        // successful write.
                                                                        string tempEmlPath = tempPath + Resources.ForwardSash + subject + i + Resources.eml;
                                                                        msg.Save(tempEmlPath, Aspose.Email.SaveOptions.DefaultEml);


                                                                        try
                                                                        {

                                                                            // The existence check guards against a save that
                                                                            // returned without producing a file.
                                                                            if (File.Exists(tempEmlPath))
                                                                            {
                                                                                MailMessage mailMessage = MailMessage.Load(tempEmlPath);

                                                                                // Whichever writer is current receives the message:
                                                                                // the store-wide one in single-file mode, or this
                                                                                // folder's one otherwise.
                                                                                mboxWriter.WriteMessage(mailMessage);
                                                                                File.Delete(tempEmlPath);
                                                                            }

                                                                        }
                                                                        catch
                                                                        {
                                                                        }
                                                                    }
                                                                    // Progress and status are updated for every
                                                                    // extracted item, including skipped ones.
                                                                    if (StatusLabel.InvokeRequired)
                                                                    {
                                                                        Invoke(new MethodInvoker(delegate
                                                                        {

                                                                            // i reaches at most counter, one below the maximum
                                                                            // set for this folder.
                                                                            ExportProgress.Value = i;
                                                                            if (msg.Subject != null)
                                                                                StatusLabel.Text = Resources.MessageCount + i + Resources.MessageCountOutOf + counter + Resources.Subject + msg.Subject + Resources.EndBracket;
                                                                        }));
                                                                    }
                                                                    else
                                                                    {
                                                                        // The same update, done directly on the UI thread.
                                                                        ExportProgress.Value = i;
                                                                        if (msg.Subject != null)
                                                                            StatusLabel.Text = Resources.MessageCount + i + Resources.MessageCountOutOf + counter + Resources.Subject + msg.Subject + Resources.EndBracket;
                                                                    }


                                                                }
                                                                catch
                                                                {
                                                                }


                                                            }
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                    // This releases the per-folder MBOX writer. In
                                                    // single-file mode the shared writer stays open
                                                    // until the store is finished.
                                                    if (!radioOneFilePerStore.Checked)
                                                    {
                                                        // Disposal happens even when the folder's loop
                                                        // failed, because the catch above swallows the
                                                        // failure first.
                                                        mboxWriter.Dispose();
                                                    }


                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }

                                    }
                                }
                                else if (selectedFormat == Resources.MaillBOX)
                                {

                                    // This branch renders each mail item into an HTML file of its
                                    // own through BuildMessage, with attachments written out to
                                    // the temp directory.
                                    foreach (clsFolderList folder in FolderList)
                                    {
                                        if (IsNodeChecked(folder.FullPath))
                                        {
                                            try
                                            {

                                                FolderInfo objFolderInfo1;
                                                // The folder is re-fetched by EntryId from this
                                                // run's store.
                                                objFolderInfo1 = sourceStorage.GetFolderById(folder.folderInfo.EntryId);




                                                string directoryPath2 = directoryPath + Resources.ForwardSash + StripDecorations(objFolderInfo1.RetrieveFullPath().ToString());

                                                // Each checked folder gets its own directory under
                                                // the per-store directory, even when empty.
                                                System.IO.Directory.CreateDirectory(directoryPath2);
                                                if (CurrentFolderLink.InvokeRequired)
                                                {
                                                    Invoke(new MethodInvoker(delegate { CurrentFolderLink.Text = Resources.FolderPath; }));
                                                }
                                                else
                                                    CurrentFolderLink.Text = Resources.FolderPath;

                                                // The item headers are read first. Each item is
                                                // extracted inside the loop.
                                                var messageInfoCollection = objFolderInfo1.GetContents();

                                                if (CurrentFolderLink.InvokeRequired)
                                                {
                                                    Invoke(new MethodInvoker(delegate
                                                    {
                                                        // The bar's maximum is reset per folder to the item
                                                        // count plus one.
                                                        ExportProgress.Maximum = messageInfoCollection.Count + 1;
                                                        CurrentFolderLink.Text = Resources.Bracket + objFolderInfo1.RetrieveFullPath().ToString() + Resources.EndBracket;
                                                    }));


                                                }
                                                else
                                                {

                                                    ExportProgress.Maximum = messageInfoCollection.Count + 1;
                                                    CurrentFolderLink.Text = Resources.Bracket + objFolderInfo1.RetrieveFullPath().ToString() + Resources.EndBracket;
                                                }
                                                // Empty folders leave only their directory.
                                                if (messageInfoCollection.Count > 0)
                                                {
                                                    int i = 0;
                                                    int counter = messageInfoCollection.Count;

                                                    foreach (MessageInfo message in messageInfoCollection)
                                                    {
                                                        // A cancel request stops this folder at its next
                                                        // item.
                                                        if (cancelRequested == 1) break;
                                                        if (SoftwareAs != Resources.FreeSoftware)
                                                        {
                                                            // The 30-item cap is checked against items handled
                                                            // so far, since i counts from 1 here.
                                                            if (i > 29)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                        try
                                                        {

                                                            MapiMessage msg = sourceStorage.ExtractMessage(message);
                                                            // Numbering starts at 1, so the first file is named
                                                            // with suffix 1.
                                                            i++;

                                                            bool outsideDateRange = false;
                                                            if (useDateFilterCheck.Checked == true)
                                                            {
                                                                // Items outside the date range are counted but
                                                                // produce no file.
                                                                if (IsWithinRange(msg.DeliveryTime, startDatePicker.Value, endDatePicker.Value) == true)
                                                                {
                                                                    outsideDateRange = false;
                                                                }
                                                                else
                                                                {
                                                                    outsideDateRange = true;
                                                                }
                                                            }

                                                            // Only mail items pass, judged by each message's own
                                                            // class.
                                                            if (outsideDateRange == false && msg.MessageClass.ToLower().Contains(Resources.APPOINTMENT) == false && msg.MessageClass.ToLower().Contains(Resources.CONTACT) == false && msg.MessageClass.ToLower().Contains(Resources.STICKYNOTE) == false && msg.MessageClass.ToLower().Contains(Resources.TASK) == false && msg.MessageClass.ToLower().Contains(Resources.JOURNAL) == false)
                                                            {
                                                                string subject = msg.Subject;
                                                                if (string.IsNullOrEmpty(subject))
                                                                {
                                                                    subject = "";
                                                                }

                                                                subject = subject.Replace(Resources.Slash, "");
                                                                subject = subject.Replace(Resources.LessThan, "");
                                                                subject = subject.Replace(Resources.Greater, "");
                                                                subject = subject.Replace(Resources.Slash, "");
                                                                subject = subject.Replace(Resources.Star, "");
                                                                subject = subject.Replace(Resources.ForwardSash, "");
                                                                subject = subject.Replace(Resources.MessageCountOutOf, "");
                                                                subject = subject.Replace(Resources.Quote, "");
                                                                subject = subject.Replace(Resources.Pipe, "");
                                                                subject = subject.Replace(Resources.Question, "");
                                                                // The same length test and 25-character cut as the
                                                                // other branches.
                                                                if (SafeLength(directoryPath2 + Resources.ForwardSash + subject + i.ToString()) > 250)
                                                                {
                                                                    subject = subject.Substring(0, Math.Min(25, subject.Length));
                                                                }
                                                                // The body and its label are chosen by body type.
                                                                // Plain text gets its own label, and anything that
                                                                // is neither HTML nor plain text is treated as RTF.
                                                                string tempBodyPath = System.IO.Path.GetTempPath();
                                                                string bodyContentType = "";
                                                                string bodyText = "";
                                                                // bodyText and bodyContentType are what BuildMessage
                                                                // receives for the body.
                                                                if (msg.BodyType == BodyContentType.Html)
                                                                {
                                                                    tempBodyPath = tempBodyPath + Resources.html;
                                                                    bodyContentType = Resources.HTMLFormat;

                                                                    // For HTML bodies the HTML text is passed as is.
                                                                    bodyText = msg.BodyHtml;

                                                                }
                                                                else if (msg.BodyType == BodyContentType.PlainText)
                                                                {

                                                                    tempBodyPath = tempBodyPath + Resources.txt;
                                                                    // For plain text the Body property supplies the
                                                                    // text.
                                                                    bodyText = msg.Body;
                                                                    bodyContentType = Resources.body;
                                                                }


                                                                else
                                                                {
                                                                    tempBodyPath = tempBodyPath + Resources.html;
                                                                    bodyContentType = Resources.rtf;
                                                                    // Any other body type passes the RTF text and the
                                                                    // rtf label.
                                                                    bodyText = msg.BodyRtf;
                                                                }

                                                                // Each attachment is written to the temp directory
                                                                // under its own file name. The paths are joined with
                                                                // Resources.DoubleColon for BuildMessage, and
                                                                // attachments that fail to write are left out.
                                                                string attachmentPaths = "";
                                                                // Messages without attachments pass an empty list
                                                                // string.
                                                                if (msg.Attachments.Count > 0)
                                                                {
                                                                    foreach (Aspose.Email.Mapi.MapiAttachment att in msg.Attachments)
                                                                    {
                                                                        try
                                                                        {
                                                                            // Path.GetFileName keeps only the last segment of
                                                                            // the attachment's file name, so every attachment
                                                                            // lands directly in the temp directory.
                                                                            string attPath = System.IO.Path.GetTempPath() + System.IO.Path.GetFileName(att.FileName);
                                                                            ByteArrayToFile(attPath, att.BinaryData);
                                                                            // For example, a.pdf and b.png give the temp path of
                                                                            // a.pdf, DoubleColon, the temp path of b.png,
                                                                            // DoubleColon, with a separator after the last entry
                                                                            // too.
                                                                            attachmentPaths = attachmentPaths + attPath + Resources.DoubleColon;
                                                                        }
                                                                        catch
                                                                        {

                                                                        }
                                                                    }

                                                                }
                                                                // The sender is shown as the name followed by the
                                                                // address in angle brackets. The bracketed part
                                                                // appears only when an address is present.
                                                                string messageSender = msg.SenderName;
                                                                // An empty or null address leaves just the sender's
                                                                // name.
                                                                if (msg.SenderEmailAddress != "" && msg.SenderEmailAddress != null)
                                                                    messageSender = messageSender + Resources.LessThan + msg.SenderEmailAddress + Resources.Greater;
                                                                string emailDisplayTO = "";
                                                                string emailCC = "";
                                                                string emailBCC = "";
                                                                // Recipients are collected into TO, CC and BCC lists
                                                                // by type, each entry ending with
                                                                // Resources.SemiColon. Any other recipient types are
                                                                // ignored.
                                                                foreach (Aspose.Email.Mapi.MapiRecipient recipient in msg.Recipients)
                                                                {
                                                                    // The three tests are independent ifs. Each
                                                                    // recipient has one type, so it lands in at most one
                                                                    // list.
                                                                    if (recipient.RecipientType == Aspose.Email.Mapi.MapiRecipientType.MAPI_TO)
                                                                    {
                                                                        // Each entry is the display name followed by the
                                                                        // address between LessThan and Greater, then
                                                                        // SemiColon.
                                                                        emailDisplayTO =
                                                                            emailDisplayTO + recipient.DisplayName + Resources.LessThan + recipient.EmailAddress + Resources.Greater + Resources.SemiColon;

                                                                    }
                                                                    if (recipient.RecipientType == Aspose.Email.Mapi.MapiRecipientType.MAPI_CC)
                                                                    {
                                                                        emailCC =
                                                                            emailCC + recipient.DisplayName + Resources.LessThan + recipient.EmailAddress + Resources.Greater + Resources.SemiColon;
                                                                    }
                                                                    if (recipient.RecipientType == Aspose.Email.Mapi.MapiRecipientType.MAPI_BCC)
                                                                    {
                                                                        emailBCC =
                                                                            emailBCC + recipient.DisplayName + Resources.LessThan + recipient.EmailAddress + Resources.Greater + Resources.SemiColon;

                                                                    }
                                                                }
                                                                // BuildMessage renders headers, body, sender,
                                                                // recipients, date and attachment list into one
                                                                // .html file per message.
                                                                string messageFilePath = directoryPath2 + Resources.ForwardSash + subject + i + ".html";
                                                                // The raw msg.Subject is passed for display, while
                                                                // the cleaned subject is used only in the file name.
                                                                // DeliveryTime.ToString follows the current
                                                                // culture's date format.
                                                                BuildMessage(messageFilePath, msg.Headers.ToString(), bodyText, bodyContentType, attachmentPaths, messageSender, emailDisplayTO, emailCC, emailBCC, msg.DeliveryTime.ToString(), msg.Subject);
                                                            }
                                                            // Progress and status are updated for every
                                                            // extracted item, including skipped ones.
                                                            if (StatusLabel.InvokeRequired)
                                                            {
                                                                Invoke(new MethodInvoker(delegate
                                                                {
                                                                    // i reaches at most counter, within the folder's
                                                                    // maximum of counter plus one.
                                                                    ExportProgress.Value = i;
                                                                    if (msg.Subject != null)
                                                                        StatusLabel.Text = Resources.MessageCount + i + Resources.MessageCountOutOf + counter + Resources.Subject + msg.Subject + Resources.EndBracket;
                                                                }));
                                                            }
                                                            else
                                                            {
                                                                // The same update, done directly on the UI thread.
                                                                ExportProgress.Value = i;
                                                                if (msg.Subject != null)
                                                                    StatusLabel.Text = Resources.MessageCount + i + Resources.MessageCountOutOf + counter + Resources.Subject + msg.Subject + Resources.EndBracket;
                                                            }


                                                        }
                                                        catch
                                                        {
                                                        }


                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }


                                    }
                                }
                                else if (selectedFormat == Resources.HTMLFormat)
                                {
                                    // This branch saves each mail item straight to HTML with the
                                    // library's default HTML options, without the attachment and
                                    // recipient handling of the previous branch.
                                    foreach (clsFolderList folder in FolderList)
                                    {
                                        if (IsNodeChecked(folder.FullPath))
                                        {
                                            try
                                            {

                                                FolderInfo objFolderInfo1;
                                                // The folder is re-fetched by EntryId from this
                                                // run's store.
                                                objFolderInfo1 = sourceStorage.GetFolderById(folder.folderInfo.EntryId);




                                                string directoryPath2 = directoryPath + Resources.ForwardSash + StripDecorations(objFolderInfo1.RetrieveFullPath().ToString());

                                                // Each checked folder gets its own directory, even
                                                // when it has no items.
                                                System.IO.Directory.CreateDirectory(directoryPath2);
                                                if (CurrentFolderLink.InvokeRequired)
                                                {
                                                    Invoke(new MethodInvoker(delegate { CurrentFolderLink.Text = Resources.FolderPath; }));
                                                }
                                                else
                                                    CurrentFolderLink.Text = Resources.FolderPath;

                                                // Headers are listed first, and items are extracted
                                                // one by one in the loop.
                                                var messageInfoCollection = objFolderInfo1.GetContents();

                                                if (CurrentFolderLink.InvokeRequired)
                                                {
                                                    Invoke(new MethodInvoker(delegate
                                                    {
                                                        // The bar's maximum is reset per folder.
                                                        ExportProgress.Maximum = messageInfoCollection.Count + 1;
                                                        CurrentFolderLink.Text = Resources.Bracket + objFolderInfo1.RetrieveFullPath().ToString() + Resources.EndBracket;
                                                    }));


                                                }
                                                else
                                                {

                                                    ExportProgress.Maximum = messageInfoCollection.Count + 1;
                                                    CurrentFolderLink.Text = Resources.Bracket + objFolderInfo1.RetrieveFullPath().ToString() + Resources.EndBracket;
                                                }


                                                // Empty folders leave only their directory.
                                                if (messageInfoCollection.Count > 0)
                                                {
                                                    int i = 0;
                                                    int counter = messageInfoCollection.Count;

                                                    foreach (MessageInfo message in messageInfoCollection)
                                                    {
                                                        // A cancel request stops this folder at its next
                                                        // item.
                                                        if (cancelRequested == 1) break;
                                                        if (SoftwareAs != Resources.FreeSoftware)
                                                        {
                                                            // The same 30-item cap applies, checked against
                                                            // items handled so far.
                                                            if (i > 29)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                        try
                                                        {

                                                            MapiMessage msg = sourceStorage.ExtractMessage(message);
                                                            // Counting starts at 1 for the first item of the
                                                            // folder.
                                                            i++;

                                                            bool outsideDateRange = false;
                                                            if (useDateFilterCheck.Checked == true)
                                                            {
                                                                // Items outside the range are counted but not saved.
                                                                if (IsWithinRange(msg.DeliveryTime, startDatePicker.Value, endDatePicker.Value) == true)
                                                                {
                                                                    outsideDateRange = false;
                                                                }
                                                                else
                                                                {
                                                                    outsideDateRange = true;
                                                                }
                                                            }

                                                            // Only items whose own message class is not one of
                                                            // the excluded kinds are saved.
                                                            if (outsideDateRange == false && msg.MessageClass.ToLower().Contains(Resources.APPOINTMENT) == false && msg.MessageClass.ToLower().Contains(Resources.CONTACT) == false && msg.MessageClass.ToLower().Contains(Resources.STICKYNOTE) == false && msg.MessageClass.ToLower().Contains(Resources.TASK) == false && msg.MessageClass.ToLower().Contains(Resources.JOURNAL) == false)
                                                            {
                                                                string subject = msg.Subject;
                                                                if (string.IsNullOrEmpty(subject))
                                                                {
                                                                    subject = "";
                                                                }

                                                                subject = subject.Replace(Resources.Slash, "");
                                                                subject = subject.Replace(Resources.LessThan, "");
                                                                subject = subject.Replace(Resources.Greater, "");
                                                                subject = subject.Replace(Resources.Slash, "");
                                                                subject = subject.Replace(Resources.Star, "");
                                                                subject = subject.Replace(Resources.ForwardSash, "");
                                                                subject = subject.Replace(Resources.MessageCountOutOf, "");
                                                                subject = subject.Replace(Resources.Quote, "");
                                                                subject = subject.Replace(Resources.Pipe, "");
                                                                subject = subject.Replace(Resources.Question, "");
                                                                // The same length test and 25-character cut as the
                                                                // other branches.
                                                                if (SafeLength(directoryPath2 + Resources.ForwardSash + subject + i.ToString()) > 250)
                                                                {
                                                                    subject = subject.Substring(0, Math.Min(25, subject.Length));
                                                                }
                                                                // Plain HTML output saves each mail item directly
                                                                // through the library's HTML save options.
                                                                msg.Save(directoryPath2 + Resources.ForwardSash + subject + i + Resources.htmlExtension, Aspose.Email.SaveOptions.DefaultHtml);


                                                            }
                                                            // Progress and status are updated for every
                                                            // extracted item.
                                                            if (StatusLabel.InvokeRequired)
                                                            {
                                                                Invoke(new MethodInvoker(delegate
                                                                {

                                                                    // i reaches at most counter, within the folder's
                                                                    // maximum.
                                                                    ExportProgress.Value = i;
                                                                    if (msg.Subject != null)
                                                                        StatusLabel.Text = Resources.MessageCount + i + Resources.MessageCountOutOf + counter + Resources.Subject + msg.Subject + Resources.EndBracket;
                                                                }));
                                                            }
                                                            else
                                                            {
                                                                // The same update, done directly on the UI thread.
                                                                ExportProgress.Value = i;
                                                                if (msg.Subject != null)
                                                                    StatusLabel.Text = Resources.MessageCount + i + Resources.MessageCountOutOf + counter + Resources.Subject + msg.Subject + Resources.EndBracket;
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }


                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }

                                    }

                                }

                            }
                            finally
                            {
                                // The store is disposed before ReleaseStore, so the source file is
                                // closed before the next store is opened.
                                if (objStore != null) objStore.Dispose();
                            }
                            // ReleaseStore runs after disposal and only for stores that were
                            // opened, since it sits inside the FolderList check.
                            ReleaseStore();

                        }


                        // The enhanced format runs the external converter twice. The first pass
                        // builds an intermediate file from the staged .eml directory. The second
                        // turns that file into the final PST, and the intermediate file is deleted
                        // afterwards.
                        if (selectedFormat == Resources.EnhancedOutlookMessage)
                        {
                            // The first pass reads the temp staging directory that holds the
                            // folders of .eml files.
                            string converterInputPath = directoryPathTopLevel;
                            // The first pass writes an intermediate file in outputFolder, named
                            // after the store with the EnhancedPST suffix.
                            string outputFilePath = outputFolder + Resources.ForwardSash + DestinationStoreName + Resources.EnhancedPST;


                            // The converter is expected next to the application's executable,
                            // under the DATACONVERT resource name.
                            string appPath = Application.StartupPath + Resources.BACKSLASH + Resources.DATACONVERT;
                            try
                            {
                                ProcessStartInfo firstPassStartInfo = new ProcessStartInfo();
                                firstPassStartInfo.FileName = appPath;
                                // The arguments are assembled from resource pieces: the output
                                // path first, then the input path, then the ShowMessages piece
                                // followed by "0".
                                firstPassStartInfo.Arguments = Resources.StartQt + outputFilePath + Resources.AppendQt + converterInputPath + Resources.ShowMessages +
                                "0" + Resources.EndQt;
                                // The converter runs without a visible window, so the progress
                                // display here is the only feedback.
                                firstPassStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                // If the executable cannot be started, the exception is swallowed.
                                // The staging cleanup and second pass below still run.
                                Process converterProcess = Process.Start(firstPassStartInfo);
                                // Each pass waits for the converter to exit, because the next step
                                // reads or deletes the converter's input and output.
                                converterProcess.WaitForExit();
                            }
                            catch
                            {
                            }

                            try
                            {
                                // The staged .eml files are removed after the first pass whether
                                // or not it succeeded.
                                RecursiveDelete(new DirectoryInfo(converterInputPath));
                            }
                            catch
                            {
                            }

                            try
                            {
                                // The second pass takes the first pass's output as its input. It
                                // runs only if that file was actually produced.
                                converterInputPath = outputFilePath;
                                if (File.Exists(converterInputPath))
                                {
                                    // The final file sits next to the intermediate one and uses
                                    // the MicrosoftPST suffix.
                                    outputFilePath = outputFolder + Resources.ForwardSash + DestinationStoreName + Resources.MicrosoftPST;

                                    ProcessStartInfo secondPassStartInfo = new ProcessStartInfo();
                                    secondPassStartInfo.FileName = appPath;
                                    secondPassStartInfo.Arguments = Resources.StartQt + outputFilePath + Resources.AppendQt + converterInputPath + Resources.ShowMessages +
                                    "0" + Resources.EndQt;
                                    secondPassStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                    // If the second pass fails to start, the catch skips the
                                    // deletion, so the intermediate file stays in outputFolder.
                                    Process converterProcess = Process.Start(secondPassStartInfo);
                                    converterProcess.WaitForExit();
                                    // The intermediate file is removed only after the second
                                    // converter process has exited.
                                    File.Delete(converterInputPath);
                                }
                            }
                            catch
                            {
                            }
                        }
                        // The single-file writers opened at the start of the store are closed
                        // here, so each store's combined file is complete before the next store
                        // begins.
                        try
                        {
                            // Closing flushes the StreamWriter, so the combined vCard file is
                            // complete on disk.
                            if ((selectedFormat == ".vcf") && radioOneFilePerStore.Checked)
                            {
                                // The same textWriter field serves both .vcf and .ics, and only
                                // one of these two tests can match.
                                textWriter.Close();
                            }
                            if (selectedFormat == ".ics" && radioOneFilePerStore.Checked)
                            {
                                textWriter.Close();
                            }
                            if (selectedFormat == Resources.MozillaThunderBirdMailbox && radioOneFilePerStore.Checked)
                            {
                                // The store-wide MBOX writer is disposed only in single-file mode.
                                // In per-folder mode each folder disposed its own writer.
                                mboxWriter.Dispose();
                            }
                        }
                        catch
                        {
                        }

                    }
                    // When all stores are done, the controls are re-enabled and the progress
                    // display is reset. A completion message is shown and the output folder is
                    // opened in the shell.
                    if (InvokeRequired)
                    {
                        // Invoke waits until the dialog's message box is dismissed and the folder
                        // has been opened before the worker returns.
                        Invoke(new MethodInvoker(delegate
                        {
                            // This unlocks the same controls that were disabled at the start of
                            // the run.
                            OptionsGroup.Enabled = true;

                            ExportButton.Enabled = true;
                            SelectionGroup.Enabled = true;
                            folderTree.Enabled = true;
                            DateFilterGroup.Enabled = true;
                            ExportOptionsList.Enabled = true;
                            // Progress is reset so the next run starts from an empty bar.
                            ExportProgress.Value = 0;
                            CurrentFolderLink.Text = "";
                            ProgressPanel.Visible = false;
                            LoadingSpinner.Active = false;
                            // The button caption is reloaded by name through the resource manager.
                            ExportButton.Text = Resources.ResourceManager.GetString("Fetch");
                            StatusLabel.Text = Resources.CompleteAndSaved;
                            // The completion text appears both in the status label and in a
                            // message box titled with the product title.
                            MessageBox.Show(Resources.CompleteAndSaved, ProductInfo.pd_title);
                            Process.Start(outputFolder);
                        }));


                    }
                    else
                    {

                        // The same reset and completion steps, done directly when running on the
                        // UI thread.
                        OptionsGroup.Enabled = true;

                        ExportButton.Enabled = true;
                        SelectionGroup.Enabled = true;
                        folderTree.Enabled = true;
                        DateFilterGroup.Enabled = true;
                        ExportOptionsList.Enabled = true;
                        ExportProgress.Value = 0;
                        CurrentFolderLink.Text = "";
                        ProgressPanel.Visible = false;
                        LoadingSpinner.Active = false;
                        ExportButton.Text = Resources.ResourceManager.GetString("Fetch");
                        StatusLabel.Text = Resources.CompleteAndSaved;
                        MessageBox.Show(Resources.CompleteAndSaved, ProductInfo.pd_title);
                        Process.Start(outputFolder);

                    }
                }
                catch (Exception ex)
                {
                    // A failure that ends the run early closes the single-file writers and, while
                    // the controls are still locked, unlocks them and says why.
                    if (mboxWriter != null) mboxWriter.Dispose();
                    // A textWriter left from an earlier store or format is closed here too. The
                    // run is over, so nothing writes to it afterwards.
                    if (textWriter != null) textWriter.Close();
                    // Invoke is used without checking InvokeRequired. When already on the UI
                    // thread it runs the delegate directly.
                    Invoke(new MethodInvoker(delegate
                    {
                        // ExportButton being disabled shows the lock from the start is still in
                        // place. If the failure came from the completion step itself, such as
                        // opening the output folder, the button is already enabled and no second
                        // message appears.
                        if (!ExportButton.Enabled)
                        {
                            OptionsGroup.Enabled = true;
                            ExportButton.Enabled = true;
                            SelectionGroup.Enabled = true;
                            folderTree.Enabled = true;
                            DateFilterGroup.Enabled = true;
                            ExportOptionsList.Enabled = true;
                            ProgressPanel.Visible = false;
                            LoadingSpinner.Active = false;
                            // Only the exception's message text is shown. The progress bar value
                            // and status text are left as they were when the failure happened.
                            MessageBox.Show(ex.Message, ProductInfo.pd_title);
                        }
                    }));
                }

            }

        }

    }
}

using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace AlbeZo
{
	public partial class SaveData : Form
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static string ConvertHtmlToText(string source)
		{
			// Line breaks are flattened first because the later ".*" patterns do not match across
			// newlines. Without this, head, script and style blocks that span lines would survive.
			string result = source.Replace("\r\n", " ").Replace("\n", " ").Replace("\r", "");
			result = Regex.Replace(result, " ( )+", " ");
			// Variants such as "< HEAD lang=x>" are rewritten to a bare <head> so the removal
			// pattern two lines down can find them.
			result = Regex.Replace(result, "<( )*head([^>])*>", "<head>", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "(<( )*(/)( )*head( )*>)", "</head>", RegexOptions.IgnoreCase);
			// Lazy match: each <head> block is dropped up to its own </head>, so text between two
			// blocks stays. The same holds for the script and style removals below.
			result = Regex.Replace(result, "(<head>).*?(</head>)", string.Empty, RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "<( )*script([^>])*>", "<script>", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "(<( )*(/)( )*script( )*>)", "</script>", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "(<script>).*?(</script>)", string.Empty, RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "<( )*style([^>])*>", "<style>", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "(<( )*(/)( )*style( )*>)", "</style>", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "(<style>).*?(</style>)", string.Empty, RegexOptions.IgnoreCase);
			result = Regex.Replace(result, ">( )+", "> ", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "( )+<", " <", RegexOptions.IgnoreCase);
			// Every other tag goes, before the entities below are decoded into text.
			result = Regex.Replace(result, "<[^>]*>", string.Empty, RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&nbsp;", "\u00a0", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&ldquo;", "\u201c", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&frac14;", "\u00bc", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&frac12;", "\u00bd", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&apos;", "'", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&frac34;", "\u00be", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&copy;", "\u00a9", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&reg;", "\u00ae", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&times;", "\u00d7", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&divide;", "\u00f7", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&gt;", ">", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "\u00ae", "\u00ae", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "\u00d7", "\u00d7", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&lt;", "<", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&rsquo;", "’", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&#39;", "'", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&lsquo;", "‘", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&trade;", "™", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&quot;", "\"", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&raquo;", "»", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&frasl;", "/", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "&laquo;", "«", RegexOptions.IgnoreCase);
			string breakRun = "\r\r\r";
			string tabRun = "\t\t\t\t\t";
			// Each pass shortens the current run of line breaks to two and the current run of tabs
			// to four, then lengthens both runs by one. The string length can change inside the
			// loop, so the bound is reread every pass.
			for (int i = 0; i < result.Length; i++)
			{
				result = result.Replace(breakRun, "\r\r");
				result = result.Replace(tabRun, "\t\t\t\t");
				breakRun += "\r";
				tabRun += "\t";
			}
			return result;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string RemoveSpecialCharacters(string str)
        {
            // Keeps only ASCII letters, digits, underscore and dot. An input made only of other
            // characters yields an empty string.
            return Regex.Replace(str, "[^a-zA-Z0-9_.]+", "", RegexOptions.Compiled);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private string DecodeBase64(string encodedText)
		{
			// Throws FormatException if the input is not valid Base64.
			return Encoding.UTF8.GetString(Convert.FromBase64String(encodedText));
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetFirstItemText(object selectedItem)
		{
			// A null item yields an empty string. Any other item must be an object[] with at least
			// one element.
			if (selectedItem == null)
			{
				return string.Empty;
			}
			return ((object[])selectedItem)[0].ToString();
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public TreeNode GetNodeFromPath(TreeNodeCollection nodes, string path)
		{
			TreeNode result = null;
			// Depth-first search. It returns the first node whose FullPath equals path, or null if
			// none does. FullPath is built with the TreeView's PathSeparator, so path must use the
			// same separator.
			foreach (TreeNode treeNode in nodes)
			{
				if (treeNode.FullPath == path)
				{
					result = treeNode;
					break;
				}
				if (treeNode.Nodes.Count > 0)
				{
					result = this.GetNodeFromPath(treeNode.Nodes, path);
				}
				if (result != null)
				{
					break;
				}
			}
			return result;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBrowseClick(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			DialogResult dialogResult = folderBrowserDialog.ShowDialog();
			if (dialogResult == DialogResult.OK)
			{
				this.outputFolder = folderBrowserDialog.SelectedPath;
				// The new subfolder is named from the current time in the current culture's
				// format. Slashes, colons and backslashes are removed and spaces become
				// underscores, so the name is a legal folder name.
				string dateStamp = DateTime.Now.ToString();
				dateStamp = dateStamp.Replace("/", "");
				dateStamp = dateStamp.Replace(":", "");
				dateStamp = dateStamp.Replace("\\", "");
				dateStamp = dateStamp.Replace(" ", "_");
				dateStamp = dateStamp.Replace(" ", "_");
				// The path ends with a separator, and callers append "\\" again.
				// Directory.CreateDirectory does nothing if the folder already exists.
				this.outputFolder = this.outputFolder + "\\" + dateStamp + "\\";
				Directory.CreateDirectory(this.outputFolder);
				this.destinationTextBox.Text = this.outputFolder;
			}
			folderBrowserDialog.Dispose();
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public string getPSTPath(string pstName)
		{
			if (numberFilesCheckBox.Checked)
			{
				storeFileName = DestinationStoreName;
				storeFileName = storeFileName.Replace("NewPST_", "");
				storeFileName = storeFileName.Replace("FromSubFolder_", "");
				// With numbering on, the prefixes are stripped and a counter is appended. For
				// example, "NewPST_Inbox" with fileCounter 3 becomes "Inbox_3", giving
				// "Inbox_3.mbox" below, and the counter moves to 4.
				storeFileName = storeFileName + "_" + fileCounter.ToString();
				fileCounter++;
			}
			else
			{
				storeFileName = DestinationStoreName;
			}
			string path = outputFolder + "\\" + storeFileName + ".mbox";
			// If the file already exists, a timestamp with separators and spaces removed is
			// appended so nothing is overwritten. The stamp depends on the current culture's date
			// format.
			if (File.Exists(path))
			{
				string dateStamp = DateTime.Now.ToString();
				dateStamp = dateStamp.Replace(":", "");
				dateStamp = dateStamp.Replace("\\", "");
				dateStamp = dateStamp.Replace(" ", "");
				dateStamp = dateStamp.Replace("/", "");
				path = outputFolder + "\\" + storeFileName + dateStamp + ".mbox";
			}
			// pstFullPath keeps the last path handed out, so each call replaces it.
			pstFullPath = path;
			return path;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void OnExitConfirmClick(object sender, EventArgs e)
		{
			DialogResult dialogResult = MessageBox.Show("If you cancel now then unwanted file will be created in your selected folder.\r\n To avoid this click on 'Yes' and Cancel the operation", ProductInfo.pd_title, MessageBoxButtons.YesNo);
			if (dialogResult == DialogResult.Yes)
			{
				// The flag, which the conversion reads before each item, is set before the worker
				// thread is touched and before the form closes. Any error while ending the thread is
				// swallowed so the close still happens.
				cancelRequested = 1;
				try
				{
					if (this.workerThread.ThreadState.ToString() == ThreadState.Running.ToString() && this.workerThread != null)
					{
						this.workerThread.Abort();
						this.workerThreadStart = null;
					}
				}
				catch
				{
				}
				base.Close();
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void StopWorkerOnFormClosing(object sender, FormClosingEventArgs e)
		{
			// A running conversion stops before its next item.
			cancelRequested = 1;
			try
			{
				if (this.workerThread.ThreadState.ToString() == ThreadState.Running.ToString() && this.workerThread != null)
				{
					this.workerThread.Abort();
					this.workerThreadStart = null;
				}
			}
			catch
			{
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		private int GetFolderImageIndex(string folderName, string containerClass)
		{
			int result = 0;
			// Branches are tested in order and the first match wins. A containerClass containing
			// ".msg" gets 2 unless an earlier folderName value matched or folderName names the 2007+
			// format.
			if (folderName == this.ProductName)
			{
				result = 0;
			}
			else if (folderName == "IMAP" || folderName == "Gmailc#")
			{
				result = 3;
			}
			else if (folderName == "PST" || folderName == ".msg")
			{
				result = 10;
			}
			else if (folderName == "MBOX")
			{
				result = 9;
			}
			else if (folderName == "EML")
			{
				result = 7;
			}
			else if (folderName == "HTML")
			{
				result = 5;
			}
			else if (folderName == "EMLX")
			{
				result = 10;
			}
			else if (folderName == ".msg(ASCII)")
			{
				result = 4;
			}
			else if (folderName == "MS MSG(2005 ,2003,2002)" || (folderName != "MS MSG(2007 ,2010 ,2013,2016)" && (containerClass.Contains(".msg") || containerClass.Contains(".MSG"))))
			{
				result = 2;
			}
			else if (folderName == "MS MSG(2007 ,2010 ,2013,2016)" || containerClass.Contains(".msg") || containerClass.Contains(".MSG"))
			{
				result = 1;
			}
			else if (folderName == "Lotus Notes (NSF)" || containerClass.Contains(".nsf") || containerClass.Contains(".NSF"))
			{
				result = 8;
			}
			else if (folderName == "OLM(Mac Outlook)" || containerClass.Contains(".olm") || containerClass.Contains(".OLM"))
			{
				result = 6;
			}
			else if (folderName == "DataFile")
			{
				result = 10;
			}
			else if (folderName == "CSV files From Lotus Notes" || folderName == "Outlook CSV" || folderName == "CSV" || containerClass.Contains(".csv") || containerClass.Contains(".CSV"))
			{
				result = 9;
			}
			else if (folderName == "vCard")
			{
				result = 10;
			}
			else if (folderName == "Exchange Server")
			{
				result = 10;
			}
			else if (folderName == "Microsoft Office365")
			{
				result = 10;
			}
			else
			{
				result = 10;
			}
			return result;
		}
	}
}

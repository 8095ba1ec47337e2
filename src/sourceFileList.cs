/*
 * Holds a file path, file name and a list of clsFolderList.
 */
using System.Collections.Generic;

namespace AlbeZo
{
    public class sourceFileList
    {
        public string FilePath { get; set; }

        public string FileName { get; set; }

        public List<clsFolderList> FolderList { get; set; }
    }
}

using Aspose.Email.Storage.Pst;

namespace AlbeZo
{
    /// <summary>
    /// One folder of a loaded file. FullPath is the file's path followed by the folder names,
    /// joined with '\', the form SaveData's tree builds its nodes from and compares them with.
    /// </summary>
    public class clsFolderList
    {
        public string FullPath { get; set; }

        public FolderInfo folderInfo { get; set; }
    }
}

// Stand-in for FileBrowser and ShellDll, an outside Windows shell file browser, written from the
// calls of this repository: a tree of the drives (the root folder on this machine), their folders
// and files, loaded as a node is expanded; each node's Tag is a ShellItem.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ShellDll;

namespace ShellDll
{
    public class ShellItem
    {
        public ShellItem(string FullPath)
        {
            Path = FullPath;
        }

        public string Path { get; private set; }
    }
}

namespace FileBrowser
{
    public class Browser : TreeView
    {
        public Browser()
        {
            string[] Drives = System.IO.Path.DirectorySeparatorChar == '/' ? new[] { "/" } : Directory.GetLogicalDrives();
            foreach (string Drive in Drives)
            {
                this.Nodes.Add(NewNode(Drive, Drive, true));
            }
        }

        private static TreeNode NewNode(string Text, string FullPath, bool IsFolder)
        {
            TreeNode Node = new TreeNode(Text);
            Node.Tag = new ShellItem(FullPath);
            if (IsFolder)
            {
                // A placeholder child lets the folder be expanded; its content is read then.
                Node.Nodes.Add(new TreeNode());
            }
            return Node;
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
            {
                e.Node.Nodes.Clear();
                string Folder = ((ShellItem)e.Node.Tag).Path;
                try
                {
                    foreach (string Child in Directory.GetDirectories(Folder).OrderBy(Name => Name))
                    {
                        e.Node.Nodes.Add(NewNode(Path.GetFileName(Child), Child, true));
                    }
                    foreach (string Child in Directory.GetFiles(Folder).OrderBy(Name => Name))
                    {
                        e.Node.Nodes.Add(NewNode(Path.GetFileName(Child), Child, false));
                    }
                }
                catch (Exception)
                {
                    // A folder that can't be read shows no content.
                }
            }
            base.OnBeforeExpand(e);
        }
    }
}

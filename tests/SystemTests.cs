/*
 * Checks the folder tree loader, the local app-data folder, the closed splash and the About box,
 * each on the UI thread through Ui.Do. Children builds a bare tree node tagged with a folder path,
 * has FolderThread fill it, and returns the texts of the child nodes it added, which the two tree
 * tests compare with folders they make or with system roots.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OBLARIA.App_Code;
using OBLARIA.Forms;
using OBLARIA.UserControls;
using Telerik.WinControls.UI;
using Xunit;

namespace OBLARIA.Tests
{
    /// <summary>The folder tree, the app-data folder, the splash and the About box.</summary>
    public class SystemTests
    {
        /// <summary>The names FolderThread gives a node of this path, as the folder tree loads it.</summary>
        static string[] Children(string path)
        {
            // The child nodes are read straight after Start returns, within the same UI-thread
            // call, so Start must have added them by then.
            return Ui.Do(() =>
            {
                RadTreeNode node = new RadTreeNode("node");
                node.Tag = new TreeViewFolderData(path);
                new FolderThread(new FolderExplorer()).Start(node, false);
                return node.Nodes.Cast<RadTreeNode>().Select(n => n.Text).ToArray();
            });
        }

        [Fact]
        public void FolderTreeListsSubFoldersSortedWithoutHiddenOnes()
        {
            string root = Path.Combine(Path.GetTempPath(), "oblaria-tree-" + Guid.NewGuid().ToString("N"));
            // "c/d" makes c with a subfolder d, so c must still appear once; ".hidden" must be
            // left out, and b and A check the order A, b, c.
            foreach (string dir in new[] { "b", "A", ".hidden", "c/d" })
                Directory.CreateDirectory(Path.Combine(root, dir));
            // A file at the root must not become a child node.
            File.WriteAllText(Path.Combine(root, "photo.jpg"), "");

            Assert.Equal(new[] { "A", "b", "c" }, Children(root));
            Assert.Empty(Children(Path.Combine(root, "A")));
            Directory.Delete(root, true);
        }

        [Fact]
        public void ComputerNodeHoldsTheMachineRootWhoseFoldersAreListed()
        {
            // The computer node's path must list the root "/", and the root must list tmp, so this
            // test expects a Unix file layout.
            Assert.Contains("/", Children(DllSupport.GetSpecialFolder(CSIDL.CSIDL_DRIVES).path));
            Assert.Contains("tmp", Children("/"));
        }

        [Fact]
        public void AppDataFolderIsMadeUnderLocalAppData()
        {
            FormMain main = Ui.Main;
            string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // The expected path is joined with a backslash, not Path.Combine, so it pins the exact
            // string the form stores.
            Assert.Equal(local + "\\OBLARIA", FormMain.pathAppData);
            Assert.True(Directory.Exists(FormMain.pathAppData));
        }

        [Fact]
        public void SplashGoesAndHelpAboutShowsNameAndVersion()
        {
            FormMain main = Ui.Main;
            Ui.Do(() =>
            {
                Assert.Empty(Application.OpenForms.OfType<SplashForm>());
                // A menu item tagged About, handed to the view's context handler, opens the About
                // box without blocking, so OpenForms already holds it here.
                main.cView.ContextClick(new RadMenuItem { Tag = ActionType.About }, EventArgs.Empty);
                FormAbout about = Application.OpenForms.OfType<FormAbout>().Single();
                Assert.True(about.Visible);
                string text = string.Join("|", about.Controls.Cast<Control>().SelectMany(Texts));
                Assert.Contains(Properties.Resources.BradavikPhotoCollageMaker, text);
                Assert.Contains("Version 1.0.0.0", text);
                about.Close();
                Assert.False(about.Visible);
            });
        }

        /// <summary>
        /// Takes a control's own Text first, then its children's depth first, so text inside nested
        /// panels is searched too.
        /// </summary>
        static string[] Texts(Control c)
        {
            return new[] { c.Text }.Concat(c.Controls.Cast<Control>().SelectMany(Texts)).ToArray();
        }
    }
}

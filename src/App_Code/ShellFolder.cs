namespace OBLARIA.App_Code
{
    /// <summary>
    /// A folder as the shell shows it: its display name and its path. Virtual folders such as the
    /// computer or the network have a "::{guid}" path.
    /// </summary>
    public class ShellFolder
    {
        public string name;
        public string path;

        public ShellFolder(string _name, string _path)
        {
            name = _name;
            path = _path;
        }
    }
}

using OBLARIA.App_Code;
using System;
using mshtml;

namespace OBLARIA.RadMarkupEditor
{
    /// <summary>
    /// An editing command run on the design view's document through execCommand, such as "Bold"
    /// or "JustifyCenter".
    /// </summary>
    public class HtmlCommand
    {
        private readonly string command;
        private readonly IRadMarkupEditor editor;

        public HtmlCommand(string command, IRadMarkupEditor editor)
        {
            this.command = command;
            this.editor = editor;
        }

        protected string Command
        {
            get { return command; }
        }

        protected IRadMarkupEditor Editor
        {
            get { return editor; }
        }

        protected IHTMLDocument2 Document
        {
            get { return editor.DesignViewDomDocument; }
        }

        /// <summary>
        /// Whether the document can run the command in its present state.
        /// </summary>
        protected virtual bool Appropriate
        {
            get { return Document != null && Document.queryCommandEnabled(Command); }
        }

        /// <summary>
        /// Runs the command without a value when it is appropriate; false when it is not.
        /// </summary>
        public bool Execute()
        {
            return Appropriate && Execute(null);
        }

        public virtual bool Execute(object value)
        {
            try
            {
                return Document.execCommand(Command, false, value);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return false;
            }
        }
    }
}

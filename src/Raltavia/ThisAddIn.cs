namespace Raltavia
{
    using Microsoft.Office.Tools;
    using Word = Microsoft.Office.Interop.Word;

    public partial class ThisAddIn
    {
        private CustomTaskPane myCustomTaskPane;

        /// <summary>
        /// Saves the active document and returns its full path.
        /// </summary>
        public string SaveDoc()
        {
            Word.Document doc = this.Application.ActiveDocument;
            doc.Save();
            return doc.FullName;
        }

        /// <summary>
        /// Shows the "Raltavia" task pane with the clause library read from the service.
        /// </summary>
        public void target()
        {
            if (myCustomTaskPane == null)
            {
                myCustomTaskPane = this.CustomTaskPanes.Add(new ClauseLibrary(), "Raltavia");
            }
            ((ClauseLibrary)myCustomTaskPane.Control).LoadClauses();
            myCustomTaskPane.Visible = true;
        }

        public void TaskPaneDisable()
        {
            if (myCustomTaskPane != null)
            {
                myCustomTaskPane.Visible = false;
            }
        }
    }
}

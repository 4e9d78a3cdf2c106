// Stand-in for Word and the VSTO runtime: the add-in base, task panes, the active document, and a
// host program that loads Raltavia.dll as Word does and shows its ribbon, document and task panes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Word = Microsoft.Office.Interop.Word;

namespace Microsoft.Office.Interop.Word
{
    public class Document
    {
        public Document(string fullName)
        {
            FullName = System.IO.Path.GetFullPath(fullName);
            // This stub reads the file as plain text, or starts empty when no such file exists,
            // whereas Word opens a document in its own file format.
            Text = File.Exists(FullName) ? File.ReadAllText(FullName) : "";
        }

        public string FullName { get; }

        /// <summary>The document's text as the user typed it; Save writes it to FullName.</summary>
        public string Text { get; set; }

        /// <summary>
        /// This stub writes Text out as plain text, whereas Word's Save writes the document in its
        /// file format.
        /// </summary>
        public void Save() => File.WriteAllText(FullName, Text);
    }

    public class Application
    {
        /// <summary>
        /// Here it can be set and is null until it is, whereas in Word ActiveDocument is read-only
        /// and throws when no document is open.
        /// </summary>
        public Document ActiveDocument { get; set; }
    }
}

namespace Microsoft.Office.Tools.Word
{
    public class ApplicationFactory
    {
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();
        public RibbonFactory GetRibbonFactory() => ribbonFactory;
    }
}

namespace Microsoft.Office.Tools
{
    public class CustomTaskPane
    {
        private bool visible;

        internal CustomTaskPane(UserControl control, string title)
        {
            Control = control;
            Title = title;
        }

        public UserControl Control { get; }
        public string Title { get; }
        public event EventHandler VisibleChanged;

        public bool Visible
        {
            get => visible;
            set { visible = value; VisibleChanged?.Invoke(this, EventArgs.Empty); }
        }
    }

    public class CustomTaskPaneCollection : List<CustomTaskPane>
    {
        internal event Action<CustomTaskPane> Added;

        public CustomTaskPane Add(UserControl control, string title)
        {
            var pane = new CustomTaskPane(control, title);
            Add(pane);
            Added?.Invoke(pane);
            return pane;
        }
    }

    public class AddInBase : Component
    {
        private readonly IServiceProvider services;

        protected AddInBase(Word.ApplicationFactory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            services = serviceProvider;
        }

        public CustomTaskPaneCollection CustomTaskPanes { get; } = new CustomTaskPaneCollection();
        protected T GetHostItem<T>(Type type, string primaryCookie) => (T)services.GetService(type);
        protected internal virtual void Initialize() { }
    }
}

namespace WordHost
{
    /// <summary>Word with one document open and the add-in loaded.</summary>
    public class Host : IServiceProvider
    {
        private readonly Microsoft.Office.Tools.Word.ApplicationFactory factory = new Microsoft.Office.Tools.Word.ApplicationFactory();

        /// <summary>Opens the document, then loads the add-in as VSTO does: ThisAddIn, its ribbons, their Load.</summary>
        public Host(string document, string addIn = "Raltavia")
        {
            Application.ActiveDocument = new Word.Document(document);
            Type[] types = Assembly.Load(addIn).GetTypes();
            AddIn = (AddInBase)Activator.CreateInstance(types.Single(t => t.IsSubclassOf(typeof(AddInBase))), factory, this);
            AddIn.Initialize();
            foreach (Type ribbon in types.Where(t => t.IsSubclassOf(typeof(RibbonBase))))
                Activator.CreateInstance(ribbon);
            Ribbons.ForEach(r => r.OnLoad());
        }

        public Word.Application Application { get; } = new Word.Application();
        public AddInBase AddIn { get; }
        public List<RibbonBase> Ribbons => factory.GetRibbonFactory().Ribbons;

        public object GetService(Type serviceType) => serviceType == typeof(Word.Application) ? Application : null;

        [STAThread]
        private static void Main(string[] args)
        {
            AppDomain domain = AppDomain.CurrentDomain;
            if (domain.IsDefaultAppDomain())
            {
                // As VSTO does, the add-in runs in an AppDomain of its own configured by its .dll.config.
                var setup = new AppDomainSetup { ApplicationBase = domain.BaseDirectory, ConfigurationFile = Path.Combine(domain.BaseDirectory, "Raltavia.dll.config") };
                AppDomain.CreateDomain("Raltavia", null, setup).ExecuteAssemblyByName(typeof(Host).Assembly.FullName, args);
                return;
            }
            System.Windows.Forms.Application.Run(new Window(new Host(args[0])));
        }
    }

    /// <summary>Word's window: the ribbon's buttons, the document and the add-in's task panes docked right.</summary>
    internal class Window : Form
    {
        public Window(Host host)
        {
            Word.Document document = host.Application.ActiveDocument;
            Text = document.FullName + " - Word";
            Size = new Size(1000, 640);
            var page = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, Text = document.Text };
            page.TextChanged += (s, e) => document.Text = page.Text;
            Controls.Add(page);
            var ribbon = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 100 };
            foreach (RibbonTab tab in host.Ribbons.SelectMany(r => r.Tabs))
                foreach (RibbonGroup group in tab.Groups)
                {
                    ribbon.Controls.Add(new Label { Text = tab.Label + "\n" + group.Label, AutoSize = true });
                    foreach (RibbonButton button in group.Items)
                    {
                        var shown = new Button { Text = button.Label, Image = button.Image, TextImageRelation = TextImageRelation.ImageAboveText, Size = new Size(120, 90) };
                        // Word catches what an add-in's handler throws.
                        shown.Click += (s, e) => { try { button.PerformClick(); } catch (Exception ex) { Console.Error.WriteLine(ex); } };
                        ribbon.Controls.Add(shown);
                    }
                }
            Controls.Add(ribbon);
            host.AddIn.CustomTaskPanes.Added += pane =>
            {
                var box = new GroupBox { Text = pane.Title, Dock = DockStyle.Right, Width = 340, Visible = pane.Visible };
                pane.Control.Dock = DockStyle.Fill;
                box.Controls.Add(pane.Control);
                pane.VisibleChanged += (s, e) => box.Visible = pane.Visible;
                Controls.Add(box);
            };
        }
    }
}

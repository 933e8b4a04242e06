// Stand-in for the maker's Talrenix.PcControls library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Talrenix.PcControls
{
    /// <summary>
    /// Names the product with the version, description, company and copyright of its assembly,
    /// the runtime and system it runs on, and every assembly that is loaded.
    /// </summary>
    public class AboutForm : Form
    {
        /// <param name="product">The name shown.</param>
        /// <param name="assembly">The product's assembly; null for the program's own (entry) assembly.</param>
        public AboutForm(string product, Assembly assembly)
        {
            assembly = assembly ?? Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
            AssemblyName name = assembly.GetName();
            if (string.IsNullOrEmpty(product))
                product = Attribute<AssemblyProductAttribute>(assembly, a => a.Product) ?? name.Name;

            SuspendLayout();
            Text = "About " + product;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(460, 360);

            Label title = new Label();
            title.SetBounds(12, 12, 436, 30);
            title.Font = new Font(Font.FontFamily, 14f, FontStyle.Bold);
            title.Text = product;

            StringBuilder info = new StringBuilder();
            info.AppendLine("Version " + name.Version);
            AppendLine(info, Attribute<AssemblyDescriptionAttribute>(assembly, a => a.Description));
            AppendLine(info, Attribute<AssemblyCompanyAttribute>(assembly, a => a.Company));
            AppendLine(info, Attribute<AssemblyCopyrightAttribute>(assembly, a => a.Copyright));
            Type mono = Type.GetType("Mono.Runtime");
            MethodInfo display = mono == null ? null : mono.GetMethod("GetDisplayName", BindingFlags.NonPublic | BindingFlags.Static);
            info.AppendLine("Runtime: " + (display != null ? "Mono " + display.Invoke(null, null) : ".NET Framework CLR " + Environment.Version));
            info.AppendLine("System: " + Environment.OSVersion + (Environment.Is64BitProcess ? ", 64-bit" : ", 32-bit"));

            Label details = new Label();
            details.SetBounds(12, 48, 436, 100);
            details.Text = info.ToString();

            ListView assemblies = new ListView();
            assemblies.SetBounds(12, 152, 436, 160);
            assemblies.View = View.Details;
            assemblies.FullRowSelect = true;
            assemblies.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            assemblies.Columns.Add("Assembly", 290);
            assemblies.Columns.Add("Version", 120);
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                AssemblyName an = a.GetName();
                assemblies.Items.Add(new ListViewItem(new string[] { an.Name, Convert.ToString(an.Version) }));
            }
            assemblies.Sorting = SortOrder.Ascending;

            Button ok = new Button();
            ok.SetBounds(373, 323, 75, 25);
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;

            Controls.AddRange(new Control[] { title, details, assemblies, ok });
            AcceptButton = ok;
            CancelButton = ok;
            ResumeLayout(false);
        }

        private static string Attribute<T>(Assembly assembly, Func<T, string> value) where T : Attribute
        {
            object[] attributes = assembly.GetCustomAttributes(typeof(T), false);
            string text = attributes.Length == 0 ? null : value((T)attributes[0]);
            return string.IsNullOrEmpty(text) ? null : text;
        }

        private static void AppendLine(StringBuilder sb, string text)
        {
            if (text != null)
                sb.AppendLine(text);
        }
    }
}

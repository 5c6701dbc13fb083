/*
 * Dialog that shows the product name and version taken from the running program's own assembly
 * attributes, and closes with OK.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace M7017MC16_Utility_20200814
{
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();
            // Name and version come from the program's own assembly.
            Assembly assembly = typeof(FormAbout).Assembly;
            labProduct.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            // Version is printed with all of its defined parts, such as 1.0.0.0.
            labVersion.Text = "Version " + assembly.GetName().Version;
        }
    }
}

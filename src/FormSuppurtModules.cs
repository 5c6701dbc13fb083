/*
 * Fixed dialog listing the supported modules and their link types.
 */
using System.Windows.Forms;

namespace M7017MC16_Utility_20200814
{
    public partial class FormSuppurtModules : Form
    {
        public FormSuppurtModules()
        {
            InitializeComponent();
        }
    }
}

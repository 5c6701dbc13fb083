using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace M7017MC16_Utility_20200814
{
    public partial class FormAddNew : Form
    {
        public project project;

        public FormAddNew()
        {
            InitializeComponent();
        }

        private void FormAddNew_Load(object sender, EventArgs e)
        {
            cmbBaud.SelectedIndex = 4;//9600
            cmbParity.SelectedIndex = 0;//N,8,1
            cmbPorts.Items.AddRange(SerialPort.GetPortNames());
            if (cmbPorts.Items.Count > 0)
                cmbPorts.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills FormMain.Device as FormConnect's AddDevice does: the slave as "Slv" and two hex
        /// digits, parity and stop bits as enum names. The line settings follow the item order of
        /// cmbParity, as in FormConnect's search.
        /// </summary>
        private void btAdd_Click(object sender, EventArgs e)
        {
            Parity[] parity = { Parity.None, Parity.None, Parity.Odd, Parity.Even };
            StopBits[] stopBits = { StopBits.One, StopBits.Two, StopBits.One, StopBits.One };
            FormMain.Device[0] = tbName.Text;
            FormMain.Device[1] = cmbPorts.Text;
            FormMain.Device[2] = "Slv" + int.Parse(tbSlave.Text).ToString("X2");
            FormMain.Device[3] = cmbBaud.Text;
            FormMain.Device[4] = parity[cmbParity.SelectedIndex].ToString();
            FormMain.Device[5] = "8";
            FormMain.Device[6] = stopBits[cmbParity.SelectedIndex].ToString();
        }
    }
}

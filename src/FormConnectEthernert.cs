using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace M7017MC16_Utility_20200814
{
    public partial class FormConnectEthernert : Form
    {
        private List<DeviceProperty> listDevice = new List<DeviceProperty>();

        public project project;

        public FormConnectEthernert()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps FormMain's list: a search refills it, and the dialog shows what it holds when it
        /// opens again.
        /// </summary>
        public void SetDeviceList(List<DeviceProperty> list)
        {
            listDevice = list;
        }

        private void FormConnectEthernert_Load(object sender, EventArgs e)
        {
            foreach (DeviceProperty devP in listDevice)
                cbEthDev.Items.Add(devP.Name + " (" + devP.IP + ")");
        }

        private void cbEthDev_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Single choice, as in FormConnect: checking one item unchecks the others.
            if (e.NewValue == CheckState.Checked)
            {
                foreach (int index in cbEthDev.CheckedIndices.Cast<int>().ToArray())
                    cbEthDev.SetItemCheckState(index, CheckState.Unchecked);
            }
        }

        /// <summary>
        /// Tries Modbus TCP port 502 at each address from the first to the last, and asks each
        /// module that answers for its name.
        /// </summary>
        private void btSearch_Click(object sender, EventArgs e)
        {
            cbEthDev.Items.Clear();
            cbEthDev.SelectionMode = SelectionMode.One;
            listDevice.Clear();
            int timeout = int.Parse(txtTimeout.Text);
            uint ipStart = ToNumber(IPAddress.Parse(tbIPStart.Text));
            uint ipEnd = ToNumber(IPAddress.Parse(tbIPEnd.Text));
            // The second test stops the walk at 255.255.255.255 instead of wrapping to 0.0.0.0.
            for (uint ip = ipStart; ip <= ipEnd && ip >= ipStart; ip++)
            {
                string address = new IPAddress(new byte[] { (byte)(ip >> 24), (byte)(ip >> 16), (byte)(ip >> 8), (byte)ip }).ToString();
                string name = ReadModuleName(address, timeout);
                if (name != null)
                {
                    cbEthDev.Items.Add(name + " (" + address + ")");
                    cbEthDev.SetItemChecked(cbEthDev.Items.Count - 1, true);

                    DeviceProperty devP = new DeviceProperty();
                    devP.Name = name;
                    devP.MAC = "-";
                    devP.Mask = "-";
                    devP.IP = address;
                    devP.Gateway = "TCP";
                    devP.Alias = "-";
                    devP.COMPort = "-";
                    listDevice.Add(devP);
                }
                Application.DoEvents();
            }
            if (cbEthDev.Items.Count == 0)
            {
                cbEthDev.Items.Add("No New Device");
                // Stops the placeholder text from being selected.
                cbEthDev.SelectionMode = SelectionMode.None;
            }
        }

        private static uint ToNumber(IPAddress address)
        {
            byte[] b = address.GetAddressBytes();
            return (uint)(b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]);
        }

        /// <summary>
        /// Modbus function 17 (Report Server ID) to unit 1; the reply's data is the module name in
        /// ASCII. Returns null when nothing answers within the timeout.
        /// </summary>
        private static string ReadModuleName(string address, int timeout)
        {
            using (TcpClient client = new TcpClient())
            {
                try
                {
                    if (!client.ConnectAsync(address, 502).Wait(timeout))
                        return null;
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = timeout;
                    byte[] request = { 0, 1, 0, 0, 0, 2, 1, 17 };
                    stream.Write(request, 0, request.Length);
                    // The MBAP header, the function and the byte count come first, then the data.
                    byte[] reply = new byte[9 + 255];
                    int length = 0;
                    while (length < 9 || length < 9 + reply[8])
                    {
                        int n = stream.Read(reply, length, (length < 9 ? 9 : 9 + reply[8]) - length);
                        if (n <= 0)
                            return null;
                        length += n;
                    }
                    if (reply[7] != 17)
                        return null;
                    return Encoding.ASCII.GetString(reply, 9, reply[8]);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(address + ": " + ex.Message);
                    return null;
                }
            }
        }

        /// <summary>
        /// Hands the checked module to FormMain: [0] name, [1] "TCP", [2] IP address.
        /// </summary>
        private void btAdd_Click(object sender, EventArgs e)
        {
            if (cbEthDev.CheckedIndices.Count > 0)
            {
                DeviceProperty devP = listDevice[cbEthDev.CheckedIndices[0]];
                FormMain.Device[0] = devP.Name;
                FormMain.Device[1] = devP.Gateway;
                FormMain.Device[2] = devP.IP;
            }
        }
    }
}

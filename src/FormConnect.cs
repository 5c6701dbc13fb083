/*
 * Finds DCON modules on a serial port and hands the chosen one to FormMain. On load, each port
 * name is opened and closed once, and only the ports that open are listed. Search opens the chosen
 * port with the selected baud rate, framing and timeout. It then sends a 0x46 0x00 query with a
 * Modbus CRC to each slave address in the range. Each reply containing "46-00-00" triggers a 0x46
 * 0x20 firmware query and adds both a checked-list item and a DeviceProperty. Connect parses the
 * checked item's text, matches it to a stored entry by its MAC string, and copies that entry's
 * settings into FormMain.Device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.IO.Ports;
using System.Threading;

namespace M7017MC16_Utility_20200814
{
    public partial class FormConnect : Form
    {
      //---Native API: GetTickCount----/
      [System.Runtime.InteropServices.DllImport("kernel32.dll")]
      public static extern UInt32 GetTickCount();
     
      /// <summary>
      /// Holds one entry per module found by the last search, in the order its item was added to
      /// cbCOMDev; btAdd_Click looks entries up here by MAC.
      /// </summary>
      private List<DeviceProperty> listSearchedDev = new List<DeviceProperty>();
      private List<DeviceProperty> listSearchedDevM = new List<DeviceProperty>();
      private List<DeviceProperty> listDevice;

    public project project;

    private int slaveStartSearch;
      private int slaveEndSearch;
      private uint t1 = 0;            //---Initial variable for time mark---//
      private uint t2 = 0;            //---Initial variable for time mark---//
      /// <summary>
      /// Set from txtTimeout in btSearch_Click before any command is sent; sendByteCommandToCOM
      /// compares it with a GetTickCount difference, so it is in milliseconds.
      /// </summary>
      private int cmdTimeout;         //---Time out for command set---//

      public FormConnect()
        {
            InitializeComponent();
        }

        private void cbCOMDevice_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Makes the checked list single-choice. ItemCheck fires before the new state applies, so
        /// every other checked item is cleared first and the clicked item becomes checked
        /// afterwards. ToArray copies the indices because unchecking changes CheckedIndices during
        /// the loop; the nested ItemCheck calls carry NewValue Unchecked and skip this branch.
        /// </summary>
        private void cbCOMDevice_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Checked)
            {
                foreach (var index in cbCOMDev.CheckedIndices.Cast<int>().ToArray())
                {
                    cbCOMDev.SetItemCheckState(index, CheckState.Unchecked);
                }
            }
        }
      private void btSearch_Click(object sender, EventArgs e)
      {
        // With no usable port listed there is nothing to search.
        if (cmbPorts.SelectedIndex < 0) return;
        // Each search starts from an empty list and result set, and the port is closed because
        // PortName cannot be changed while it is open.
        cbCOMDev.Items.Clear();
        cbCOMDev.SelectionMode = SelectionMode.One;
        listSearchedDev.Clear();
        if (comPort.IsOpen) comPort.Close();
        //------------------------------------------------//
        comPort.BaudRate = int.Parse(cmbBaud.Items[cmbBaud.SelectedIndex].ToString());
        // Indexes follow the cmbParity item order; any other index, including -1, takes the last
        // branch.
        if (cmbParity.SelectedIndex == 0) //N,8,1
        {
          comPort.Parity = Parity.None;
          comPort.StopBits = StopBits.One;
          comPort.DataBits = 8;
        }
        else if (cmbParity.SelectedIndex == 1) //N,8,2
        {
          comPort.Parity = Parity.None;
          comPort.StopBits = StopBits.Two;
          comPort.DataBits = 8;
        }
        else if (cmbParity.SelectedIndex == 2) //O,8,1
        {
          comPort.Parity = Parity.Odd;
          comPort.StopBits = StopBits.One;
          comPort.DataBits = 8;
        }
        else //E,8,1
        {
          comPort.Parity = Parity.Even;
          comPort.StopBits = StopBits.One;
          comPort.DataBits = 8;
        }

        comPort.ReadTimeout = int.Parse(txtTimeout.Text);
        comPort.PortName = cmbPorts.Items[cmbPorts.SelectedIndex].ToString();
        // Text that is not a number makes int.Parse throw here, before the port is opened.
        slaveStartSearch = int.Parse(tbSearchStart.Text);
        slaveEndSearch = int.Parse(tbSearchEnd.Text);
        //------------------------------------------------//
        int slave = 0x01;
        cmdTimeout = int.Parse(txtTimeout.Text); //---Assign cmd timeout interval---//
        //------------------------------------------------//
        comPort.Open();
        //-------Search DCON modules by HEX-RTU mode: "0x46, 0x00, 0x00", "0x46, 0x20, 0x00"--------//
        var port = comPort.PortName;
        string readBack = "";
        //------------------------------------------------//
        for (int i = slaveStartSearch; i <= slaveEndSearch; i++)
        {
          bool isNotSearched = false;
          //------------------------------------------------//
          slave = i;
          //---Search any DCON Module in each com port---//
          byte[] data2 = { Convert.ToByte(slave.ToString()), Convert.ToByte("46", 16), Convert.ToByte("00", 16), 0x00, 0x00 };
          // The CRC covers only the three header bytes and is sent low byte first. For slave 1 the
          // frame is 01 46 00 followed by crc % 256 and crc / 256.
          ushort crcResult = CalculateCRC(data2, 3);
          data2[3] = Convert.ToByte((crcResult % 256));
          data2[4] = Convert.ToByte((crcResult / 256));
          // The reply comes back as hyphenated hex text such as "01-46-00-...", and every test
          // below matches against that text.
          readBack = sendByteCommandToCOM(data2);
          //------------------------------------------------//
          Console.WriteLine("slave=" + slave.ToString() + ",read back=" + readBack);
          // For example, slave 10 gives "Slv0A".
          string devName_Slv = "Slv" + slave.ToString("X2"); 
          if (readBack.IndexOf("46-00-00") > -1)  //Means has a DCON module is on-line and return DCON Module Name
          {
            // Takes the five bytes (14 characters, "XX-XX-XX-XX-XX") after the first "00-00-".
            // Only one known byte pattern is renamed; any other pattern keeps the raw hex as its
            // name and leaves newName empty.
            string ModuleName = readBack.Substring(readBack.IndexOf("00-00-") + 6, 14);
            string newName = "";
            //------------------------------------------------//
            if (ModuleName.IndexOf("70-17-40-0A-BD") > -1)
            {
              ModuleName = "M-7017mC-16";
              newName = "7017mC-16";
              
            }
            
            // The second query uses the same framing with 0x20 in place of 0x00 and asks for the
            // firmware version. firmVer stays empty if no reply matches.
            byte[] data3 = { Convert.ToByte(slave.ToString()), Convert.ToByte("46", 16), Convert.ToByte("20", 16), 0x00, 0x00 };
            crcResult = CalculateCRC(data3, 3);
            data3[3] = Convert.ToByte((crcResult % 256));
            data3[4] = Convert.ToByte((crcResult / 256));
            readBack = sendByteCommandToCOM(data3);
            string firmVer = "";

            if (readBack.IndexOf(slave.ToString("X2") + "-46-20-A") > -1)  //Means has a DCON module is on-line and return Firmware Version
            {
              // Example: "0-01-02", after the A of the matched reply, loses its hyphens to "00102",
              // is trimmed of leading zeros to "102", then becomes "1.2"; the second character is
              // skipped. "0-02-00" becomes "2.0".
              firmVer = readBack.Substring((readBack.IndexOf(slave.ToString("X2") + "-46-20-A") + 10), 7);
              firmVer = firmVer.Replace("-", "");
              firmVer = firmVer.TrimStart(new char[] { '0' });
              firmVer = firmVer.Substring(0, 1) + "." + firmVer.Substring(2);
            }

            // For example, "7017mC-16" + "COM3" + "Slv01" gives "7017mC-16COM3Slv01". btAdd_Click
            // rebuilds this same string from the item text to find this entry.
            string neaMAC = newName + port + devName_Slv;  //New naming format for unqiue previous device in the specified com port 
            if (!isNotSearched)                            //Means no duplicate MAC had been searched already.
            {
              cbCOMDev.Items.Add(ModuleName + " (" + port + ", Slave=" + slave.ToString() + ", Firmware=" + firmVer + ")");
              // Checking the new item fires cbCOMDevice_ItemCheck, which unchecks earlier items,
              // so after a search only the last module found stays checked.
              cbCOMDev.SetItemChecked((cbCOMDev.Items.Count - 1), true);
              
              DeviceProperty devP = new DeviceProperty();
              devP.Name = ModuleName;
              devP.MAC = neaMAC;
              devP.Mask = "-";
              devP.IP = "-";
              devP.Gateway = "DCON";
              devP.Alias = ModuleName + "_Slave" + slave.ToString();
              devP.COMPort = port;
              devP.Baudrate = comPort.BaudRate;
              devP.theParity = comPort.Parity;
              devP.Databit = comPort.DataBits;
              devP.StopBit = comPort.StopBits;
              listSearchedDev.Add(devP);
              // The search loop runs on the UI thread, so these calls let the list repaint as each
              // module is found.
              Thread.Sleep(0);
              Application.DoEvents();
             
            }
          }
        }
        //------------------------------------------------// 
        if (cbCOMDev.Items.Count == 0)
        {
          // SelectionMode.None keeps the placeholder from being chosen; the next search restores
          // SelectionMode.One at its start.
          string noDevice = "No New Device";
          cbCOMDev.Items.Add(noDevice);
          cbCOMDev.SelectionMode = SelectionMode.None;
        }
        comPort.Close();
      }
      /// <summary>
      /// Discards any pending input and writes the frame. It then polls for the full cmdTimeout,
      /// appending every chunk that arrives, and does not stop early on a complete reply, so each
      /// call lasts at least cmdTimeout milliseconds. It returns hyphenated hex, "" if nothing
      /// arrived, or a fixed message when the port is closed; that message contains none of the
      /// search patterns.
      /// </summary>
      private string sendByteCommandToCOM(byte[] buffer)
      {
        bool isTimeOut = false;
        string returnStr = "";
        byte[] returnbytes = new byte[0];
        //------------------------------------------------//
        if (comPort.IsOpen)
        {
          if (comPort.BytesToRead > 0) comPort.ReadExisting();		//Clear COM Buffer

          isTimeOut = false;
          // t1 and t2 are unsigned, so t2 - t1 still gives the elapsed ticks when GetTickCount
          // wraps past its maximum.
          t1 = GetTickCount();            //---Assign a new time mark---//
          comPort.Write(buffer, 0, buffer.Length);

          while (!isTimeOut)
          {
            if (comPort.BytesToRead > 0)
            {
              int comBufferLenth = comPort.BytesToRead;
              // Grows the array by the number of bytes waiting, and Read fills the new tail.
              Array.Resize(ref returnbytes, returnbytes.Length + comBufferLenth);
              comPort.Read(returnbytes, (returnbytes.Length - comBufferLenth), comBufferLenth);//convert return value                     
            }

            t2 = GetTickCount();          //---Assign a new time mark---//
            if ((t2 - t1) > cmdTimeout)   //---Watchdog over
            {
              isTimeOut = true;//timeout
            }
          }

          // For example, bytes {0x01, 0x46} become "01-46", and an empty array becomes "".
          returnStr = BitConverter.ToString(returnbytes, 0, returnbytes.Length);
          return returnStr;

        }
        else
        {
          return "COM port is not open.";
        }
      }
      /// <summary>
      /// This is CRC-16/MODBUS: start value 0xFFFF and reflected polynomial 0xA001, applied to the
      /// first len bytes. Callers pass 3 so the two CRC slots are left out.
      /// </summary>
      private ushort CalculateCRC(byte[] buffer, int len)      //---CRC Check---//
      {
        ushort wCrc = 0xFFFF;
        for (int i = 0; i < len; i++)
        {
          wCrc ^= Convert.ToUInt16(buffer[i]);
          for (int j = 0x08; j != 0; j--)
          {
            if ((wCrc & 0x0001) != 0)
            {
              wCrc >>= 1;
              wCrc ^= 0xA001;
            }
            else
              wCrc >>= 1;
          }
        }
        return wCrc;
      }

      private void FormConnect_Load(object sender, EventArgs e)
        {
            cmbBaud.SelectedIndex = 4;//9600
            cmbParity.SelectedIndex = 0;//N,8,1
            //------------------------------------------------//
            cmbPorts.Items.Clear();
            cbCOMDev.Items.Clear();
            //------------------------------------------------//
            string[] ports = SerialPort.GetPortNames();
            // A separate SerialPort used only for probing. A port that is missing or in use throws
            // on Open; the exception is caught and that port is not listed, and finally always
            // closes the probe.
            SerialPort comMapTest = new SerialPort();
            //------------------------------------------------//
            comMapTest.BaudRate = 9600 ;
            comMapTest.Parity = Parity.None;
            comMapTest.DataBits = 8;
            comMapTest.StopBits = StopBits.One;
            comMapTest.ReadTimeout = 50;
            comMapTest.WriteTimeout = 50;
            //------------------------------------------------//
            // Has to check whether COM port Exist durint loading.
            for (int i = 0; i < ports.Length; i++)
            {                          //Compare each port and COM number
                try
                {
                    comMapTest.PortName = ports[i];
                    Console.WriteLine("i = " + i.ToString() + ",Port= " + ports[i]);
                    comMapTest.Open();
                    if (comMapTest.IsOpen && !cmbPorts.Items.Contains(ports[i]))
                    {
                        cmbPorts.Items.Add(ports[i]);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                finally
                {
                    comMapTest.Close();
                }
                //------------------------------------------------//
                if (cmbPorts.Items.Count > 0)
                {
                    // Once a port is listed, index 0 stays selected, so btSearch_Click has a port
                    // to use.
                    cmbPorts.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// btAdd's DialogResult is OK, so the dialog closes after this handler runs. Each checked
        /// item is compared against every stored entry until the MAC strings match.
        /// </summary>
        private void btAdd_Click(object sender, EventArgs e)
        {
          //------------------------------------------------//
          if (cbCOMDev.CheckedItems.Count > 0)
          {
          //------------------------------------------------//  
            for(int i= 0; i < cbCOMDev.CheckedItems.Count; i++)
            {
              for (int slv = 0; slv < listSearchedDev.Count; slv++)
              {
                string item = cbCOMDev.CheckedItems[i].ToString(); 
                // For "M-7017mC-16 (COM3, Slave=1, Firmware=1.2)" the parsing gives mod_name
                // "7017mC-16", com_name "COM3" and slv_name "1". The slave becomes "Slv01", which
                // rebuilds the MAC stored at search time.
                string mod_name = item.Substring(2, 9);
                // Relies on the "(port, Slave=n, Firmware=v)" text built in btSearch_Click.
                string com_name = item.Substring(item.IndexOf("(") + 1, item.IndexOf(", Slave") - item.IndexOf("(") - 1);
                string slv_name = item.Substring(item.IndexOf("Slave=") + 6, item.IndexOf(", Firmware") - item.IndexOf("Slave=") - 6);
                //-------------------------------------//
                string devName_Slv = "Slv" + int.Parse(slv_name).ToString("X2");

                string neaMAC = mod_name + com_name + devName_Slv;  //New naming format for unqiue previous device in the specified com port 
                
                if (listSearchedDev[slv].MAC == neaMAC)
                {
                  // Parity and stop bits are passed as their enum names, such as "None" and "One",
                  // and the baud rate as digits, such as "9600".
                  AddDevice(mod_name, com_name, devName_Slv, listSearchedDev[slv].Baudrate.ToString(), listSearchedDev[slv].theParity+"",
                                          listSearchedDev[slv].Databit+"", listSearchedDev[slv].StopBit+"");
                  break;
                }
              }

            }
          }
        }

        /// <summary>
        /// Overwrites fixed slots 0 to 6 of the static FormMain.Device array, so that array must
        /// already hold at least seven elements. If two items matched, the later call would replace
        /// the earlier values.
        /// </summary>
        private void AddDevice(string DeviceName, string ComPort, string SlaveID, String Baud, string parity, string databit, string stopbit)
        {
          FormMain.Device[0] = DeviceName;
          FormMain.Device[1] = ComPort;
          FormMain.Device[2] = SlaveID;
          FormMain.Device[3] = Baud;
          FormMain.Device[4] = parity;
          FormMain.Device[5] = databit;
          FormMain.Device[6] = stopbit;
        }
        /// <summary>
        /// btCancel's DialogResult is Cancel, so the dialog closes without any code here.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {

        }
    }
}

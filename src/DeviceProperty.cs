using System.IO.Ports;

namespace M7017MC16_Utility_20200814
{
    /// <summary>
    /// A module found by a search, as the connect dialogs list it.
    /// </summary>
    public class DeviceProperty
    {
        public string Name { get; set; }
        public string MAC { get; set; }
        public string Mask { get; set; }
        public string IP { get; set; }
        public string Gateway { get; set; }
        public string Alias { get; set; }
        public string COMPort { get; set; }
        public int Baudrate { get; set; }
        public Parity theParity { get; set; }
        public int Databit { get; set; }
        public StopBits StopBit { get; set; }
    }
}

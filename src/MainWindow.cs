/*
 * Shows the machine's host name and IPv4 addresses when the main window is built, and shuts the
 * application down when OK is clicked. The constructor fills the label, then the text block from
 * the interface-walking method. Two other static helpers each return one address, one from a
 * socket's local endpoint and one from a named loopback interface.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Controls;

namespace DisplayIP
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            string hostname = string.Empty;

            // Any exception leaves the fixed message in place of the list, though the host name
            // label may already be set.
            try
            {
                hostname = System.Net.Dns.GetHostName();

                lblHostname.Content = hostname;

                txtBlockIP.Text = GetMultipleIPAddresses_v2();
            }
            catch(Exception)
            {
                txtBlockIP.Text = "No Networks configured";
            }
        }

        public static string GetLocalIPAddress()
        {
            string ret;
            using (Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP))
            {
                // Connecting a datagram socket sends nothing; it only makes the OS choose the
                // local address that routes toward that endpoint.
                sock.Connect("8.8.8.8", 65530);
                IPEndPoint endPoint = sock.LocalEndPoint as IPEndPoint;
                ret = endPoint.Address.ToString();
            }
            return ret;
        }

        public static string GetMultipleIPAddresses()
        {
            // Single throws unless exactly one interface has this name, compared in lower case.
            NetworkInterface loopbackInterface = NetworkInterface.GetAllNetworkInterfaces()
                .Single(networkInterface => networkInterface.Name.ToLower() == "loopback pseudo-interface 1");
            IPInterfaceProperties ipInterfaceProperties = loopbackInterface.GetIPProperties();
            UnicastIPAddressInformationCollection unicastAddresses = ipInterfaceProperties.UnicastAddresses;
            // Takes the second unicast entry, so it throws if the interface has fewer than two.
            return unicastAddresses[1].Address.ToString();
        }

        public static string GetMultipleIPAddresses_v2()
        {
            StringBuilder ips = new StringBuilder();
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                IPInterfaceProperties ipInterfaceProperties = networkInterface.GetIPProperties();
                //Ignoring loopback address in a machine and filtering for ipv4 addresses
                foreach (IPAddressInformation address in ipInterfaceProperties.UnicastAddresses)
                {
                    if (!address.Address.ToString().Contains(":") && !address.Address.ToString().Equals("127.0.0.1"))
                    {
                        ips.Append(address.Address?.ToString()+"\n");
                    }
                }
            }

            return ips.ToString();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Shutdown();
        }
    }
}

/*
 * Decides which address and address family a client should connect with. Dotted numeric addresses
 * go through GetIPv6, whose reply has the form host&&type, and switch to IPv6 only when the type
 * is ipv6. Any other string is resolved by DNS and switches only when the first address returned
 * is IPv6. Both outputs start as the input address with InterNetwork.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using SDK.Scripts.Utils;

//ipv4 和ipv6 的兼容
public class CompatibilityIP
{
    [DllImport("__Internal")]
    private static extern string getIPv6(string host, string port);

    private static string GetIPv6(string host, string port)
    {
        // Replies in the host&&type form with type ipv4, so a numeric address keeps InterNetwork.
        return host + "&&ipv4";
    }

    public static void GetIpType(string serverIp, string serverPort, out String newServerIp, out AddressFamily newServerAddressFamily)
    {
        newServerAddressFamily = AddressFamily.InterNetwork;
        newServerIp = serverIp;
        long num = 0;

        if (long.TryParse(serverIp.Replace(".", string.Empty), out num))
        {
            try
            {
                string type = GetIPv6(serverIp, serverPort);
                if (!string.IsNullOrEmpty(type))
                {
                    string[] typeSer = Regex.Split(type, "&&");
                    if (typeSer.Length >= 2)
                    {
                        string typeStr = typeSer[1];
                        if (typeStr == "ipv6")
                        {
                            newServerIp = typeSer[0];
                            newServerAddressFamily = AddressFamily.InterNetworkV6;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Debuger.LogError(ex.Message);
            }
        }
        else
        {
            // There is no catch on this path, so a DNS failure propagates to the caller.
            IPAddress[] address = Dns.GetHostAddresses(serverIp);
            if (address.Length > 0 && address[0].AddressFamily == AddressFamily.InterNetworkV6)
            {
                newServerIp = address[0].ToString();
                newServerAddressFamily = AddressFamily.InterNetworkV6;
            }
        }
    }
}

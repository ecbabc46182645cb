/*
 * Three DHCP roles: Off = 0, Server = 1, Client = 2.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public enum DHCPType
    {
        Off,
        Server,
        Client
    }
}

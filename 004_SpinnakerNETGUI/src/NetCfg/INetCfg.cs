/*
 * Groups internal enum constants for network configuration calls; the flag enums use distinct
 * single-bit values, while the token types count up from one.
 */
namespace NetCfg
{
    internal enum NCRP_FLAGS
    {
        NCRP_QUERY_PROPERTY_UI = 0x00000001,
        NCRP_SHOW_PROPERTY_UI = 0x00000002
    }

    internal enum OBO_TOKEN_TYPE
    {
        OBO_USER = 1,
        OBO_COMPONENT = 2,
        OBO_SOFTWARE = 3
    }

    internal enum NETWORK_INSTALL_TIME
    {
        NSF_PRIMARYINSTALL = 0x00000001,
        NSF_POSTSYSINSTALL = 0x00000002
    }

    internal enum SUPPORTS_BINDING_INTERFACE_FLAGS
    {
        NCF_LOWER = (0x00000001),
        NCF_UPPER = (0x00000002)
    }
}

namespace LicenseWizard
{
    /// <summary>
    /// The native wizard's helper; the managed side only stores pointers to it.
    /// </summary>
    public struct LicenseWizardHelper
    {
    }

    /// <summary>
    /// The server that the caller's product test checks. The host name is a null-terminated
    /// string that stays valid only during the call.
    /// </summary>
    public unsafe struct ServerItem
    {
        public char* m_hostName;
    }

    public enum RETURN_TYPE
    {
    }
}

namespace ATL
{
    public struct MessageHandle
    {
    }
}

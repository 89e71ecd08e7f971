namespace Ripper
{
    /// <summary>dbch_devicetype of a WM_DEVICECHANGE broadcast header.</summary>
    internal enum DeviceType : uint
    {
        DBT_DEVTYP_OEM = 0x00000000,
        DBT_DEVTYP_VOLUME = 0x00000002,
        DBT_DEVTYP_PORT = 0x00000003,
        DBT_DEVTYP_DEVICEINTERFACE = 0x00000005,
        DBT_DEVTYP_HANDLE = 0x00000006
    }

    /// <summary>dbcv_flags of a volume broadcast.</summary>
    internal enum VolumeChangeFlags : ushort
    {
        DBTF_MEDIA = 0x0001,
        DBTF_NET = 0x0002
    }

    /// <summary>The WM_DEVICECHANGE events the CD drive reports.</summary>
    internal enum DeviceChangeEventType
    {
        DeviceInserted,
        DeviceRemoved
    }
}

/*
 * Declares managed copies of native structures for platform invoke: the NetBIOS adapter status,
 * name buffer and LANA list layouts, combined in ASTAT, plus DOCINFO with three wide-string
 * fields. Fields are listed in native order, and C# structs already default to sequential layout.
 * Each MarshalAs ByValArray turns an array into a fixed count of inline elements.
 */
using System.Runtime.InteropServices;

namespace NorraRo
{
    public struct ADAPTER_STATUS
    {
        /// <summary>
        /// Marshalled as 6 bytes inline in the struct, not as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] adapter_address;
        public byte rev_major;
        public byte reserved0;
        public byte adapter_type;
        public byte rev_minor;
        public ushort duration;
        public ushort frmr_recv;
        public ushort frmr_xmit;
        public ushort iframe_recv_err;
        public ushort xmit_aborts;
        public uint xmit_success;
        public uint recv_success;
        public ushort iframe_xmit_err;
        public ushort recv_buff_unavail;
        public ushort t1_timeouts;
        public ushort ti_timeouts;
        public uint reserved1;
        public ushort free_ncbs;
        public ushort max_cfg_ncbs;
        public ushort max_ncbs;
        public ushort xmit_buf_unavail;
        public ushort max_dgram_size;
        public ushort pending_sess;
        public ushort max_cfg_sess;
        public ushort max_sess;
        public ushort max_sess_pkt_size;
        public ushort name_count;
    }

    /// <summary>
    /// LayoutKind.Sequential keeps fields in declaration order, so this struct can be marshalled to
    /// native code.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ASTAT
    {
        public ADAPTER_STATUS adapt;
        /// <summary>
        /// 30 NAME_BUFFER entries laid inline right after adapt.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public NAME_BUFFER[] NameBuff;
    }

    public struct DOCINFO
    {
        /// <summary>
        /// LPWStr marshals each string as a pointer to null-terminated UTF-16 text.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pDocName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pOutputFile;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pDataType;
    }

    public struct LANA_ENUM
    {
        public byte length;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 254)]
        public byte[] lana;
    }

    public struct NAME_BUFFER
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] name;
        public byte name_num;
        public byte name_flags;
    }
}

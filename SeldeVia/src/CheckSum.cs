namespace RainbowData
{
    using System;

    /// <summary>
    /// CRC16 checksum
    /// </summary>
    public class CheckSum
    {
        /// <summary>
        /// CheckSum.Build compute crc16 checksum of buffer.
        /// </summary>
        /// <param name="buf">Byte buffer on which to perform CheckSum.Build</param>
        /// <param name="crcStart">Initial crc value</param>
        public static ushort Build(byte[] buf, ushort crcStart)
        {
            ushort crc = crcStart;
            // Bits are processed most significant first with polynomial 0x1021 and no final XOR.
            foreach (byte b in buf)        /* caculate crc16 value for one block data */
            {
                // Each byte is XORed into the high eight bits so that the eight shifts that follow
                // carry all of its bits out.
                crc ^= (ushort)((ushort)b << 8);
                for (int i = 0; i <= 7; i++)
                {
                    ushort temp = crc;
                    crc = (ushort)(crc << 1);
                    // The top bit is tested on the value before the shift because the shift drops
                    // it.
                    if ((temp & 0x8000) != 0)
                        crc ^= 0x1021;
                }
            }
            return crc;
        }
        public static ushort Build(byte[] buf)
        {
            // This seed is shared with crcCCITT; checksums built for identifiers depend on it, so
            // changing it changes every derived unit and item id.
            return Build(buf, 0xcdb4);
        }
        public static ushort Build(string strBuf)
        {
            byte[] buf = new byte[strBuf.Length];
            for (int ix = 0; ix < buf.Length; ix++)
            {
                // Only characters up to 0xFF fit a byte; wider characters throw rather than being
                // truncated.
                if (strBuf[ix] > 0xff)
                    throw new OverflowException("CheckSum.Build.string");
                buf[ix] = (byte)strBuf[ix];
            }
            return Build(buf);
        }
        /// <summary>
        /// crc compute for a byte stream. ver
        /// </summary>
        /// <param name="Data">byte stream</param>
        /// <param name="wCRC">seed</param>
        public static ushort crcCCITT(byte[] Data, ushort wCRC)
        {
            ushort[] TABLES = {
		                              0x0000, 0x1081, 0x2102, 0x3183,
		                              0x4204, 0x5285, 0x6306, 0x7387,
		                              0x8408, 0x9489, 0xa50a, 0xb58b,
		                              0xc60c, 0xd68d, 0xe70e, 0xf78f
	                                  };
            foreach (byte b in Data)
            {
                // This is a reflected CRC taken four bits at a time, low nibble first then high
                // nibble, so it gives different results from Build for the same data and seed.
                wCRC = (ushort)((wCRC >> 4 & 0x0FFF) ^ TABLES[(wCRC ^ b) & 0x000F]);
                wCRC = (ushort)((wCRC >> 4 & 0x0FFF) ^ TABLES[(wCRC ^ b >> 4) & 0x000F]);
            }
            return wCRC;
        }

        /// <summary>
        /// crc compute for a byte stream
        /// </summary>
        /// <param name="Data">byte stream</param>
        public static ushort crcCCITT(byte[] Data)
        {
            return crcCCITT(Data, 0xcdb4);
        }
    }
}

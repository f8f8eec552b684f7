/*
 * Wraps the native RadioLib.dll card-reader functions in static methods that turn each native
 * status code into a bool, count or string. Every wrapper stores the native return code in
 * m_LastErrCode, which both error accessors expose, so it must be read right after the call of
 * interest. Connect opens the port and records success in m_Connected, and Disconnect only closes
 * a port that flag marks open; the data, serial and time methods never check the flag.
 * GetDeviceData calls GetRecordCount first, to size its buffer and bound its parse loop.
 */
namespace OBMEVAN.Interactive
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    public class GPRadioSDK
    {
        private static int m_LastErrCode;
        private static bool m_Connected;

        [DllImport("RadioLib.dll", EntryPoint="Radio_Card_GetData")]
        public static extern int Radio_Card_GetData(byte[] bufdata, out int buffLen);
        [DllImport("RadioLib.dll", EntryPoint="Radio_Card_SynTime")]
        public static extern int Radio_Card_SynTime(byte[] dtTime);
        [DllImport("RadioLib.dll", EntryPoint="Radio_Card_DelAllRecords")]
        public static extern int Radio_Card_DelAllRecords();
        [DllImport("RadioLib.dll", EntryPoint="Radio_Card_ReadRecordCount")]
        public static extern int Radio_Card_ReadRecordCount(out int count);
        [DllImport("RadioLib.dll", EntryPoint="Radio_Card_SetSerinalNum")]
        public static extern int Radio_Card_SetSerinalNum(byte[] data);
        [DllImport("RadioLib.dll", EntryPoint="Radio_Card_GetSerinalNum")]
        public static extern int Radio_Card_GetSerinalNum(byte[] data);
        [DllImport("RadioLib.dll", EntryPoint="Radio_Port_Open")]
        public static extern int Radio_Port_Open();
        [DllImport("RadioLib.dll", EntryPoint="Radio_Port_Close")]
        public static extern int Radio_Port_Close();

        public static int iLastErrorCode
        {
            get
            {
                return m_LastErrCode;
            }
        }

        public static bool IsConnected
        {
            get
            {
                return m_Connected;
            }
        }

        public static bool Connect()
        {
            m_LastErrCode = Radio_Port_Open();
            // Any non-zero code leaves the flag false, so after a failed Connect, Disconnect skips
            // the native close.
            return (m_Connected = m_LastErrCode == 0);
        }

        public static bool Disconnect()
        {
            // When not connected, returns true without calling the native close.
            if (m_Connected)
            {
                Thread.Sleep(200);
                m_LastErrCode = Radio_Port_Close();
                // The flag is cleared even when the close call fails, so only the returned bool
                // shows that failure.
                m_Connected = false;
                return (m_LastErrCode == 0);
            }
            return true;
        }

        /// <summary>
        /// Returns the record count, -1 if the data read fails, or the negative error code from
        /// GetRecordCount; strRecord is only assigned when the count is positive.
        /// </summary>
        public static int GetDeviceData(int iDeviceID, int iRouteID, ref string strRecord, bool NewRecord = true)
        {
            int iCount = GetRecordCount();
            if (iCount > 0)
            {
                // Records are 9 bytes each, plus 2 spare bytes, so 3 records need 29 bytes.
                int iDataLen = (iCount * 9) + 2;
                byte[] buffer = new byte[iDataLen];
                iDataLen = NewRecord ? 1 : 0;
                if ((m_LastErrCode = Radio_Card_GetData(buffer, out iDataLen)) != 0)
                {
                    return -1;
                }
                // The first line is the header "device,route". Each record then adds one
                // "card,yy-MM-dd HH:mm:ss" line.
                strRecord = iDeviceID + "," + iRouteID + "\r\n";
                for (int i = 0; i < iCount; i++)
                {
                    string str;
                    int iStartIndex = i * 9;
                    // The mask keeps only bytes 1 to 3 of the record: bytes 07 00 30 39 give
                    // 0x003039, card 12345.
                    uint dwID = BytesToUInt32(buffer, iStartIndex) & 0xffffff;
                    // A zero card number ends parsing early, but the method still returns the full
                    // count.
                    if (dwID == 0)
                    {
                        break;
                    }
                    // The byte at offset 4 is the two-digit year in BCD, so its two hex digits are
                    // the year's decimal digits.
                    string sYear = buffer[iStartIndex + 4].ToString("X2");
                    // Bytes 5 to 8 hold the rest of the timestamp as a decimal number with digits
                    // in MMDDhhmmss order.
                    uint dwDate = BytesToUInt32(buffer, iStartIndex + 5);
                    // Padding keeps a leading zero month intact. For example, 0102030405 becomes
                    // "-01-02 03:04:05", which is appended straight after the year.
                    str = dwDate.ToString().PadLeft(10, '0');
                    string strTime = "-" + str.Substring(0, 2) + "-" + str.Substring(2, 2) + " " + str.Substring(4, 2) + ":" + str.Substring(6, 2) + ":" + str.Substring(8, 2);
                    strRecord = strRecord + dwID + "," + sYear + strTime + "\r\n";
                }
            }
            return iCount;
        }

        public static bool DeleteDeviceData()
        {
            m_LastErrCode = Radio_Card_DelAllRecords();
            return (m_LastErrCode == 0);
        }

        /// <summary>
        /// Positive error codes are negated, so a failed read returns the error as a negative
        /// count: code 3 returns -3, and m_LastErrCode also becomes -3.
        /// </summary>
        public static int GetRecordCount()
        {
            int nvalue = 0;
            m_LastErrCode = Radio_Card_ReadRecordCount(out nvalue);
            if (m_LastErrCode != 0)
            {
                if (0 < m_LastErrCode)
                {
                    m_LastErrCode = -m_LastErrCode;
                }
                nvalue = m_LastErrCode;
            }
            return nvalue;
        }

        /// <summary>
        /// Each of the 8 bytes becomes two hex digits and leading zeros are trimmed, so 00 00 00 00
        /// 00 12 34 56 gives "123456"; a failed call or an all-zero serial gives an empty string.
        /// </summary>
        public static string GetDeviceSerial()
        {
            string strResult = string.Empty;
            byte[] buffer = new byte[8];
            if ((m_LastErrCode = Radio_Card_GetSerinalNum(buffer)) == 0)
            {
                for (int i = 0; i < 8; i++)
                {
                    strResult = strResult + buffer[i].ToString("X2");
                }
                strResult = strResult.TrimStart(new char[] { '0' });
            }
            return strResult;
        }

        /// <summary>
        /// Reverses GetDeviceSerial: "123456" is padded to 16 hex digits and split into 8 bytes.
        /// Characters past the sixteenth are ignored, and a non-hex pair throws FormatException
        /// before the native call.
        /// </summary>
        public static bool SetDeviceSerial(string SerialNo)
        {
            string strHexNo = SerialNo.PadLeft(0x10, '0');
            byte[] buffer = new byte[8];
            for (int i = 0; i < 8; i++)
            {
                buffer[i] = Convert.ToByte(strHexNo.Substring(2 * i, 2), 0x10);
            }
            m_LastErrCode = Radio_Card_SetSerinalNum(buffer);
            return (m_LastErrCode == 0);
        }

        public static int GetLastErrorCode()
        {
            return m_LastErrCode;
        }

        public static bool SyncDeviceTime()
        {
            DateTime now = DateTime.Now;
            byte[] dtTime = new byte[6];
            // Parsing the decimal digits as hex stores each local-time field as BCD, so month 12
            // becomes 0x12.
            dtTime[0] = Convert.ToByte(now.ToString("yy"), 0x10);
            dtTime[1] = Convert.ToByte(now.Month.ToString(), 0x10);
            dtTime[2] = Convert.ToByte(now.Day.ToString(), 0x10);
            dtTime[3] = Convert.ToByte(now.Hour.ToString(), 0x10);
            dtTime[4] = Convert.ToByte(now.Minute.ToString(), 0x10);
            dtTime[5] = Convert.ToByte(now.Second.ToString(), 0x10);
            m_LastErrCode = Radio_Card_SynTime(dtTime);
            return (m_LastErrCode == 0);
        }

        /// <summary>
        /// Reverses the four bytes so BitConverter, on a little-endian machine, reads them
        /// big-endian: 00 01 02 03 gives 0x00010203. Needs four bytes from iStartIndex.
        /// </summary>
        private static uint BytesToUInt32(byte[] buf, int iStartIndex)
        {
            byte[] dstbuf = new byte[4];
            dstbuf[0] = buf[iStartIndex + 3];
            dstbuf[1] = buf[iStartIndex + 2];
            dstbuf[2] = buf[iStartIndex + 1];
            dstbuf[3] = buf[iStartIndex];
            return BitConverter.ToUInt32(dstbuf, 0);
        }
    }
}

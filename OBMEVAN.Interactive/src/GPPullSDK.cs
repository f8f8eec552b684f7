/*
 * Wraps the native plcommpro.dll device library in static methods that share one connection handle
 * and one busy flag. Each handle-based wrapper takes the flag through Wait, which polls TryLock.
 * It then connects lazily over USB when the handle is zero, calls the matching native import with
 * the shared handle, clears the flag and returns the native result. Connect asks
 * IsHeldByCurrentThread, so a wrapper that already holds the flag can call it without waiting on
 * itself or releasing the flag early. Search, IP change and last-error reads skip both the handle
 * and the flag.
 */
using System;
using System.Runtime.InteropServices;

namespace OBMEVAN.Interactive
{
    /// <summary>
    /// Every field and working member is static, so all instances and threads share one connection,
    /// and an instance carries no state of its own.
    /// </summary>
    public class GPPullSDK
    {
        /// <summary>
        /// This holds the result of the last Connect: the handle value on success, or a negative
        /// error.
        /// </summary>
        private static int m_LastErrorCode = -1000;
        /// <summary>
        /// Wrappers return this value when the lock stays busy through Wait's polling.
        /// </summary>
        private static int m_OutTime = -1001;
        /// <summary>
        /// This static flag is taken atomically in Wait under m_Sync. Each wrapper holds it
        /// around a native call so that calls from other threads back off briefly.
        /// </summary>
        private static bool m_isLocked = false;
        /// <summary>
        /// m_Sync guards only the check-and-set in TryLock and the owner check in
        /// IsHeldByCurrentThread. The wrappers clear m_isLocked by plain assignment outside it.
        /// </summary>
        private static readonly object m_Sync = new object();
        /// <summary>
        /// This holds the managed thread id of the last thread that took the flag. It is not reset
        /// when the flag is cleared, which is why IsHeldByCurrentThread also tests m_isLocked.
        /// </summary>
        private static int m_Owner = 0;

        /// <summary>
        /// One static handle is shared by every caller. Zero means not connected.
        /// </summary>
        private static IntPtr h = (IntPtr)0;
        /// <summary>
        /// No CharSet is given, so string arguments to these imports are marshaled with the default
        /// ANSI setting. This Connect overload takes the connection string, and its argument tells
        /// it apart from the parameterless wrapper.
        /// </summary>
        [DllImport("plcommpro.dll", EntryPoint = "Connect")]
        public static extern IntPtr Connect(string connStr);

        [DllImport("plcommpro.dll", EntryPoint = "Disconnect")]
        public static extern void Disconnect(IntPtr h);

        [DllImport("plcommpro.dll", EntryPoint = "SetDeviceParam")]
        public static extern int SetDeviceParam(IntPtr h, string itemValues);

        /// <summary>
        /// The ref byte parameters receive the first element of a caller's array, so the native
        /// code writes into that array from index zero, and bufferSize tells it how much room there
        /// is.
        /// </summary>
        [DllImport("plcommpro.dll", EntryPoint = "GetDeviceParam")]
        public static extern int GetDeviceParam(IntPtr h, ref byte buffer, int bufferSize, string itemValues);

        [DllImport("plcommpro.dll", EntryPoint = "ControlDevice")]
        public static extern int ControlDevice(IntPtr h, int operationID, int param1, int param2, int param3, int param4, string options);

        [DllImport("plcommpro.dll", EntryPoint = "SetDeviceData")]
        public static extern int SetDeviceData(IntPtr h, string tableName, string data, string options);

        [DllImport("plcommpro.dll", EntryPoint = "GetDeviceData")]
        public static extern int GetDeviceData(IntPtr h, ref byte buffer, int bufferSize, string tableName, string fieldNames, string filter, string options);

        [DllImport("plcommpro.dll", EntryPoint = "GetDeviceDataCount")]
        public static extern int GetDeviceDataCount(IntPtr h, string tableName, string filter, string options);

        [DllImport("plcommpro.dll", EntryPoint = "DeleteDeviceData")]
        public static extern int DeleteDeviceData(IntPtr h, string tableName, string data, string options);

        [DllImport("plcommpro.dll", EntryPoint = "GetRTLog")]
        public static extern int GetRTLog(IntPtr h, ref byte buffer, int bufferSize);

        /// <summary>
        /// The search and IP imports carry a bySDK suffix in C# while binding to the plain entry
        /// names. This leaves SearchDevice and ModifyIPAddress free for the wrappers below.
        /// </summary>
        [DllImport("plcommpro.dll", EntryPoint = "SearchDevice")]
        public static extern int SearchDevicebySDK(string commType, string address, ref byte buffer);

        [DllImport("plcommpro.dll", EntryPoint = "ModifyIPAddress")]
        public static extern int ModifyIPAddressbySDK(string commType, string address, string buffer);

        [DllImport("plcommpro.dll", EntryPoint = "PullLastError")]
        public static extern int PullLastError();

        [DllImport("plcommpro.dll", EntryPoint = "SetDeviceFileData")]
        public static extern int SetDeviceFileData(IntPtr h, string fileName, ref byte buffer, int bufferSize, string options);
        
        /// <summary>
        /// Here bufferSize is passed by reference, so after the call the caller sees whatever
        /// length the native side leaves in it.
        /// </summary>
        [DllImport("plcommpro.dll", EntryPoint = "GetDeviceFileData")]
        public static extern int GetDeviceFileData(IntPtr h, ref byte buffer, ref int bufferSize, string fileName, string options);

        /// <summary>
        /// This reads the native last error directly, not m_LastErrorCode.
        /// </summary>
        public static int iLastErrorCode
        {
            get
            {
                return PullLastErrorCode();
            }
        }

        /// <summary>
        /// Creating any instance clears the shared static handle without disconnecting it.
        /// </summary>
        public GPPullSDK()
        {
            h = IntPtr.Zero;
        }

        public static bool IsLocked
        {
            get
            {
                // This is read without m_Sync, so the value is only a snapshot and can change as
                // soon as it is returned.
                return m_isLocked;
            }
        }

        public static bool IsConnected
        {
            get
            {
                // Only the handle is tested. The device is not asked whether the link still
                // answers.
                if (IntPtr.Zero == h)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// This sleeps in 100 ms steps and gives up on the second busy check, after about 200 ms.
        /// It returns true as soon as it finds the flag clear and sets it for the caller.
        /// </summary>
        private static bool Wait()
        {
            
            int times = 0;
            while (!TryLock())
            {
                System.Threading.Thread.Sleep(100);
                times++;
                // The count is checked after the sleep, so a second failed TryLock still costs the
                // full 100 ms before false is returned.
                if (times >= 2)
                {
                    return false;
                }
            }
            return true;
        }

        private static bool TryLock()
        {
            // Testing and setting the flag inside one lock keeps two threads from both seeing it
            // clear and both taking it.
            lock (m_Sync)
            {
                if (m_isLocked)
                {
                    return false;
                }
                m_isLocked = true;
                m_Owner = System.Threading.Thread.CurrentThread.ManagedThreadId;
                return true;
            }
        }

        private static bool IsHeldByCurrentThread()
        {
            lock (m_Sync)
            {
                // Both tests are needed, because a stale m_Owner from an earlier holder would
                // otherwise match a thread that no longer holds the flag.
                return m_isLocked && m_Owner == System.Threading.Thread.CurrentThread.ManagedThreadId;
            }
        }

        /// <summary>
        /// When a handle already exists, this returns it as an int without reconnecting. A new
        /// connection uses USB with a 5000 ms timeout.
        /// </summary>
        public static int Connect()
        {
            // When a wrapper that already holds the flag calls Connect, held is true. Connect then
            // neither waits, which would fail against its own flag after about 200 ms, nor clears
            // the flag the wrapper still needs.
            bool held = IsHeldByCurrentThread();
            if (!held && !Wait())
            {
                return m_OutTime;
            }
            int ret = m_LastErrorCode;

            if (IntPtr.Zero == h)
            {
                //获取通讯秘钥
                string pwd = "";
                try
                {
                    string connectstr;
                    connectstr = "protocol=USB,timeout=5000,passwd=" + pwd;
                    // Inside this parameterless method, passing a string resolves to the native
                    // import. If the call throws, h keeps its zero value and the empty catch falls
                    // through to the failure branch.
                    h = Connect(connectstr);//relink server
                }
                catch
                {
                }

                if (h != (IntPtr)0)
                {
                    // The success code is the handle itself, so OnlineOP.Connect treats any
                    // positive return as connected.
                    m_LastErrorCode = h.ToInt32();
                    if (!held) m_isLocked = false; 
                    return m_LastErrorCode;
                }
                else
                {
                    // A positive native error is negated, so all failures come back as zero or
                    // negative, apart from a positive handle.
                    ret = PullLastError();
                    if (ret > 0)
                        m_LastErrorCode = -ret;
                    else
                        m_LastErrorCode = ret;
                    if (!held) m_isLocked = false;
                    return m_LastErrorCode;
                }

            }
            // This is reached only when a handle already exists. The stored code is refreshed from
            // it without touching the device.
            m_LastErrorCode = h.ToInt32();
            if (!held) m_isLocked = false;
            return m_LastErrorCode; 
        }

        public static void Disconnect()
        {
            // Disconnect is skipped if the lock stays busy, so the handle can remain open after
            // this returns.
            if (Wait())
            {
                if (IntPtr.Zero != h)
                {
                    // h is passed to the native import and then zeroed. The zero is what makes
                    // IsConnected report false and lets the next wrapper reconnect.
                    Disconnect(h);
                    h = (IntPtr)0;
                }
                m_isLocked = false;
            }
        }

        public static int SetDeviceParam(string itemValues)
        {
            // Every wrapper follows the same order: wait for the lock, connect lazily if there is
            // no handle, lock, call, unlock. Without a handle it returns the connect error.
            if (Wait())
            {
                if (IntPtr.Zero == h)
                {
                    // Connect keeps m_isLocked set when the calling thread already holds it,
                    // so setting it again afterwards is harmless.
                    m_LastErrorCode = Connect();
                }

                m_isLocked = true;
                if ((IntPtr)0 != h)
                {
                    // Passing h first selects the native import of the same name.
                    int ret = SetDeviceParam(h, itemValues);
                    // The flag is cleared before returning so the next caller's Wait can take it.
                    // If the native call throws, this line is skipped and the flag stays set, so
                    // later wrappers return m_OutTime.
                    m_isLocked = false;
                    return ret;
                }
                m_isLocked = false;
                // This is the value Connect stored. For example, it is -5 when PullLastError
                // reported 5, since positive native errors are negated.
                return m_LastErrorCode;
            }
            // No native call was made on this path, and m_OutTime is -1001.
            return m_OutTime;
        }

        public static int GetDeviceParam(ref byte buffer, int bufferSize, string itemValues)
        {

            if (Wait())
            {
                if (IntPtr.Zero == h)
                {
                    m_LastErrorCode = Connect();
                }
                m_isLocked = true;
                if ((IntPtr)0 != h)
                {
                    // buffer is forwarded by reference, so the native code writes through the
                    // reference the caller supplied.
                    int ret = GetDeviceParam(h, ref buffer, bufferSize, itemValues);
                    m_isLocked = false;
                    return ret;
                }
                m_isLocked = false;
                return m_LastErrorCode;
            }
            return m_OutTime;
        }

        public static int ControlDevice(int operationID, int param1, int param2, int param3, int param4, string options)
        {

            if (Wait())
            {
                if (IntPtr.Zero == h)
                {
                    m_LastErrorCode = Connect();
                }
                m_isLocked = true;
                if ((IntPtr)0 != h)
                {
                    // All four integer parameters and options go through unchanged.
                    // OnlineOP.ControlDevice packs enroll parameters before it calls this method.
                    int ret = ControlDevice(h, operationID, param1, param2, param3, param4, options);
                    m_isLocked = false;
                    return ret;
                }
                m_isLocked = false;
                return m_LastErrorCode;
            }
            return m_OutTime;

        }

        public static int SetDeviceData(string tableName, string data, string options)
        {
            if (Wait())
            {
                if (IntPtr.Zero == h)
                {
                    m_LastErrorCode = Connect();
                }
                m_isLocked = true;
                if ((IntPtr)0 != h)
                {
                    int ret = SetDeviceData(h, tableName, data, options);
                    m_isLocked = false;
                    return ret;
                }
                m_isLocked = false;
                return m_LastErrorCode;
               
            }
            return m_OutTime;
        }

        public static int GetDeviceData(ref byte buffer, int bufferSize, string tableName, string fieldNames, string filter, string options)
        {
            if (Wait())
            {
                if (IntPtr.Zero == h)
                {
                    m_LastErrorCode = Connect();
                }
                m_isLocked = true;
                if ((IntPtr)0 != h)
                {
                    // Filter and options pass straight through. The native result is returned, and
                    // the caller decodes the buffer.
                    int ret = GetDeviceData(h, ref buffer, bufferSize, tableName, fieldNames, filter, options);
                    m_isLocked = false;
                    return ret;
                }
                m_isLocked = false;
                return m_LastErrorCode;
                
            }
            return m_OutTime;
        }

        public static int GetDeviceDataCount(string tableName, string filter, string options)
        {

            if (Wait() )
            {
                if (IntPtr.Zero == h)
                {
                    m_LastErrorCode = Connect();
                }
                m_isLocked = true;
                if ((IntPtr)0 != h)
                {
                    // The native count comes back as the return value, or a negative code from the
                    // native side.
                    int ret = GetDeviceDataCount(h, tableName, filter, options);
                    m_isLocked = false;
                    return ret;
                }
                m_isLocked = false;
                return m_LastErrorCode;
                
            }
            return m_OutTime;
        }

        public static int DeleteDeviceData(string tableName, string filter, string options)
        {

            if (Wait())
            {
                if (IntPtr.Zero == h)
                {
                    m_LastErrorCode = Connect();
                }
                m_isLocked = true;
                if ((IntPtr)0 != h)
                {
                    // The filter argument is handed to the native parameter declared as data.
                    int ret = DeleteDeviceData(h, tableName, filter, options);
                    m_isLocked = false;
                    return ret;
                }
                m_isLocked = false;
                return m_LastErrorCode;
                
            }
            return m_OutTime;
        }

        public static int GetRTLog(ref byte buffer, int bufferSize)
        {

            if (Wait())
            {
                if (IntPtr.Zero == h)
                {
                    m_LastErrorCode = Connect();
                }
                m_isLocked = true;
                if ((IntPtr)0 != h)
                {
                    // This follows the same pattern as the others, with only the buffer and its
                    // size besides the handle.
                    int ret = GetRTLog(h, ref buffer, bufferSize);
                    m_isLocked = false;
                    return ret;
                }
                m_isLocked = false;
                return m_LastErrorCode;
                
            }
            return m_OutTime;
        }

        /// <summary>
        /// Search and IP change do not use the handle or the lock.
        /// </summary>
        public static int SearchDevice(string commType, string address, ref byte buffer)
        {
            // There is no Wait here, so these calls can run while another thread is inside a
            // handle-based wrapper.
            return SearchDevicebySDK(commType, address, ref buffer);
        }

        public static int ModifyIPAddress(string commType, string address, string buffer)
        {
            return ModifyIPAddressbySDK(commType, address, buffer);
        }

        public static int PullLastErrorCode()
        {
            // iLastErrorCode returns this same native value.
            return PullLastError();
        }

        public static int SetDeviceFileData(string fileName, ref byte buffer, int bufferSize,string options)
        {
            if (Wait())
            {
                if (IntPtr.Zero == h)
                {
                    m_LastErrorCode = Connect();
                }
                m_isLocked = true;
                if ((IntPtr)0 != h)
                {
                    // buffer is the first element of the caller's array, and bufferSize is the
                    // length the caller declares for it. OnlineOP.SyncDeviceFile passes the full
                    // array length.
                    int ret = SetDeviceFileData(h, fileName, ref buffer, bufferSize, options);
                    m_isLocked = false;
                    return ret;
                }
                m_isLocked = false;
                return m_LastErrorCode;

            }
            return m_OutTime;
        }

        public static int GetDeviceFileData(ref byte buffer, ref int bufferSize, string fileName,string options)
        {
            if (Wait())
            {
                if (IntPtr.Zero == h)
                {
                    m_LastErrorCode = Connect();
                }
                m_isLocked = true;
                if ((IntPtr)0 != h)
                {
                    // Both buffer and bufferSize are by reference, so the caller reads the length
                    // back from its own variable after the call.
                    int ret = GetDeviceFileData(h, ref buffer, ref bufferSize, fileName, options);
                    m_isLocked = false;
                    return ret;
                }
                m_isLocked = false;
                return m_LastErrorCode;

            }
            // As in every handle-based wrapper, -1001 here means the flag stayed busy and no
            // device call was made.
            return m_OutTime;
        }

    }
}

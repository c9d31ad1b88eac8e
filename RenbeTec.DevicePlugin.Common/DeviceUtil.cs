/*
 * Finds connected acquisition cards through two native driver libraries and turns them into
 * (product name, address, platform, function names) tuples. The UD_ wrappers pick the 64- or
 * 32-bit import at run time, and GetAdlinkUSBDeviceResourceList uses them; GetJYDeviceResourceList
 * uses FirmDrive_ScanDevices instead. Both resource-list methods feed GetDevices, which expands
 * each product entry into one tuple per address found and skips products whose lookup returned
 * null. GetCounterInfoByModuleName is a separate lookup into a map such as the one
 * CounterInfoMaker builds.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace RenbeTec.DevicePlugin.Common
{
    public class DeviceUtil
    {
        /// <summary>
        /// Both libraries are imported under the same entry-point names. The wrappers below call
        /// only the import that matches the process bitness, so only that file is loaded when the
        /// first call is made.
        /// </summary>
        private const string UDDASK_DLL_FILE_NAME_x64 = "usb-dask64.dll";
        private const string UDDASK_DLL_FILE_NAME_x86 = "usb-dask.dll";
        /// <summary>
        /// 弃用FirmDriverSDK.dll（无法查询gigabits产品），改用FirmDriveCore.dll
        /// </summary>
        public const string UDDASK_DLL_FILE_NAME = "FirmDriveCore.dll";
        //x64
        [DllImport(UDDASK_DLL_FILE_NAME_x64, EntryPoint = "UD_Device_Scan")]
        private static extern short UD_Device_Scan_X64(out ushort pModuleNum, IntPtr pAvailModules);
        [DllImport(UDDASK_DLL_FILE_NAME_x64, EntryPoint = "UD_Register_Card")]
        public static extern short UD_Register_Card_x64(ushort CardType, ushort card_num);
        [DllImport(UDDASK_DLL_FILE_NAME_x64, EntryPoint = "UD_Release_Card")]
        public static extern short UD_Release_Card_x64(ushort CardNumber);
        //x86
        [DllImport(UDDASK_DLL_FILE_NAME_x86, EntryPoint = "UD_Device_Scan")]
        private static extern short UD_Device_Scan_X86(out ushort pModuleNum, IntPtr pAvailModules);
        [DllImport(UDDASK_DLL_FILE_NAME_x86, EntryPoint = "UD_Register_Card")]
        public static extern short UD_Register_Card_x86(ushort CardType, ushort card_num);
        [DllImport(UDDASK_DLL_FILE_NAME_x86, EntryPoint = "UD_Release_Card")]
        public static extern short UD_Release_Card_x86(ushort CardNumber);


        /// <summary>
        /// GetJYDeviceResourceList calls this first with IntPtr.Zero and 0 and treats the result as
        /// the device count. It then calls again with a buffer of that many FirmDriveInfo entries.
        /// </summary>
        [DllImport(UDDASK_DLL_FILE_NAME, CallingConvention = CallingConvention.StdCall)]
        public static extern int FirmDrive_ScanDevices(uint vendorID, uint productID, IntPtr DriveInfo, int numOfDevices);

        public static short UD_Register_Card(ushort CardType, ushort card_num)
        {
            if (Environment.Is64BitProcess)
            {
                return UD_Register_Card_x64(CardType, card_num);
            }
            else
            {
                return UD_Register_Card_x86(CardType, card_num);
            }
        }
        public static short UD_Release_Card(ushort CardNumber)
        {
            if (Environment.Is64BitProcess)
            {
                return UD_Release_Card_x64(CardNumber);
            }
            else
            {
                return UD_Release_Card_x86(CardNumber);
            }
        }
        /// <summary>
        /// GetAdlinkUSBDeviceResourceList passes a pinned 32-entry USBDAQ_DEVICE array here and
        /// reads back pModuleNum entries from it.
        /// </summary>
        public static short UD_Device_Scan(out ushort pModuleNum, IntPtr pAvailModules)
        {
            if (Environment.Is64BitProcess)
            {
                return UD_Device_Scan_X64(out pModuleNum, pAvailModules);
            }
            else
            {
                return UD_Device_Scan_X86(out pModuleNum, pAvailModules);
            }
        }
        /// <summary>
        /// Pack = 1 with two 16-bit fields gives 4-byte records with no padding, so the managed
        /// array elements line up back to back.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct USBDAQ_DEVICE
        {
            [MarshalAs(UnmanagedType.U2)]
            public UInt16 wModuleType;
            [MarshalAs(UnmanagedType.U2)]
            public UInt16 wCardID;
        }
        /// <summary>
        /// 产品DLL中结构体定义，由于Marshal.SizeOf不支持sizeof(bool)，这里弄副本使用
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct FirmDriveInfo
        {
            public Int32 VID;
            public Int32 PID;
            public Int32 slotNum;
            /// <summary>
            /// UnmanagedType.Bool marshals as a 4-byte Win32 BOOL, which keeps the following fields
            /// at the offsets that Marshal.SizeOf and PtrToStructure compute.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            public Boolean connected;
            public Int32 cardNumber;//UD_DEVICE_CONFIG_PARA.
            [MarshalAs(UnmanagedType.Bool)]
            public Boolean fStreaming;
            /// <summary>
            /// ByValTStr fields are fixed inline ANSI buffers of SizeConst chars, one of which
            /// holds the terminator, so this string holds at most 32 characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
            public string serialNumber;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
            public string vendorName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
            public string model;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
            public string aliasName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string PlatformType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string HardwareVer;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string FirmwareVer;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string FrameworkVer;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string DriverSetVer;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string ProductionDate;
        };

        /// <summary>
        /// 获取JY设备的卡号列表
        /// </summary>
        /// <param name="productID"></param>
        /// <param name="venderID"></param>
        /// <returns></returns>
        private static List<string> GetJYDeviceResourceList(UInt32 productID, UInt32 venderID = 0x1E2A/*设备VID*/)
        {
            int numDevices = 0;
            List<string> productList = new List<string>();
            try
            {
                // A zero or negative count skips allocation and returns the empty list.
                if ((numDevices = FirmDrive_ScanDevices(venderID, productID, IntPtr.Zero, 0)) > 0)
                {
                    // One unmanaged block holds numDevices structs back to back, and entry i
                    // starts at i * SizeOf. For example, with 3 devices of size S the entries
                    // start at offsets 0, S and 2S.
                    IntPtr pDeviceArray = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(FirmDriveInfo)) * numDevices);
                    try
                    {
                        FirmDrive_ScanDevices(venderID, productID, pDeviceArray, numDevices);

                        FirmDriveInfo info = new FirmDriveInfo();
                        for (int i = 0; i < numDevices; i++)
                        {
                            // A struct that fails to marshal is skipped, so the list can hold
                            // fewer entries than numDevices.
                            try 
                            {
                                info = (FirmDriveInfo)System.Runtime.InteropServices.Marshal.PtrToStructure(pDeviceArray + i * System.Runtime.InteropServices.Marshal.SizeOf(typeof(FirmDriveInfo)), typeof(FirmDriveInfo));//分配结构体指针
                                // The slot number, not the card number, becomes the address
                                // string.
                                productList.Add(info.slotNum + "");
                            }
                            catch (Exception) { }
                        }
                    }
                    finally
                    {
                        // Freed in finally so the block is released even if the second scan or the
                        // loop throws.
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(pDeviceArray);
                    }
                }
                return productList;
            }
            catch (Exception)
            {
                // Any exception, such as the library failing to load, returns null, which
                // GetDevices treats as no devices for this product.
                return null;
            }
        }

        /// <summary>
        /// 获取Adlink USB设备    
        /// </summary>
        /// <param name="usbType"></param>
        private static List<string> GetAdlinkUSBDeviceResourceList(ushort usbType)
        {
            // Fixed 32-entry buffer, pinned so its address stays valid while native code writes
            // into it; it is unpinned in the finally below.
            USBDAQ_DEVICE[] usb_info = new USBDAQ_DEVICE[32];
            GCHandle hObj = GCHandle.Alloc(usb_info, GCHandleType.Pinned);

            IntPtr hInfo = hObj.AddrOfPinnedObject();
            try
            {
                ushort moduleTotal;
                List<string> productList = new List<string>();
                //如果是linux设备的话，特殊化处理
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    // On Unix the scan call is not used. Instead, each card number 0 to 31 is
                    // probed by registering it and at once releasing it, and a non-negative handle
                    // marks that index as present. No hits returns null here, whereas the scan
                    // path returns an empty list.
                    short tmp_CardNumber = 0;
                    for (ushort index = 0; index < 32; index++)//目前最大支持32张板卡
                    {
                        if ((tmp_CardNumber = UD_Register_Card(usbType, index)) >= 0)//获取到相应的卡对象句柄
                        {
                            UD_Release_Card((ushort)tmp_CardNumber);
                            productList.Add(index + "");
                        }
                    }
                    return productList.Count == 0 ? null : productList;
                }
                // moduleTotal entries are read from the pinned array, and only those whose module
                // type equals usbType are kept, as card ID strings.
                UD_Device_Scan(out moduleTotal, hInfo);
                for (int i = 0; i < moduleTotal; i++)
                {
                    //下面仅增加此台计算机上连接的usbType类型设备
                    if (usb_info[i].wModuleType == usbType)
                    {
                        productList.Add(usb_info[i].wCardID + "");
                    }
                }

                return productList;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                hObj.Free();
            }
        }

        /// <summary>
        /// Incoming tuples hold product ID, name, platform and function names, in that order;
        /// outgoing tuples hold name, address, platform and function names. A product with three
        /// addresses yields three tuples, and a null list yields none.
        /// </summary>
        private static List<Tuple<string, string, string, string[]>> GetDevices(List<Tuple<UInt32, string, string, string[]>> productList, Func<UInt32, List<string>> getResourceListFunc)
        {
            List<Tuple<string, string, string, string[]>> res = new List<Tuple<string, string, string, string[]>>();
            foreach (var productTuple in productList)
            {
                var productId = productTuple.Item1;
                var productName = productTuple.Item2;
                var platform = productTuple.Item3;
                var funcs = productTuple.Item4;
                //根据产品类型获取到指定的驱动资源列表
                var resList = getResourceListFunc(productId);
                if (resList != null)//说明此产品被成功驱动
                {
                    foreach (var resStr in resList)//将每个资源拿出来
                    {
                        res.Add(new Tuple<string, string, string, string[]>(productName, resStr, platform, funcs));
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// 根据产品ID列表，获取当前已连接设备列表
        /// </summary>
        /// <param name="productList">待查询的设备列表，产品名、产品ID、平台名、[功能列表]</param>
        /// <returns>已连接的设备列表，产品名、已连接设备地址、平台名、[功能列表]</returns>
        public static List<Tuple<string, string, string, string[]>> GetJYDevicesByProductList(List<Tuple<uint, string, string, string[]>> productList)
        {
            return GetDevices(productList, productId => GetJYDeviceResourceList(productId));
        }
        /// <summary>
        /// 根据产品ID列表，获取当前已连接设备列表
        /// </summary>
        /// <param name="productList">待查询的设备列表，产品名、产品ID、平台名、[功能列表]</param>
        /// <returns>已连接的设备列表，产品名、已连接设备地址、平台名、[功能列表]</returns>
        public static List<Tuple<string, string, string, string[]>> GetAdlinkUSBDevicesByUSBType(List<Tuple<uint, string, string, string[]>> productList, UInt16 usbType)
        {
            // The lambda ignores productId, so the same usbType lookup runs once per product and
            // every product is paired with all cards of that type.
            return GetDevices(productList, productId => GetAdlinkUSBDeviceResourceList(usbType));
        }

        /// <summary>
        /// 通过模块名，获取该模块所支持的Counter的模式【可通过CounterMode、CounterName进行任务的创建】
        /// </summary>
        /// <param name="moduleName"></param>
        /// <param name="allProductsCounterInfoMap"></param>
        public static string[] GetCounterInfoByModuleName(string moduleName, Dictionary<string, string[]> allProductsCounterInfoMap)
        {
            // A null map, an empty map and an unknown module name all return null rather than an
            // empty array.
            if (allProductsCounterInfoMap == null) //如果查询到相应的结果列表不存在，则直接返回
            {
                return null;
            }
            if (allProductsCounterInfoMap.Count == 0)
            {
                return null;
            }
            if (!allProductsCounterInfoMap.ContainsKey(moduleName)) //集合中不包括设定的器件模块名称
            {
                return null;
            }
            return allProductsCounterInfoMap[moduleName];
        }
    }
}

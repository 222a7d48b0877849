/*
 * Checks a user name and key code through a native library and keeps the pair under the current
 * user's registry key for this program. The keyName and keyCode properties read the registry only
 * on their first get and cache the result in static fields. If the value is missing or the read
 * fails, they fall back to a fixed text. Their setters write both the cache and the registry.
 * isRegisterVersion initializes the native engine and then verifies a pair. gIsRegisterCache is a
 * plain static flag that callers set and that the image routines read to choose the watermark
 * text.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
namespace HTML5VideoPlayer
{
    //CS = Csharp
    //OC = Objective-C
    //WIN = Windows
    //MAC = Mac OS X
    //IPH = iPhone/iPad/iPod
    //JS = Javascript
    class CallKeyCodeDLL
    {
        /// <summary>
        /// Product ID handed to the engine initialization that runs before each verification.
        /// </summary>
        private const int cstProductID = 7;
        /// <summary>
        /// Both native functions are bound by export ordinal rather than by name, with strings
        /// marshalled as ANSI and the cdecl calling convention.
        /// </summary>
        [DllImport("KeyCodeDLL.dll", EntryPoint = "#2", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern void funcDLLInitEngine(int productID, string strAux);

        [DllImport("KeyCodeDLL.dll", EntryPoint = "#1", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern int funcDLLVerifyKeyCode(string strUserName, string strKeyCode);

        //
        // Below is REGISTRY METHOD
        // 
        private static bool _alreadyInitKeyCodeEngine = false;

        /// <summary>
        /// Backing field for gIsRegisterCache; false until a caller sets it, and while false the
        /// image routines draw the demo watermark.
        /// </summary>
        private static bool _gIsRegisterCache = false;

        public static string keyName
        {
            get
            {
                try
                {
                    // The registry is read only while the cache is null, so once a value or the
                    // fallback is stored, later gets return the cached string without touching the
                    // registry.
                    if (_keyName == null)
                    {                        
                        string strRegPath = "Software\\Tormetia\\" + VideoItem.CST_PROGRAM_NAME;
                        RegistryKey rkSub = Registry.CurrentUser.OpenSubKey(strRegPath, false);
                        if (rkSub != null)
                        {
                            // "as string" gives null for a missing value or a non-string value,
                            // which leaves the cache null for the fallback below.
                            _keyName = rkSub.GetValue("KeyName") as string;
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    // Running in finally means the fallback is applied even when opening or
                    // reading the key threw, so the getter does not return null.
                    if (_keyName == null)
                    {
                        _keyName = "Unregistered Version";
                    }
                }
                return _keyName;
            }
            set
            {
                try
                {
                    // The cache is updated before the registry write, so the new value holds for
                    // the rest of the process even if the write fails and the exception is
                    // swallowed.
                    _keyName = value;
                    string strRegPath = "Software\\Tormetia\\" + VideoItem.CST_PROGRAM_NAME;
                    // Opened writable and created if absent; a null value makes SetValue throw,
                    // which is swallowed and leaves the cache null so the next get rereads the
                    // registry.
                    RegistryKey rkSub = Registry.CurrentUser.OpenSubKey(strRegPath, true);
                    if (rkSub == null)
                    {
                        rkSub = Registry.CurrentUser.CreateSubKey(strRegPath);
                    }
                    if (rkSub != null)
                    {
                        rkSub.SetValue("KeyName", _keyName);
                    }
                }
                catch
                {
                }
            }
        }

        private static string _keyName = null;
        public static string keyCode
        {
            get
            {
                try
                {
                    if (_keyCode == null)
                    {                        
                        // Same lazy read as keyName, using the "KeyCode" value under the same
                        // subkey.
                        string strRegPath = "Software\\Tormetia\\" + VideoItem.CST_PROGRAM_NAME;
                        RegistryKey rkSub = Registry.CurrentUser.OpenSubKey(strRegPath, false);
                        if (rkSub != null)
                        {
                            _keyCode = rkSub.GetValue("KeyCode") as string;
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    if (_keyCode == null)
                    {
                        _keyCode = "Unregistered Version";
                    }
                }
                return _keyCode;
            }
            set
            {
                try
                {
                    _keyCode = value;
                    string strRegPath = "Software\\Tormetia\\" + VideoItem.CST_PROGRAM_NAME;
                    RegistryKey rkSub = Registry.CurrentUser.OpenSubKey(strRegPath, true);
                    if (rkSub == null)
                    {
                        rkSub = Registry.CurrentUser.CreateSubKey(strRegPath);
                    }
                    if (rkSub != null)
                    {
                        rkSub.SetValue("KeyCode", _keyCode);
                    }
                }
                catch
                {
                }
            }
        }
        private static string _keyCode = null;
        public static bool gIsRegisterCache
        {
            get
            {
                return _gIsRegisterCache;
            }
            set
            {
                _gIsRegisterCache = value;
            }
        }

        /// <summary>
        /// Initializes the native engine with the product ID; isRegisterVersion calls it before
        /// every verification.
        /// </summary>
        private static void makeSureEngineInit()
        {
            funcDLLInitEngine(cstProductID, "KEYCODE_ENGINE_AUX_PLACEHOLDER");
            _alreadyInitKeyCodeEngine = true;
        }

        public static bool isRegisterVersion(string userName, string keyCode)
        {
            makeSureEngineInit();
            int retValue = funcDLLVerifyKeyCode(userName, keyCode);
            // Any positive return from the native check counts as registered, and zero or negative
            // does not; the result is returned only and does not update gIsRegisterCache.
            return (retValue > 0);
        }


    }
}

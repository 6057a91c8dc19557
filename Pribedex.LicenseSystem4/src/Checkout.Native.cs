/*
 * Wraps the native licence library for one checkout. The constructor asks the library to create a
 * checkout for a product name and version and keeps the returned pointer, and LastError passes
 * that same pointer back to fetch the library's error text. All entry points bind to the library
 * named by LicenseSystemLibrary with the C calling convention. The managed licsys.Checkout struct
 * only gives that pointer a type, so every query goes through the library.
 */
using System;
using System.Runtime.InteropServices;

namespace Pribedex.LicenseSystem4
{
    namespace licsys
    {
        /// <summary>
        /// The native licence library's 8-byte checkout handle; only the library reads its contents.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Checkout
        {
            /// <summary>
            /// This is the struct's one pointer-sized field. Managed code only passes pointers to
            /// the struct and never reads this field; it exists to give the struct a layout.
            /// </summary>
            private IntPtr handle;
        }
    }

    /// <summary>
    /// The last error the native licence library reported for a checkout.
    /// </summary>
    public class CheckoutError
    {
        public CheckoutError(string textRepresentation)
        {
            TextRepresentation = textRepresentation;
        }

        public string TextRepresentation { get; }
    }

    /// <summary>
    /// The caller side of the native licence library. The library itself is not part of this
    /// program: where it is missing, creating a checkout throws DllNotFoundException.
    /// </summary>
    public unsafe partial class Checkout
    {
        private const string LicenseSystemLibrary = "licsys";

        public Checkout(string name, string version)
        {
            // The name and version are marshalled as ANSI strings for this call. The returned
            // pointer is the only link to the native checkout, and each later query on this object
            // passes it back.
            checkout_ = licsvcheckoutcreate(name, version);
        }

        public CheckoutError LastError
        {
            get
            {
                // PtrToStringAnsi copies the native text, up to its terminating zero, into a new
                // managed string; a null pointer from the library gives a null TextRepresentation.
                // A new CheckoutError is built on every read, so two reads never return the same
                // object.
                return new CheckoutError(Marshal.PtrToStringAnsi(licsvcheckoutlasterror(checkout_)));
            }
        }

        [DllImport(LicenseSystemLibrary, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern licsys.Checkout* licsvcheckoutcreate(string name, string version);

        [DllImport(LicenseSystemLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr licsvcheckoutlasterror(licsys.Checkout* checkout);

        /// <summary>
        /// U1 marshals the native return value as a single byte, with zero meaning false; without
        /// it the marshaller would read a four-byte Win32 BOOL.
        /// </summary>
        [DllImport(LicenseSystemLibrary, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern bool licsvcheckoutisstillvalid(licsys.Checkout* checkout);

        [DllImport(LicenseSystemLibrary, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern bool licsvcheckoutisnetwork(licsys.Checkout* checkout);

        [DllImport(LicenseSystemLibrary, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern bool licsvcheckoutisborrowed(licsys.Checkout* checkout);

        [DllImport(LicenseSystemLibrary, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern bool licsvcheckoutisdemo(licsys.Checkout* checkout);

        [DllImport(LicenseSystemLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void licsvcheckoutdestructor(licsys.Checkout* checkout);

        [DllImport(LicenseSystemLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern void licsvfree(void* block, ulong size);

        [DllImport(LicenseSystemLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern int __licenseSystemVersionMajor();

        [DllImport(LicenseSystemLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern int __licenseSystemVersionMinor();

        [DllImport(LicenseSystemLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern int __licenseSystemVersionPatch();
    }
}

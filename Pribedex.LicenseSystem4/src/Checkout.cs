/*
 * Wraps a native checkout object held as a raw pointer, exposing its status checks as boolean
 * properties and the native library's version numbers as static methods. Each property passes the
 * stored pointer straight to a native query. Dispose(true) calls ReleaseCheckout, which destroys
 * and frees the native object and then clears the pointer.
 */
using System;
using System.Runtime.InteropServices;
 
namespace Pribedex.LicenseSystem4
{
    public unsafe partial class Checkout : IDisposable
    {
        private licsys.Checkout* checkout_;

        void ReleaseCheckout()
        {
            licsys.Checkout* s = checkout_;
            if (s != null)
            {
                // The destructor runs before the memory is freed, so native cleanup still works on
                // a live object.
                licsvcheckoutdestructor(s);
                licsvfree(s, 8UL);
            }
            // Clearing the pointer makes a second release skip the null check's body instead of
            // freeing the same object twice.
            checkout_ = (licsys.Checkout*)0;
        }

        public bool IsStillCheckedOut
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return licsvcheckoutisstillvalid(checkout_);
            }
        }

        public bool IsNetworkLicense
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return licsvcheckoutisnetwork(checkout_);
            }
        }

        public bool IsBorrowedLicense
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return licsvcheckoutisborrowed(checkout_);
            }
        }

        public bool IsDemo
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return licsvcheckoutisdemo(checkout_);
            }
        }

        public static int VersionMajor()
        {
            return __licenseSystemVersionMajor();
        }

        public static int VersionMinor()
        {
            return __licenseSystemVersionMinor();
        }

        public static int VersionRevision()
        {
            // Revision is read from the native patch number.
            return __licenseSystemVersionPatch();
        }

        protected virtual void Dispose([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] global::System.Boolean disposing)
        {
            if ((disposing == true))
            {
                this.ReleaseCheckout();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

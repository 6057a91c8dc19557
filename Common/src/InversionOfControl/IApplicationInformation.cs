/*
 * Application metadata that can only be read, except Icon and HasUserManual, which can also be
 * set.
 */
using System;

namespace Common.InversionOfControl {
    public interface IApplicationInformation {

        string Name { get; }
        string Version { get; }
        string Copyright { get; }
        string Icon { get; set; }
        string CompanyName { get; }
        string CompanyURL { get; }
        DateTime CreationDate { get; }
        bool HasUserManual { get; set; }

    }
}

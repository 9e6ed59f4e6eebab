/*
 * An empty attribute type that declares no members or usage restrictions.
 */
using System;

namespace DiagnosticExplorer.WinService
{
    class PropertyClassAttribute : Attribute
    {
    }
}

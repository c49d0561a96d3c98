/*
 * Flag values where Default equals Itself (1) and WithMembers (3) combines Itself and Members.
 */
namespace Wpf.Annotations
{
    using System;

    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = 1,
        Itself = 1,
        Members = 2,
        WithMembers = 3
    }
}

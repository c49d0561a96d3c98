/*
 * Flag values whose Default (7) combines Access, Assign and
 * InstantiatedWithFixedConstructorSignature (1|2|4), leaving out 8.
 */
namespace Wpf.Annotations
{
    using System;

    [Flags]
    public enum ImplicitUseKindFlags
    {
        Default = 7,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8
    }
}

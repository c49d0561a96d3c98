/*
 * Flag values where UpdatedContent (6) combines ModifyExistingContent (2) with bit 4.
 */
namespace Wpf.Annotations
{
    using System;

    [Flags]
    public enum CollectionAccessType
    {
        None = 0,
        Read = 1,
        UpdatedContent = 6,
        ModifyExistingContent = 2
    }
}

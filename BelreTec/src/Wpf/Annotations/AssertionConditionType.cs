/*
 * Lists four assertion condition types, implicitly numbered 0 to 3.
 */
namespace Wpf.Annotations
{
    public enum AssertionConditionType
    {
        IS_TRUE,
        IS_FALSE,
        IS_NULL,
        IS_NOT_NULL
    }
}

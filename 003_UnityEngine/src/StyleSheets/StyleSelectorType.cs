/*
 * Eight values numbered explicitly from 0 to 7; a default-initialized field reads as Unknown.
 */
using UnityEngine.Bindings;

namespace UnityEngine.StyleSheets
{
    [VisibleToOtherModules("UnityEngine.UIElementsModule")]
    public enum StyleSelectorType
    {
        Unknown = 0,
        Wildcard = 1,
        Type = 2,
        Class = 3,
        PseudoClass = 4,
        RecursivePseudoClass = 5,
        ID = 6,
        Predicate = 7
    }
}

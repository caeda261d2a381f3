/*
 * Three values numbered 0 to 2; a zero-initialized field reads as None.
 */
using UnityEngine.Bindings;

namespace UnityEngine.StyleSheets
{
    [VisibleToOtherModules("UnityEngine.UIElementsModule")]
    public enum StyleSelectorRelationship
    {
        None = 0,
        Child = 1,
        Descendent = 2
    }
}
